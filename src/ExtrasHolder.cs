/*
 * Marks the root of the Extras prefab that MainDirector instantiates under itself. The children
 * carry the notification, share and audio directors, which MainDirector finds by component.
 */
public class ExtrasHolder : MonocleBehaviour
{
}
