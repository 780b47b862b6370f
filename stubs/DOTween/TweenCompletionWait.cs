// Stand-in for DOTween (Demigiant) : what Tween.WaitForCompletion() hands to a coroutine. The coroutine waits
// while the tween is alive and not complete, so it also goes on when the tween is killed.
using UnityEngine;

namespace DG.Tweening.Core
{
    internal sealed class TweenCompletionWait : CustomYieldInstruction
    {
        private readonly Tween tween;

        internal TweenCompletionWait(Tween tween)
        {
            this.tween = tween;
        }

        public override bool keepWaiting
        {
            get { return tween.active && !tween.isComplete; }
        }
    }
}
