/*
 * Gives the same set of registry helpers as the HKEY_CLASSES_ROOT class, but against
 * HKEY_LOCAL_MACHINE, so every path is relative to that root. Creating keys there usually needs
 * elevated rights, and when it is refused registry_key_writer returns null. Value reads check for
 * the key and name first and return null when either is absent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;



namespace New_Menu_Editor
{
    class registryIOLM
    {
        /// <summary>
        /// Both catch clauses return null, so a caller cannot tell a denied create from any other
        /// failure.
        /// </summary>
        public static RegistryKey registry_key_writer(string registryPath)
        {
            try
            {
                return Registry.LocalMachine.CreateSubKey(registryPath);
            }
            catch (UnauthorizedAccessException)
            {

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The value is written as a string; leaving valueToSet null writes the unnamed default
        /// value of the key created or opened at registryPath.
        /// </summary>
        public static void registry_value_writer(string registryPath, string value, string valueToSet = null)
        {
            RegistryKey subkey = registry_key_writer(registryPath);
            subkey.SetValue(valueToSet, value);
            subkey.Close();
        }

        /// <summary>
        /// Returns the raw stored object, whose type follows the value's registry kind, or null
        /// when the key or name is absent or the read throws.
        /// </summary>
        public static object read_registry_value(string registryPath, string valueToRead = "")
        {
            if (registry_value_exist(registryPath, valueToRead))
            {
                try
                 {
                    RegistryKey subkey = Registry.LocalMachine.OpenSubKey(registryPath);
                    Object objget = subkey.GetValue(valueToRead);
                    subkey.Close();
                    return objget;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Yields an empty array for a missing key or a failed read, never null, so Contains can
        /// run on it without a check.
        /// </summary>
        public static string[] get_values(string registryPath)
        {
            string[] names = new string[0];
            if (registry_exist_check(registryPath))
            {
                try
                 {
                    RegistryKey subkey = Registry.LocalMachine.OpenSubKey(registryPath);
                    names = subkey.GetValueNames();
                    subkey.Close();
                    return names;
                }

                catch
                {
                    return names;
                }
            }
            else
                return names;
        }

        /// <summary>
        /// Returns null when the key is absent, unlike get_values which returns an empty array.
        /// </summary>
        public static string[] get_subkeys(string registryPath)
        {
            if (registry_exist_check(registryPath))
            {
                return Registry.LocalMachine.OpenSubKey(registryPath).GetSubKeyNames();
            }
            else
                return null;
        }
        /// <summary>
        /// Opens the key read-only to test existence and closes it at once.
        /// </summary>
        public static bool registry_exist_check(string registryPath)
        {
            RegistryKey subkey = Registry.LocalMachine.OpenSubKey(registryPath);
            if (subkey != null)
            {
                subkey.Close();
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Names match ignoring case, so "nullfile" finds a value named "NullFile".
        /// </summary>
        public static bool registry_value_exist(string registryPath, string valueToCheck)
        {
            if (get_values(registryPath).Contains(valueToCheck, StringComparer.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Zero comes back for a missing key, a key without subkeys, or a failed read alike.
        /// </summary>
        public static int subkey_count(string registryPath)
        {
            int count = 0;
            if (registry_exist_check(registryPath))
            {
                try
                {
                    count = Registry.LocalMachine.OpenSubKey(registryPath).SubKeyCount;
                    return count;
                }

                catch
                {
                    return count;
                }
            }
            else
            {
                return count;
            }
        }

        /// <summary>
        /// Removes the key and everything beneath it; returns false without touching anything if
        /// the key is not there.
        /// </summary>
        public static bool registry_key_delete(string registryPath)
        {
            if (registry_exist_check(registryPath))
            {
                Registry.LocalMachine.DeleteSubKeyTree(registryPath);
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
