using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;


namespace New_Menu_Editor
{
    /// <summary>
    /// Builds and edits the two list boxes from HKEY_CLASSES_ROOT; fileExtensions is shared state
    /// filled by listBoxItems_Generator and read by listBoxNewMenu_Generator.
    /// </summary>
    class helpermethods
    {

        /// <summary>
        /// Fixed starting size; it grows by 100 whenever more extensions are found than it holds.
        /// </summary>
        static string[] fileExtensions = new string[1100];

        /// <summary>
        /// Kept the same length as fileExtensions; both are reallocated together on growth.
        /// </summary>
        public static string[] searchExts = new string[helpermethods.fileExtensions.Length];

        public enum newFileType
        {
            NullFile = 0,
            FileName,
            Command
        }

        public static void listBoxItems_Generator(ListBox listBoxItems)
        {
            listBoxItems.Items.Clear();
            string[] names = Registry.ClassesRoot.GetSubKeyNames();
            int arraycount = 0;
            foreach (string name in names)
            {
                // Only keys starting with a dot are file extensions; ProgID and CLSID keys are
                // skipped.
                if (name.StartsWith("."))
                {
                    RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(name);
                    // A default value with a space is taken as not being a ProgID name and the
                    // extension is left out.
                    if (subKey.GetValue(null) != null && !subKey.GetValue(null).ToString().Contains(" "))
                    {
                        try
                        {
                            fileExtensions[arraycount] = name;
                        }

                        catch (IndexOutOfRangeException)
                        {
                            // On overflow the arrays grow by 100 and the whole scan restarts, e.g.
                            // 1100 slots become 1200 and the scan is repeated until everything
                            // fits.
                            fileExtensions = new string[fileExtensions.Length + 100];
                            searchExts = new string[fileExtensions.Length];
                            // The recursive call clears and refills the list box, so the return
                            // that follows keeps this call from adding items twice.
                            listBoxItems_Generator(listBoxItems);
                            return;
                        }
                        catch (Exception)
                        {

                            throw;
                        }
                        arraycount++;

                    }
                }

            }


            // Counter reused as the next free slot in searchExts, which holds only the listed
            // entries in order.
            arraycount = 0;
            foreach (string name in fileExtensions)
            {

                if (name != null)
                {


                    RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(name);
                    RegistryKey subKey2 = null;
                    if (subKey.GetValue(null) != null)
                    {//Check if the default value of the key indicated by the file extension is not null
                        string subKeyName = subKey.GetValue(null).ToString();
                        // A default value pointing at a CLSID path is not opened as a ProgID.
                        if (!(subKeyName.Contains("CLSID\\")))
                        {
                            subKey2 = Registry.ClassesRoot.OpenSubKey(subKeyName);

                        }
                    }
                    string fileType = "";
                    if (subKey2 != null)
                    {// if subkey2 value is not null
                        if (subKey2.GetValue(null) != null)
                        {
                            fileType = subKey2.GetValue(null).ToString();

                        }
                    }

                    if (fileType == null || fileType == "")
                    {//if the file type is not known skip it
                        continue;
                    }
                    // If the description already holds "(." it is taken to carry the extension and
                    // is not given a second one, e.g. "Text Document" with ".txt" becomes "Text
                    // Document(.txt)".
                    if (!fileType.Contains("(."))
                    {
                        listBoxItems.Items.Add(fileType + "(" + name + ")");
                        searchExts[arraycount] = fileType + "(" + name + ")";

                    }
                    else
                    {
                        listBoxItems.Items.Add(fileType);
                        searchExts[arraycount] = fileType;
                    }

                    arraycount++;
                }
            }
        }

        public static void listBoxNewMenu_Generator(ListBox listBoxNewMenu)
        {
            //Populates listBoxNewMenu with all the "new menu" items the user has in their system.
            //Each file extension has a key in the registry, eg: .bat has a key called .bat, and a ShellNew subkey
            //under it (or under the key named by its default value) means the file type has a "New" entry
            listBoxNewMenu.Items.Clear();
            // Relies on fileExtensions being filled by listBoxItems_Generator first; before that
            // every slot is null.
            foreach (string subkeyname in fileExtensions)
            {
                if (subkeyname != null)
                {
                    RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(subkeyname);
                    if (subKey.GetValue(null) != null)
                    {
                        string defaultvalue = subKey.GetValue(null).ToString();// this is the first default value we need to use this value to then delve further into the registry

                        // ShellNew may sit under a subkey of the extension named after its default
                        // value, so that location is checked first.
                        if (defaultvalue.Contains(".") || defaultvalue.Contains("file") || defaultvalue.Contains("Folder"))
                        {// so here we go into the registry again this time to see if there is another version of the file extension which has a New Item
                            //get to current file extension registry key eg .erb
                            //then double checks to see if it has another subkey, this is because subkey "shellnew" can be directly under .exb subkey
                            RegistryKey subKey2 = Registry.ClassesRoot.OpenSubKey(subkeyname + @"\" + defaultvalue);
                            if (subKey2 != null)
                            {
                                if (subKey2.GetSubKeyNames().Contains("ShellNew"))
                                {
                                    subKey2 = Registry.ClassesRoot.OpenSubKey(subkeyname + @"\" + defaultvalue + @"\ShellNew");
                                    {
                                        string[] valuesNames = subKey2.GetValueNames();
                                        // Only a ShellNew key holding one of these value names
                                        // counts as a working "New" entry.
                                        if (valuesNames.Contains("NullFile") || valuesNames.Contains("FileName") || valuesNames.Contains("command") || valuesNames.Contains("Data"))
                                        {//if it has the shell.new folder
                                            RegistryKey defaultkey = Registry.ClassesRoot.OpenSubKey(defaultvalue);
                                            string defaultkeyvalue = "";

                                            if (defaultkey != null)
                                            {
                                                if (defaultkey.GetValue(null) != null)
                                                {
                                                    defaultkeyvalue = defaultkey.GetValue(null).ToString();
                                                }
                                            }

                                            if (defaultkeyvalue != null && defaultkeyvalue != "")
                                            {
                                                if (!defaultkeyvalue.Contains("(."))
                                                {
                                                    listBoxNewMenu.Items.Add(defaultkeyvalue + "(" + subkeyname + ")");
                                                }
                                                else
                                                    listBoxNewMenu.Items.Add(defaultkeyvalue);

                                            }

                                        }

                                    }

                                }

                            }

                        }

                        // ShellNew can also sit directly under the extension key; both places are
                        // checked, so a type with both can be listed twice.
                        if (subKey.GetSubKeyNames().Contains("ShellNew"))
                        {//if it has "NEw", in other words if the file association extension allows for creation of new files.
                            subKey = Registry.ClassesRoot.OpenSubKey(subkeyname + @"\ShellNew");
                            string[] valuesNames = subKey.GetValueNames();
                            if (valuesNames.Contains("NullFile") || valuesNames.Contains("FileName") || valuesNames.Contains("command") || valuesNames.Contains("Data"))
                            {

                                RegistryKey defaultkey = Registry.ClassesRoot.OpenSubKey(defaultvalue);
                                string defaultkeyvalue = "";
                                if (defaultkey != null)
                                {
                                    if (defaultkey.GetValue(null) != null)
                                    {
                                        defaultkeyvalue = defaultkey.GetValue(null).ToString();
                                    }
                                }
                                if (defaultkeyvalue != null && defaultkeyvalue != "")
                                {
                                    if (!defaultkeyvalue.Contains("(."))
                                    {
                                        listBoxNewMenu.Items.Add(defaultkeyvalue + "(" + subkeyname + ")");
                                    }
                                    else
                                        listBoxNewMenu.Items.Add(defaultkeyvalue);

                                }
                            }


                        }


                    }
                }
                else
                {
                    // Slots are filled from the front, so the first null marks the end of the
                    // extensions.
                    return;
                }
            }
        }

        public static void remove_item(ListBox listBoxNewMenu)
        {
            
            // Calculate the target directory based on the selected item in 'listBoxNewMenu'.
            string itemName = listBoxNewMenu.Text;
            int index = itemName.LastIndexOf(@"(");
            // Takes the text between the last "(" and the closing ")", e.g. "Text Document(.txt)"
            // gives ".txt"; this assumes the item ends with ")".
            itemName = itemName.Substring(index + 1, (itemName.Length - index - 2));// this is the original 
            index = itemName.LastIndexOf(".");
            // Text after the last dot names the template folder, e.g. ".txt" gives "txt".
            string folder = itemName.Substring(index + 1, (itemName.Length - index - 1));
            string directoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\ZalroVia\New Menu Editor\Templates" + @"\" + folder;

            // Check if a directory for this file type exists in the 'ZalroVia' folder, and delete it if it does.
            if (Directory.Exists(directoryName))
                Directory.Delete(directoryName, true);

            // Open a handle to the classes root of this file type, as well as to the default value.
            RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(itemName);
            
            // If the file type exists...
            if (subKey != null)
            {
                if (subKey.GetValue(null) != null)
                {
                    string subKeyName = subKey.GetValue(null).ToString();// this is the original subkey
                    if (subKeyName.Contains(".") || subKeyName.Contains("file") || subKeyName.Contains("Folder"))
                    {// if the subkey name contains ., file or Folder

                        RegistryKey subKey2 = Registry.ClassesRoot.OpenSubKey(itemName + @"\" + subKeyName);//open the sub subkey, if this is open the registry path exists


                        if (subKey2 != null)
                        {// if not null
                            if (subKey2.GetSubKeyNames().Contains("ShellNew"))
                            {
                            
                                // Removes the ShellNew found under the ProgID-named subkey, the
                                // first place listBoxNewMenu_Generator looks.
                                Registry.ClassesRoot.DeleteSubKeyTree(itemName + @"\" + subKeyName + @"\ShellNew");
                            }

                        }

                    }
                }

                if (subKey.GetSubKeyNames().Contains("ShellNew"))
                {
                    
                    // The ShellNew directly under the extension is removed too, so neither place
                    // keeps the entry alive.
                    Registry.ClassesRoot.DeleteSubKeyTree(itemName + @"\ShellNew");
                }

                // Refreshes the list only when the extension key was found.
                listBoxNewMenu_Generator(listBoxNewMenu);
            }

        }

        

        public static void add_item(ListBox listBoxItems, ListBox listBoxNewMenu, newFileType newtype, string path = "")
        {
            string listBoxSelectionItem = listBoxItems.Text;
            int index = listBoxSelectionItem.LastIndexOf(@"(");
            // Same parse as remove_item: the extension inside the last parentheses of the selected
            // item.
            listBoxSelectionItem = listBoxSelectionItem.Substring(index + 1, (listBoxSelectionItem.Length - index - 2));// this is the original text
            RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(listBoxSelectionItem);
            if (subKey != null)
            {
                if (subKey.GetValue(null) != null)
                {//Check if the default value of the key indicated by the file extension is not null
                    string subKeyName = subKey.GetValue(null).ToString();
                    // A default value with a dot picks the nested ProgID subkey as the ShellNew
                    // location; otherwise ShellNew goes straight under the extension.
                    if ((subKeyName.Contains(".")))
                    {
                        if (newtype == newFileType.NullFile)
                        {
                            // NullFile with an empty string makes "New" create an empty file.
                            registryIO.registry_value_writer(listBoxSelectionItem + @"\" + subKeyName + @"\ShellNew", "", "NullFile");
                        }
                        if (newtype == newFileType.FileName)
                        {
                            // FileName holds the template path that "New" copies.
                            registryIO.registry_value_writer(listBoxSelectionItem + @"\" + subKeyName + @"\ShellNew", path, "FileName");

                        }
                    }
                    else
                    {
                        if (newtype == newFileType.NullFile)
                        {
                            registryIO.registry_value_writer(listBoxSelectionItem + @"\ShellNew", "", "NullFile");
                        }
                        if (newtype == newFileType.FileName)
                        {
                            registryIO.registry_value_writer(listBoxSelectionItem + @"\ShellNew", path, "FileName");

                        }

                    }

                }
                // Command has no branch, so choosing it writes nothing and only refreshes the
                // list.
                listBoxNewMenu_Generator(listBoxNewMenu);
            }

        }
    }

}
