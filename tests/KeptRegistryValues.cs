using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Garnovex.Mobile.Tests
{
    // Gives the named values of the current user's registry ("key\name") back at Dispose as they
    // were at the start: a changed value is written back, an added one deleted, and the keys
    // that were not there are deleted.
    public sealed class KeptRegistryValues : IDisposable
    {
        private readonly List<Tuple<string, string, object>> kept = new List<Tuple<string, string, object>>();
        private readonly List<string> made = new List<string>();

        public KeptRegistryValues(params string[] paths)
        {
            foreach (string path in paths)
            {
                string key = path.Substring(0, path.LastIndexOf('\\'));
                string name = path.Substring(key.Length + 1);
                // The keys of the path that are not there, from the value's own key up.
                string missing = key;
                for (; missing.Length != 0 && !Exists(missing); missing = missing.Substring(0, Math.Max(0, missing.LastIndexOf('\\'))))
                    made.Add(missing);
                if (missing != key)
                    continue;
                using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(key))
                {
                    kept.Add(Tuple.Create(key, name, existing.GetValue(name)));
                }
            }
        }

        private static bool Exists(string key)
        {
            // A top-level key is looked up in the list: opening "Software" under Mono makes it.
            if (!key.Contains("\\"))
                return Registry.CurrentUser.GetSubKeyNames().Contains(key, StringComparer.OrdinalIgnoreCase);
            using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(key))
            {
                return existing != null;
            }
        }

        public void Dispose()
        {
            foreach (Tuple<string, string, object> value in kept)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(value.Item1))
                {
                    if (value.Item3 == null)
                        key.DeleteValue(value.Item2, false);
                    else
                        key.SetValue(value.Item2, value.Item3);
                }
            }
            // Deepest first: Mono forgets a deleted key's open subkeys only when each is deleted.
            foreach (string key in made.Distinct(StringComparer.OrdinalIgnoreCase).OrderByDescending(k => k.Count(c => c == '\\')))
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }
    }
}
