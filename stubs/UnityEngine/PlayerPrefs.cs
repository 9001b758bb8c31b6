/*
 * Stand-in for the game engine (not the engine itself): the saved store, kept as key=value lines
 * in a file. The file is PLAYERPREFS_FILE when that is set, else PlayerPrefs.txt in the current
 * folder; a host may set PlayerPrefs.file itself.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> keys = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int at = line.IndexOf('=');
                    if (at > 0) keys[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                }
            }
            return keys;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> keys = Read();
            keys[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> k in keys)
            {
                lines.Add(k.Key + "=" + k.Value);
            }
            File.WriteAllLines(file, lines);
        }
    }
}
