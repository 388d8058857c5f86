/*
 * Calls RemoteConfig.Fetch from Update at most once every FETCH_DELAY seconds of real time.
 */
using UnityEngine;
using VELREVEL.Backend;

public class RemoteConfigController : MonoBehaviour
{
    public const float FETCH_DELAY = 600f;

    /// <summary>
    /// Starting at minus the delay makes the first Update after startup fetch at once.
    /// </summary>
    float fetchTimestamp = -FETCH_DELAY;

    void Update()
    {
        if (Time.realtimeSinceStartup - fetchTimestamp > FETCH_DELAY)
        {
            fetchTimestamp = Time.realtimeSinceStartup;
            RemoteConfig.Fetch();
        }
    }
}
