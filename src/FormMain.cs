/*
 * Shows the registry's file types in one list and the types that have a New-menu entry in the
 * other, with both lists filled by Helpermethods when the form loads. Each button hands the list
 * boxes, or a key path built from an item's text, to Helpermethods or HelperMethods to add, remove
 * or export entries. The template button first copies the chosen file into a per-type folder under
 * Common Program Files. The export buttons build their paths from the extension that Extension
 * cuts out of an item's text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace New_Menu_Editor
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls it walks already exist; it swaps
            // their font family and keeps their size and style.
            HelperMethods.FixFonts(this);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // listBoxNewMenu_Generator reads the extensions that listBoxItems_Generator gathers.
            Helpermethods.listBoxItems_Generator(listBoxItems);
            Helpermethods.listBoxNewMenu_Generator(listBoxNewMenu);
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // Cleared first so text that matches nothing leaves no selection.
            listBoxItems.SelectedIndex = -1;
            foreach (var entry in Helpermethods.SearchExts)
            {
                // The first entry in SearchExts order that holds the text wins. Empty text matches
                // the first non-null entry, because IndexOf of an empty string is 0.
                if (entry != null && entry.IndexOf(textBoxSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    listBoxItems.SelectedItem = entry;
                    return;
                }
            }
        }

        private void buttonAddEmpty_Click(object sender, EventArgs e)
        {
            Helpermethods.add_item(listBoxItems, listBoxNewMenu, Helpermethods.NewFileType.NullFile);
        }

        private void buttonAddTemplate_Click(object sender, EventArgs e)
        {
            using (var openDialog = new OpenFileDialog())
            {
                if (openDialog.ShowDialog().Equals(DialogResult.OK))
                {
                    string itemName = Extension(listBoxItems.Text);
                    // The same folder that Helpermethods.remove_item deletes for this type.
                    string filetype = itemName.Substring(itemName.LastIndexOf(".", StringComparison.Ordinal) + 1);
                    // For ".tar.gz" the filetype is "gz", so the folder ends in Templates\gz.
                    string commondir = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) +
                                       "\\ZalroVia\\New Menu Editor\\Templates\\" + filetype;
                    Directory.CreateDirectory(commondir);
                    string template = commondir + "\\" + Path.GetFileName(openDialog.FileName);
                    // Overwrites a copy with the same name, so picking the file again refreshes
                    // it. The registry then gets the copied path, not the original.
                    File.Copy(openDialog.FileName, template, true);
                    Helpermethods.add_item(listBoxItems, listBoxNewMenu, Helpermethods.NewFileType.FileName, template);
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            Helpermethods.remove_item(listBoxNewMenu);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            HelperMethods.ExportRegistry("HKEY_CLASSES_ROOT\\" + Extension(listBoxNewMenu.Text));
        }

        private void buttonExportAll_Click(object sender, EventArgs e)
        {
            var registryCollection = new List<string>();
            foreach (string item in listBoxNewMenu.Items)
                registryCollection.Add("HKEY_CLASSES_ROOT\\" + Extension(item));
            HelperMethods.ExportRegistryAll(registryCollection);
        }

        /// <summary>
        /// The text inside the last parentheses, read as remove_item reads it, so
        /// "Text Document(.txt)" gives ".txt".
        /// </summary>
        private static string Extension(string itemName)
        {
            int start = itemName.LastIndexOf("(", StringComparison.Ordinal);
            // "Name(.txt)" has length 10 with "(" at 4, so this takes 10 - 4 - 2 = 4 characters
            // from index 5, giving ".txt" without the closing parenthesis.
            return itemName.Substring(start + 1, itemName.Length - start - 2);
        }
    }
}
