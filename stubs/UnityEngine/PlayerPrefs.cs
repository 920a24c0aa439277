/*
 * Plain stand-in for the Unity engine: saved preferences, kept as key=value lines in the text file
 * named by the PLAYERPREFS_FILE environment variable (playerprefs.txt by default).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string loaded;
        static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

        static string Path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        static Dictionary<string, string> Values ()
        {
            if (loaded != Path) {
                loaded = Path;
                values.Clear ();
                if (File.Exists (loaded))
                    foreach (var line in File.ReadAllLines (loaded))
                        values [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
            }
            return values;
        }

        public static string GetString (string key, string defaultValue = "")
        {
            return Values ().TryGetValue (key, out var v) ? v : defaultValue;
        }

        public static void SetString (string key, string value)
        {
            if (GetString (key, null) == value)
                return;
            values [key] = value;
            // Rewrites the whole file on each change, where Unity holds changes until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines (loaded, values.Select (p => p.Key + "=" + p.Value));
        }

        public static int GetInt (string key, int defaultValue = 0)
        {
            return int.TryParse (GetString (key, null), out var v) ? v : defaultValue;
        }

        public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }
    }
}
