// Stands in for PocketRegistry, a wrapper of the Windows CE registry API (CERegister, RegRoot).
// Values go to Microsoft.Win32.Registry, which Mono keeps per user (~/.mono/registry).
// A missing key or value throws, as the callers expect; setting creates missing subkeys.
using System;
using Microsoft.Win32;

namespace PocketRegistry
{
    public enum RegRoot
    {
        CurrentUser,
        HKCurrentUser = CurrentUser,
        HKEY_CURRENT_USER = CurrentUser
    }

    public static class CERegister
    {
        public static string RegGetStringValue(RegRoot root, string key, string name)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key))
            {
                object value = regKey == null ? null : regKey.GetValue(name);
                if (value == null)
                    throw new ArgumentException("Registry value not found: " + key + "\\" + name);
                return value.ToString();
            }
        }

        public static void RegSetStringValue(RegRoot root, string key, string name, string value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
            {
                regKey.SetValue(name, value, RegistryValueKind.String);
            }
        }
    }
}
