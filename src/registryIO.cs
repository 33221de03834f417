/*
 * Wraps reads, writes, existence checks and deletions of keys and values under HKEY_CLASSES_ROOT,
 * with every path taken relative to that root. Writes go through registry_key_writer, which
 * creates or opens the key, and registry_value_writer then sets one string value on it. Reads
 * first pass through registry_value_exist, get_values and registry_exist_check, so a missing key
 * or value name yields null, an empty array or zero instead of an exception.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace New_Menu_Editor
{
    class registryIO
    {
        /// <summary>
        /// Returns the writable key, or null when access is denied or creation throws anything
        /// else; CreateSubKey opens an existing key rather than replacing it, so its values and
        /// subkeys are kept.
        /// </summary>
        public static RegistryKey registry_key_writer(string registryPath)
        {
            RegistryKey subkey;

            try
            {
                subkey = Registry.ClassesRoot.CreateSubKey(registryPath);
            }

            catch (UnauthorizedAccessException)
            {
                subkey = null;
            }
            catch
            {
                subkey = null;
            }
            return subkey;

        }


        /// <summary>
        /// Stores value as a string under the name valueToSet, and a null name, the default, sets
        /// the key's unnamed default value. For example, ("x\\ShellNew", "", "NullFile") creates
        /// ShellNew under x if absent and stores an empty string named NullFile.
        /// </summary>
        public static void registry_value_writer(string registryPath, string value, string valueToSet = null)
        {
            RegistryKey subkey = registry_key_writer(registryPath);
            subkey.SetValue(valueToSet, value);
            subkey.Close();
        }

        /// <summary>
        /// Returns null when the key or value name is absent or the read throws; the default name
        /// "" matches the key's unnamed default value only when one is set, since only then does
        /// GetValueNames list it.
        /// </summary>
        public static object read_registry_value(string registryPath, string valueToRead = "")
        {
            if (registry_value_exist(registryPath, valueToRead))
            {
                try
                 {
                    RegistryKey subkey = Registry.ClassesRoot.OpenSubKey(registryPath);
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
        /// Returns an empty array rather than null for a missing key or a failed read, so
        /// registry_value_exist can call Contains on the result directly.
        /// </summary>
        public static string[] get_values(string registryPath)
        {
            string[] names = new string[0];
            if (registry_exist_check(registryPath))
            {
                try
                 {
                    RegistryKey subkey = Registry.ClassesRoot.OpenSubKey(registryPath);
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
        /// Unlike get_values, this returns null rather than an empty array when the key does not
        /// exist.
        /// </summary>
        public static string[] get_subkeys(string registryPath)
        {
            if (registry_exist_check(registryPath))
            {
                return Registry.ClassesRoot.OpenSubKey(registryPath).GetSubKeyNames();
            }
            else
                return null;
        }
        /// <summary>
        /// Opens the key read-only only to test that it is present, closing the handle before
        /// returning.
        /// </summary>
        public static bool registry_exist_check(string registryPath)
        {
            RegistryKey subkey = Registry.ClassesRoot.OpenSubKey(registryPath);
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
        public static bool registry_value_exist(string registryPath, string valueToCheck)
        {
            // Value names compare ignoring case, as the registry itself does.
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
        /// Returns 0 both for a missing key and for a key with no subkeys, so zero alone does not
        /// show whether the key exists.
        /// </summary>
        public static int subkey_count(string registryPath)
        {
            int count = 0;
            if (registry_exist_check(registryPath))
            {
                try
                {
                    count = Registry.ClassesRoot.OpenSubKey(registryPath).SubKeyCount;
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
        /// Deletes the key with all its subkeys, or returns false and deletes nothing when it is
        /// absent; exceptions from the delete itself are not caught here.
        /// </summary>
        public static bool registry_key_delete(string registryPath)
        {
            if (registry_exist_check(registryPath))
            {
                Registry.ClassesRoot.DeleteSubKeyTree(registryPath);
                return true;
            }
            else
            {
                return false;
            }
        }


    }


}
