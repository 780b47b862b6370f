// Stand-in for Prime31's GPGManager (Play Game Services plugin events). Nobody is ever signed in here,
// so the success events never fire; subscribers are dropped on UnityEngine.Engine.OnReset.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class GPGManager
    {
        /// <summary>Raised with the player id when sign-in succeeds (never, in this stand-in).</summary>
        public static event Action<string> authenticationSucceededEvent;
        public static event Action<GPGScore> loadCurrentPlayerLeaderboardScoreSucceededEvent;
        public static event Action<List<GPGScore>> loadScoresSucceededEvent;

        static GPGManager()
        {
            UnityEngine.Engine.OnReset += Clear;
        }

        private static void Clear()
        {
            authenticationSucceededEvent = null;
            loadCurrentPlayerLeaderboardScoreSucceededEvent = null;
            loadScoresSucceededEvent = null;
        }
    }
}
