// Stand-in for the Firebase Analytics SDK (Firebase.Analytics): no server is reached; each call is
// logged with its parameters.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        readonly string name;
        readonly object value;

        public Parameter(string parameterName, string parameterValue) { name = parameterName; value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { name = parameterName; value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { name = parameterName; value = parameterValue; }

        public override string ToString() => name + "=" + value;
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Debug.Log("[FirebaseAnalytics] LogEvent " + name);

        public static void LogEvent(string name, params Parameter[] parameters) =>
            Debug.Log($"[FirebaseAnalytics] LogEvent {name} ({string.Join(", ", parameters.Select(p => p.ToString()))})");

        public static void SetUserProperty(string name, string property) =>
            Debug.Log($"[FirebaseAnalytics] SetUserProperty {name}={property}");
    }
}
