// Stand-in for an Animator controller's states/clips as a prefab lists them: "clips": { "kick": { "length": 1.0,
// "events": [ {"time": 0.5, "function": "FadeOut"} ] } }, keyed by parameter or state name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class AnimatorClip
    {
        /// <summary>Length in seconds.</summary>
        public float length;

        public List<AnimatorClipEvent> events = new List<AnimatorClipEvent>();
    }

    [Serializable]
    public class AnimatorClipEvent
    {
        /// <summary>Seconds into the clip.</summary>
        public float time;

        /// <summary>Method sent to the Animator's GameObject (SendMessage, no receiver required).</summary>
        public string function;
    }
}
