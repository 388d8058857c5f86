using UnityEngine;

namespace VELREVEL.Animation
{
    /// <summary>
    /// One step of an animation sequence; returns how long the sequencer waits after it.
    /// </summary>
    public interface IAnimation
    {
        float Execute(MonoBehaviour target);
    }
}
