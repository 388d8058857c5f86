/*
 * Wraps Firebase Remote Config in static methods that fetch, activate and read typed values. A
 * shared error flag guards every call: a caught exception from any method is logged and sets the
 * flag, and from then on fetch and activate do nothing and the getters return their defaults. The
 * getters treat a value from the static source as unset, so the caller's default is returned
 * instead of Firebase's own. ActivateFetched raises OnChange when activation reports success.
 */
using System;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.Events;

namespace VELREVEL.Backend
{
    public static class RemoteConfig
    {
        /// <summary>
        /// Raised after fetched values are activated successfully; null means no listener.
        /// </summary>
        public static UnityAction OnChange = null;

        /// <summary>
        /// Nothing in this class clears this flag once it is set.
        /// </summary>
        private static bool remoteConfigError;

        public static void Fetch()
        {
            if (!remoteConfigError)
            {
                try
                {
                    // The returned task is not awaited, so only exceptions thrown while starting
                    // the fetch are caught here, and the log line reports the call, not its
                    // completion.
                    FirebaseRemoteConfig.FetchAsync();
                    Debug.Log("[VELREVEL.RemoteConfig] Fetch()");
                }
                catch (Exception ex)
                {
                    Debug.LogError("[VELREVEL.RemoteConfig] RemoteConfig error: " + ex.Message);
                    remoteConfigError = true;
                }
            }
        }

        public static void ActivateFetched()
        {
            if (!remoteConfigError)
            {
                try
                {
                    // OnChange listeners run inside this try, so an exception from a listener is
                    // logged and also disables all later remote config calls.
                    bool success = FirebaseRemoteConfig.ActivateFetched();
                    Debug.Log("[VELREVEL.RemoteConfig] ActivateFetched()");
                    if (success && OnChange != null)
                    {
                        OnChange();
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError("[VELREVEL.RemoteConfig] RemoteConfig error: " + ex.Message);
                    remoteConfigError = true;
                }
            }
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            if (!remoteConfigError)
            {
                try
                {
                    ConfigValue value = FirebaseRemoteConfig.GetValue(key);

                    // A static-source value means neither a fetched value nor a default was set
                    // for this key.
                    if (value.Source == ValueSource.StaticValue)
                    {
                        return defaultValue;
                    }
                    else
                    {
                        return value.BooleanValue;
                    }
                }
                catch (Exception ex)
                {

                    // The failing call falls through to return the caller's default.
                    Debug.LogError("[VELREVEL.RemoteConfig] RemoteConfig error: " + ex.Message);
                    remoteConfigError = true;
                }
            }

            return defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Reads a long and casts it down. In the default unchecked context an out-of-range
            // value keeps only its low 32 bits, so 4294967297 becomes 1.
            return (int)GetLong(key, defaultValue);
        }

        public static long GetLong(string key, long defaultValue = 0)
        {
            if (!remoteConfigError)
            {
                try
                {
                    ConfigValue value = FirebaseRemoteConfig.GetValue(key);

                    if (value.Source == ValueSource.StaticValue)
                    {
                        return defaultValue;
                    }
                    else
                    {
                        return value.LongValue;
                    }
                }
                catch (Exception ex)
                {

                    Debug.LogError("[VELREVEL.RemoteConfig] RemoteConfig error: " + ex.Message);
                    remoteConfigError = true;
                }
            }

            return defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            if (!remoteConfigError)
            {
                try
                {
                    ConfigValue value = FirebaseRemoteConfig.GetValue(key);

                    if (value.Source == ValueSource.StaticValue)
                    {
                        return defaultValue;
                    }
                    else
                    {
                        // A value that was set is returned as a string, even if it holds a number
                        // or a bool.
                        return value.StringValue;
                    }
                }
                catch (Exception ex)
                {

                    Debug.LogError("[VELREVEL.RemoteConfig] RemoteConfig error: " + ex.Message);
                    remoteConfigError = true;
                }
            }

            return defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            // Reads a double and narrows it to float, so the result is the nearest float and can
            // lose precision.
            return (float)GetDouble(key, defaultValue);
        }

        public static double GetDouble(string key, double defaultValue = 0)
        {
            if (!remoteConfigError)
            {
                try
                {
                    ConfigValue value = FirebaseRemoteConfig.GetValue(key);

                    if (value.Source == ValueSource.StaticValue)
                    {
                        return defaultValue;
                    }
                    else
                    {
                        return value.DoubleValue;
                    }
                }
                catch (Exception ex)
                {

                    Debug.LogError("[VELREVEL.RemoteConfig] RemoteConfig error: " + ex.Message);
                    remoteConfigError = true;
                }
            }

            return defaultValue;
        }
    }
}
