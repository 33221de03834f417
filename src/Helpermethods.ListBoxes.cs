/*
 * Builds two Windows Forms list boxes from file-type registrations under HKEY_CLASSES_ROOT, and
 * adds or removes the ShellNew keys behind the shell's New menu. listBoxItems_Generator fills the
 * shared static _fileExtensions array with extensions and lists each one's friendly type name.
 * listBoxNewMenu_Generator then walks that same array, so it must run after the first has filled
 * it, and it lists only types with a ShellNew key. add_item and remove_item read the extension
 * back out of the selected list text, write or delete ShellNew keys, and then rebuild the New-menu
 * list.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace New_Menu_Editor
{
    internal class Helpermethods
    {
        #region Members

        /// <summary>
        /// Extensions that passed the filter in listBoxItems_Generator, packed from index 0, so a
        /// null slot marks the end for listBoxNewMenu_Generator; the array grows by 100 slots
        /// whenever an extension does not fit.
        /// </summary>
        private static string[] _fileExtensions = new string[1100];
        /// <summary>
        /// Holds the display strings added to listBoxItems in the same order, so index i matches
        /// list item i; its length tracks _fileExtensions, and Array.Resize keeps earlier entries
        /// when it grows.
        /// </summary>
        public static string[] SearchExts = new string[_fileExtensions.Length];

        /// <summary>
        /// Chooses which ShellNew value add_item writes: NullFile writes a NullFile entry and
        /// FileName writes a FileName entry with the template path, while Command has no branch
        /// there, so nothing is written for it.
        /// </summary>
        public enum NewFileType
        {
            NullFile,
            FileName,
            Command
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lists every registered extension that has a usable type name. The first pass collects
        /// extensions, and the second maps each one through its default value (a type key name) to
        /// that key's default value, which becomes the display text.
        /// </summary>
        public static void listBoxItems_Generator(System.Windows.Forms.ListBox listBoxItems)
        {
            listBoxItems.Items.Clear();
            var extensions = Registry.ClassesRoot.GetSubKeyNames();
            int count = 0;

            // Only key names starting with a dot are extensions; other HKCR keys, such as the type
            // keys themselves, are skipped here.
            foreach (var extension in extensions.Where(extension => extension.StartsWith(".")))
            {
                RegistryKey subTypeKey = Registry.ClassesRoot.OpenSubKey(extension);

                // Extensions with no default value, or whose default value contains a space, are
                // skipped, so the second pass only sees single-word type names.
                if (subTypeKey == null ||
                    subTypeKey.GetValue("") == null ||
                    subTypeKey.GetValue("").ToString().Contains(" "))
                    continue;

                try
                {
                    // Overflow is detected by the array write itself: when count reaches the
                    // length, for example on the 1101st extension with the starting 1100 slots,
                    // the catch below runs.
                    _fileExtensions[count] = extension;
                }
                catch (IndexOutOfRangeException)
                {
                    // The larger array starts empty, so the whole method runs again from the
                    // start, clearing the list box too, rather than copying entries. It recurses
                    // once for every 100 extra slots needed, and the return keeps this outer pass
                    // from continuing with the replaced array.
                    _fileExtensions = new string[_fileExtensions.Length + 100];
                    Array.Resize(ref SearchExts, _fileExtensions.Length);
                    listBoxItems_Generator(listBoxItems);
                    return;
                }
                catch (Exception)
                {
                    throw;
                }

                count++;
            }

            // count is reused as the write index into SearchExts and advances only when an item is
            // actually added, keeping SearchExts aligned with the list box.
            count = 0;

            foreach (var subkey in _fileExtensions)
            {
                if (subkey != null)
                {
                    RegistryKey subTypeKey = Registry.ClassesRoot.OpenSubKey(subkey);
                    RegistryKey subTypeKey2 = null;
                    if (subTypeKey != null && subTypeKey.GetValue("") != null)
                    {
                        string openWithExt = subTypeKey.GetValue("").ToString();

                        // A default value that points to a CLSID path is not followed, which
                        // leaves keyValue empty so the extension is left out.
                        if (!openWithExt.Contains("CLSID\\"))
                        {
                            subTypeKey2 = Registry.ClassesRoot.OpenSubKey(openWithExt);
                        }
                    }

                    string keyValue = "";

                    if (subTypeKey2 != null)
                    {
                        if (subTypeKey2.GetValue("") != null)
                        {
                            keyValue = subTypeKey2.GetValue("").ToString();
                        }
                    }

                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        // Names that already contain "(." are added unchanged; others get the
                        // extension appended. For example, .txt with default txtfile, whose own
                        // default is Text Document, becomes Text Document(.txt), the form that
                        // remove_item and add_item parse back.
                        if (!keyValue.Contains("(."))
                        {
                            listBoxItems.Items.Add(keyValue + "(" + subkey + ")");
                            SearchExts[count] = keyValue + "(" + subkey + ")";
                        }
                        else
                        {
                            listBoxItems.Items.Add(keyValue);
                            SearchExts[count] = keyValue;
                        }
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// Lists only extensions that can create a new file: a ShellNew key holding a NullFile,
        /// FileName, command or Data value, either nested under the extension's type-named subkey
        /// or directly under the extension. The display text uses the same format as
        /// listBoxItems_Generator, and an extension that qualifies in both places is added once for
        /// each.
        /// </summary>
        public static void listBoxNewMenu_Generator(System.Windows.Forms.ListBox listBoxNewMenu)
        {
            listBoxNewMenu.Items.Clear();             
            // Reads the array left by listBoxItems_Generator; before that has run, every slot is
            // null and the list stays empty.
            foreach (var subkey in _fileExtensions)
            {
                if (subkey != null)
                {
                    var subTypeKey = Registry.ClassesRoot.OpenSubKey(subkey);
                    
                        if (subTypeKey != null)
                            if (subTypeKey.GetValue("") != null)
                            {
                                string openWithExt = subTypeKey.GetValue("").ToString();

                                // Only type names containing a dot, "file" or "Folder" are looked
                                // up as a nested subkey, at HKCR\ext\typename\ShellNew; these
                                // Contains checks are case-sensitive.
                                if (openWithExt.Contains(".") || openWithExt.Contains("file") ||
                                    openWithExt.Contains("Folder"))
                                {
                                    
                                    var openWithKey = Registry.ClassesRoot.OpenSubKey(subkey + "\\" + openWithExt);

                                    if (openWithKey != null)
                                    {
                                        // The subkey-name test ignores case, but the value-name
                                        // test below uses the default comparison and is
                                        // case-sensitive, so a value named Command would not match
                                        // command.
                                        if (openWithKey.GetSubKeyNames().Contains("ShellNew", StringComparer.OrdinalIgnoreCase))
                                        {
                                            openWithKey = Registry.ClassesRoot.OpenSubKey(subkey + "\\" + openWithExt + "\\ShellNew");

                                            if (openWithKey != null)
                                            {
                                                var valueNames = openWithKey.GetValueNames();
                                                if (valueNames.Contains("NullFile") || valueNames.Contains("FileName") ||
                                                    valueNames.Contains("command") || valueNames.Contains("Data"))
                                                {
                                                    // The display name still comes from the top-level
                                                    // type key HKCR\typename, not from the nested one.
                                                    RegistryKey subTypeKey2 =
                                                        Registry.ClassesRoot.OpenSubKey(openWithExt);

                                                    string keyValue = "";

                                                    if (subTypeKey2 != null)
                                                        if (subTypeKey2.GetValue("") != null)
                                                        {
                                                            keyValue = subTypeKey2.GetValue("").ToString();
                                                        }

                                                    if (!string.IsNullOrEmpty(keyValue))
                                                    {
                                                        if (!keyValue.Contains("(."))
                                                            listBoxNewMenu.Items.Add(keyValue + "(" + subkey + ")");
                                                        else
                                                            listBoxNewMenu.Items.Add(keyValue);
                                                    }
                                                }
                                                
                                            }
                                        }
                                    }
                                }

                                // Runs independently of the nested check above and looks for a
                                // ShellNew key directly under the extension.
                                if (subTypeKey.GetSubKeyNames().Contains("ShellNew", StringComparer.OrdinalIgnoreCase))
                                {
                                    subTypeKey = Registry.ClassesRoot.OpenSubKey(subkey + "\\ShellNew");

                                    if (subTypeKey != null)
                                    {
                                        var valueNames = subTypeKey.GetValueNames();
                                        if (valueNames.Contains("NullFile") || valueNames.Contains("FileName") ||
                                            valueNames.Contains("command") || valueNames.Contains("Data"))
                                        {


                                            RegistryKey subTypeKey2 =
                                                Registry.ClassesRoot.OpenSubKey(openWithExt);

                                            string keyValue = "";

                                            if (subTypeKey2 != null)
                                                if (subTypeKey2.GetValue("") != null)
                                                {
                                                    keyValue = subTypeKey2.GetValue("").ToString();
                                                }

                                            if (!string.IsNullOrEmpty(keyValue))
                                            {
                                                if (!keyValue.Contains("(."))
                                                    listBoxNewMenu.Items.Add(keyValue + "(" + subkey + ")");
                                                else
                                                    listBoxNewMenu.Items.Add(keyValue);
                                            }
                                        }
                                    }
                                }
                            }
                }
                else
                {
                    // A null slot ends the walk, because listBoxItems_Generator packs extensions
                    // from index 0 with no gaps.
                    return;
                }
            }
        }

        /// <summary>
        /// Removes the New-menu entry for the selected listBoxNewMenu item. It deletes the type's
        /// template folder, then the nested and direct ShellNew keys the generator checks, and
        /// rebuilds the list.
        /// </summary>
        public static void remove_item(System.Windows.Forms.ListBox listBoxNewMenu)
        {
            string itemName = listBoxNewMenu.Text;
            int start = itemName.LastIndexOf("(", StringComparison.Ordinal);
            // Takes the text between the last "(" and the final character, which is expected to be
            // ")". For example, Text Document(.txt) has length 19 and "(" at 13, giving
            // Substring(14, 4) = .txt. With no selection the text is empty, the length argument
            // becomes -1 and Substring throws.
            itemName = itemName.Substring(start + 1, itemName.Length - start - 2);

            start = itemName.LastIndexOf(".", StringComparison.Ordinal);
            // Drops the dot: for .txt, start is 0 and Substring(1, 3) gives txt, the folder name
            // under the templates directory.
            string filetype = itemName.Substring(start + 1, itemName.Length - start - 1);

            string commondir = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) +
                               "\\ZalroVia\\New Menu Editor\\Templates\\" + filetype;
            // The type's template folder is deleted recursively, together with any files inside
            // it.
            if (Directory.Exists(commondir))
            {
                Directory.Delete(commondir,true);
            }

            var subTypeKey = Registry.ClassesRoot.OpenSubKey(itemName);

            if (subTypeKey != null)
            {
                if (subTypeKey.GetValue("") != null)
                {
                    string openWithExt = subTypeKey.GetValue("").ToString();

                    // The same default values that listBoxNewMenu_Generator follows are followed
                    // here, so every nested ShellNew it lists can be removed.
                    if (openWithExt.Contains(".") || openWithExt.Contains("file") ||
                        openWithExt.Contains("Folder"))
                    {
                        var openWithKey = Registry.ClassesRoot.OpenSubKey(itemName + "\\" + openWithExt);

                        if (openWithKey != null)
                        {
                            if (openWithKey.GetSubKeyNames().Contains("ShellNew", StringComparer.OrdinalIgnoreCase))
                            {
                                Registry.ClassesRoot.DeleteSubKeyTree(itemName + "\\" + openWithExt + "\\ShellNew");
                            }
                        }
                    }
                }

                // The direct ShellNew key is removed whether or not a nested one was found.
                if (subTypeKey.GetSubKeyNames().Contains("ShellNew", StringComparer.OrdinalIgnoreCase))
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(itemName + "\\ShellNew");
                }

                // The list is rebuilt only when the extension key exists; otherwise it is left as
                // it was.
                listBoxNewMenu_Generator(listBoxNewMenu);
            }
        }

        /// <summary>
        /// Creates a ShellNew entry for the extension selected in listBoxItems, then rebuilds
        /// listBoxNewMenu; path is used only for NewFileType.FileName.
        /// </summary>
        public static void add_item(System.Windows.Forms.ListBox listBoxItems, System.Windows.Forms.ListBox listBoxNewMenu, NewFileType newtype, string path = "")
        {
            string fileName = listBoxItems.Text;
            int start = fileName.LastIndexOf("(", StringComparison.Ordinal);
            // Same parsing as remove_item, so Text Document(.txt) yields .txt.
            fileName = fileName.Substring(start + 1, fileName.Length - start - 2);

            var subTypeKey = Registry.ClassesRoot.OpenSubKey(fileName);

            if (subTypeKey != null)
            {
                if (subTypeKey.GetValue("") != null)
                {
                    string openWithExt = subTypeKey.GetValue("").ToString();

                    // Unlike listBoxNewMenu_Generator, only a dot in the type name selects the
                    // nested location; a type name such as txtfile leads to a ShellNew key
                    // directly under the extension. The generator finds both layouts again.
                    if (openWithExt.Contains("."))
                    {
                        if (newtype == NewFileType.NullFile)
                        {
                            // registryIO.registry_value_writer receives the ShellNew key path,
                            // then path (or an empty string for NullFile), then the value name.
                            registryIO.registry_value_writer(
                                fileName + "\\" + openWithExt + "\\ShellNew",
                                "", "NullFile");
                        }

                        if (newtype == NewFileType.FileName)
                        {
                            registryIO.registry_value_writer(
                                fileName + "\\" + openWithExt + "\\ShellNew",
                                path, "FileName");
                        }
                    }
                    else
                    {
                        if (newtype == NewFileType.NullFile)
                        {
                            registryIO.registry_value_writer(fileName + "\\ShellNew",
                                "", "NullFile");
                        }

                        if (newtype == NewFileType.FileName)
                        {
                            registryIO.registry_value_writer(fileName + "\\ShellNew",
                                path, "FileName");
                        }
                    }
                }

                // Runs whenever the extension key exists, including when no ShellNew value was
                // written.
                listBoxNewMenu_Generator(listBoxNewMenu);
            }
        }

        #endregion
    }
}
