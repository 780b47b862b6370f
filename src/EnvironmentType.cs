/*
 * The surroundings a stretch of pitch is dressed in. Environment data, skybox textures and the
 * environment order pair their entries by these values.
 */
public enum EnvironmentType
{
    STADIUM,
    STREET,
    BEACH,
    SNOW
}
