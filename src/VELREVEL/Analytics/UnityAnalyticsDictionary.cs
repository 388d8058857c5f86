/*
 * Builds the parameter dictionaries for analytics events through adds that return the same
 * instance, so calls can be chained.
 */
using System.Collections.Generic;

namespace VELREVEL.Analytics
{
    internal class UnityAnalyticsDictionary : Dictionary<string, object>
    {
        public UnityAnalyticsDictionary AddParameter(string name, object value)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so a name added twice
            // fails rather than overwriting.
            Add(name, value);

            return this;
        }


        public UnityAnalyticsDictionary AddUserProperties(Dictionary<string, string> toMerge)
        {
            // Each user property becomes a parameter holding its string value.
            foreach (string key in toMerge.Keys)
            {
                AddParameter(key, toMerge[key]);
            }

            return this;
        }


        public static UnityAnalyticsDictionary FromAnalyticsParameters(AnalyticsParameter[] parameters)
        {
            UnityAnalyticsDictionary dictionary = new UnityAnalyticsDictionary();

            // An empty array yields an empty dictionary; a null one throws.
            for (int i = 0; i < parameters.Length; i++)
            {
                dictionary.AddParameter(parameters[i].name, parameters[i].value);
            }

            return dictionary;
        }
    }
}
