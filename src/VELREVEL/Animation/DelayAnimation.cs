/*
 * An animation that leaves its target alone and reports a fixed delay, so a sequence waits that
 * long.
 */
using UnityEngine;


namespace VELREVEL.Animation
{
    public class DelayAnimation : IAnimation
    {
        private readonly float delay;


        public DelayAnimation(float delay)
        {
            this.delay = delay;
        }


        public float Execute(MonoBehaviour target)
        {
            return delay;
        }
    }
}
