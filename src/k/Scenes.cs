/*
 * Holds scene-name constants and steps through the build's scenes by index.
 */
using UnityEngine;

namespace k
{
	public static class Scenes
	{
		public const string ANIMATION_TEST = "AnimationTest";
		public const string PLAY_SCENE = "PlayScene";
		public const string PLAYER_INTRO_SCENE = "PlayerIntroScene";

		public const string DIRECTION_ABUILD = "DirectionABuild";
		public const string DIRECTION_BTEST = "DirectionBTest";
		public const string LIGHT_BAKE_DIRECTION_BTEST = "LightBake_DirectionBTest";
		
		public const string MENU = "Menu";
		public const string DIRECTOR_TEST = "DirectorTest";
		public const string BASE = "Base";
		
		public const string TITLE_TEST = "TItleTest";

		/// <summary>
		/// nextSceneIndex wraps only when the next index equals this value exactly.
		/// </summary>
		public const int TOTAL_SCENES = 10;//number of scenes in build settings
		
		public static int nextSceneIndex()
		{
			// Wraps back to the first scene: from index 9 it returns 0, and from index 3 it
			// returns 4.
			if (Application.loadedLevel + 1 == TOTAL_SCENES)
			{
				return 0;
			}
			else
			{
				return Application.loadedLevel + 1;
			}
		}
	}
}
