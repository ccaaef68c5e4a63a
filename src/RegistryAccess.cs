using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace XRE
{
    /// <summary>
    /// This is a helper class that deals with all the read/write operations using the Windows Registry.
    /// </summary>
    class RegistryAccess
    {
        private Microsoft.Win32.RegistryKey rootKey;

        internal RegistryAccess(string rootKeyName)
        {
            // getRegistryKey opens the key read-only and returns null when it is missing, which is
            // turned into an error here so later reads never meet a null root.
            rootKey = getRegistryKey(rootKeyName);
            if (rootKey == null)
                throw new Exception(string.Format("Registry root key {0} does not exist.", rootKeyName));
        }

        internal List<object> GetValues(string entry)
        {
            List<object> items = new List<object>();
            // Each comma-separated location yields one entry, possibly null, so the list index
            // lines up with the position in the entry string.
            foreach (string item in entry.Split(','))
                items.Add(GetValue(item));

            return items;
        }

        internal object GetValue(string key)
        {
            // A key has the form "sub:key:valueName"; at least one colon is needed, otherwise
            // there is no value name.
            string[] split = key.Split(':');
            if (split.Length < 2)
                return null;

            string value = split[split.Length - 1];
            // For "A:B:Size" the value name is "Size" and the subkey path becomes "A\B", relative
            // to the root key.
            string registryKey = key.Substring(0, key.Length - (value.Length + 1)).Replace(':', '\\');
            using (RegistryKey r = rootKey.OpenSubKey(registryKey))
            {
                if (r == null)
                {
                    Console.WriteLine(string.Format("Key \"{0}\" does not exist.", key));
                    return null;
                }

                // Values come back as strings whatever their registry type; a missing value gives
                // null.
                return (r.GetValue(value) != null) ? r.GetValue(value).ToString() : null;
            }
        }

        internal void SetValue(string key, object value)
        {
            string[] split = key.Split(':');
            if (split.Length < 2)
                return;

            string subKeyValue = split[split.Length - 1];
            string registryKey = key.Substring(0, key.Length - (subKeyValue.Length + 1)).Replace(':', '\\');
            // Opened writable; a missing subkey or value is skipped silently instead of being created.
            using (RegistryKey reg = rootKey.OpenSubKey(registryKey, true))
            {
                if (reg == null || reg.GetValue(subKeyValue) == null)
                    return;

                // The existing value kind is reused, so only values that already exist can be written
                // with their original type. A REG_SZ value is handed over as its text.
                RegistryValueKind kind = reg.GetValueKind(subKeyValue);
                // A number above the signed range of a DWORD or QWORD, as UInt and ULong show it, is
                // stored as its bit pattern, e.g. 4294967295 as -1.
                if (kind == RegistryValueKind.DWord && Convert.ToDecimal(value, CultureInfo.InvariantCulture) > int.MaxValue)
                    value = unchecked((int)Convert.ToUInt32(value, CultureInfo.InvariantCulture));
                else if (kind == RegistryValueKind.QWord && Convert.ToDecimal(value, CultureInfo.InvariantCulture) > long.MaxValue)
                    value = unchecked((long)Convert.ToUInt64(value, CultureInfo.InvariantCulture));
                reg.SetValue(subKeyValue, (kind == RegistryValueKind.String) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value, kind);
            }
        }

        public void WriteToRegistry(List<XRENode> nodes)
        {
            // The first level contains our sections. Second level contains all the tags.
            foreach (var xreSection in nodes)
            {
                foreach (var xreNode in xreSection.Nodes)
                {
                    // Sections and other nodes without values are skipped; each value is written
                    // to the location at the same index in Entry.
                    if (xreNode.Values != null) // No need to check the type.
                    {
                        // The node Entry holds a comma separated list of locations for each value in the Value dictionary.
                        // This means we can store nodes for different locations in the registry, all under one <Item /> tag.
                        //
                        // For nodes with a single value the dictionary has only one element.
                        string[] keys = xreNode.Entry.Split(',');

                        for (int i = 0; i < keys.Length; i++)
                        {
                            string key = keys[i];
                            // Assumes Values has at least as many elements as Entry has
                            // comma-separated parts.
                            SetValue(key, xreNode.Values[i]);
                        }
                    }
                }

                // Recursively dig deeper.
                WriteToRegistry(xreSection.Nodes);
            }
        }

        internal RegistryKey getRegistryKey(string fullKey)
        {
            string hiveName = fullKey.Split('\\')[0];
            RegistryKey rk;
            switch (hiveName)
            {
                case "HKEY_CURRENT_USER":
                case "HKCU":
                    rk = Registry.CurrentUser;
                    break;
                case "HKEY_LOCAL_MACHINE":
                case "HKLM":
                    rk = Registry.LocalMachine;
                    break;
                default:
                    {
                        // Any other hive name aborts construction, which the XMLAccess constructor
                        // reports as a loading error.
                        throw new Exception("The only possible root values for RegistryRoot are HKCU and HKLM.");
                    }
            }

            // Everything after the first backslash is opened under the hive, for example
            // "HKCU\Software\X" opens "Software\X"; a bare hive name opens the hive itself.
            string keyToOpen = fullKey.Substring(Math.Min(hiveName.Length + 1, fullKey.Length));
            return rk.OpenSubKey(keyToOpen);
        }
    }
}
