/*
 * A queue of animations that can itself be queued as an animation. It holds the target its items
 * run on and whether they start together or one after another. Add returns the sequence for
 * chaining, and AnimationSequencer empties the queue and sets completed.
 */
using System.Collections.Generic;
using UnityEngine;


namespace VELREVEL.Animation
{
    public class AnimationSequence : Queue<IAnimation>, IAnimation
    {
        public readonly MonoBehaviour target;
        public readonly bool parallel;
        public bool completed;




        public AnimationSequence(MonoBehaviour target = null, bool parallel = false)
        {
            this.target = target;
            this.parallel = parallel;
        }


        public AnimationSequence(bool parallel)
        {
            this.target = null;
            this.parallel = parallel;
        }


        /// <summary>
        /// Returns zero because AnimationSequencer detects nested sequences and runs them itself
        /// instead of calling Execute.
        /// </summary>
        public float Execute(MonoBehaviour target)
        {
            return 0;
        }


        /// <summary>
        /// Returns null when there is no target or it is not a T.
        /// </summary>
        public T GetTarget<T>() where T : MonoBehaviour
        {
            return target as T;
        }


        public AnimationSequence Add(IAnimation animation)
        {
            Enqueue(animation);

            return this;
        }
    }
}
