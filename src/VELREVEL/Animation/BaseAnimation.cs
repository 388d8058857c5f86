/*
 * Adapts IAnimation to a typed target: the untyped Execute casts with as, so a mismatched target
 * arrives as null.
 */
using UnityEngine;


namespace VELREVEL.Animation
{
    public abstract class BaseAnimation<T> : IAnimation where T : MonoBehaviour
    {
        protected abstract float Execute(T target);


        public float Execute(MonoBehaviour target)
        {
            return Execute(target as T);
        }
    }
}
