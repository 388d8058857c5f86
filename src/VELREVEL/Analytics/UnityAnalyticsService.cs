/*
 * Sends events to Unity Analytics as custom events and appends every stored user property to each
 * event's parameters. User properties are kept only in this instance and are never sent by
 * themselves; each later event carries them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

namespace VELREVEL.Analytics
{
    public class UnityAnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// Name-to-value map merged into every reported event for the life of this object.
        /// </summary>
        private readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();


        public void ReportEvent(string name)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(name, new UnityAnalyticsDictionary().AddUserProperties(userProperties));
        }


        public void ReportEvent(string name, string parameterName, object value)
        {
            // The event parameter goes in first and user properties after it, so a user property
            // with the same name throws on the duplicate add.
            UnityEngine.Analytics.Analytics.CustomEvent(name, new UnityAnalyticsDictionary().AddParameter(parameterName, value).AddUserProperties(userProperties));
        }


        public void ReportEvent(string name, AnalyticsParameter[] parameters)
        {
            UnityEngine.Analytics.Analytics.CustomEvent(name, UnityAnalyticsDictionary.FromAnalyticsParameters(parameters).AddUserProperties(userProperties));
        }


        public void SetUserProperty(string name, string value)
        {
            // An existing name is overwritten and a new one is added, so setting a name twice
            // keeps the last value.
            if (userProperties.ContainsKey(name))
            {
                userProperties[name] = value;
            }
            else
            {
                userProperties.Add(name, value);
            }
        }
    }
}
