// Stand-in for the Firebase Remote Config SDK (Firebase.RemoteConfig). The server is a text file of
// key=value lines (path from REMOTE_CONFIG_FILE, else remote_config.txt in the working directory).
// The fetched set starts as that file's content, as the SDK keeps the last fetch on disk; FetchAsync
// reads it again; ActivateFetched makes it the active set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum ValueSource { StaticValue, DefaultValue, RemoteValue }

    public struct ConfigValue
    {
        readonly string value;

        internal ConfigValue(string value, ValueSource source) { this.value = value; Source = source; }

        public ValueSource Source { get; }
        public string StringValue => value ?? "";
        public long LongValue => long.Parse(StringValue, CultureInfo.InvariantCulture);
        public double DoubleValue => double.Parse(StringValue, CultureInfo.InvariantCulture);

        /// <summary>Throws on a value that is not a boolean, as the SDK does.</summary>
        public bool BooleanValue
        {
            get
            {
                switch (StringValue.ToLowerInvariant())
                {
                    case "1": case "true": case "t": case "yes": case "y": case "on": return true;
                    case "0": case "false": case "f": case "no": case "n": case "off": case "": return false;
                    default: throw new FormatException($"\"{StringValue}\" is not a boolean");
                }
            }
        }
    }

    public static class FirebaseRemoteConfig
    {
        static Dictionary<string, string> fetched = Read();
        static Dictionary<string, string> active = new Dictionary<string, string>();

        static Dictionary<string, string> Read()
        {
            string path = Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE") ?? "remote_config.txt";
            return File.Exists(path)
                ? File.ReadAllLines(path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim())
                : null;
        }

        public static Task FetchAsync()
        {
            fetched = Read();
            return Task.CompletedTask;
        }

        /// <summary>True when there was a fetched set to activate.</summary>
        public static bool ActivateFetched()
        {
            if (fetched == null)
                return false;
            active = fetched;
            fetched = null;
            return true;
        }

        public static ConfigValue GetValue(string key) =>
            active.TryGetValue(key, out string value) ? new ConfigValue(value, ValueSource.RemoteValue) : new ConfigValue(null, ValueSource.StaticValue);
    }
}
