/*
 * Drives FormMain through its controls, and calls Helpermethods and HelperMethods directly. Each
 * test then checks the keys under HKEY_CLASSES_ROOT, the template folders, the two list boxes, the
 * fonts, or where the settings provider stores values. The constructor resets the registry and the
 * gathered extensions before each test. Most tests then open a form whose Load event fills both
 * lists from that registry. Tests that need extra file types write their keys before opening the
 * form, so Load sees them.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using New_Menu_Editor.Properties;
using Xunit;

// The helpers keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace New_Menu_Editor.Tests
{
    /// <summary>
    /// Each test runs on a fresh copy of stubs/registry in the folder MONO_REGISTRY_PATH names, with
    /// Helpermethods' gathered extensions cleared as in a new process.
    /// </summary>
    public class NewMenuEditorTests
    {
        /// <summary>
        /// Same path that buttonAddTemplate_Click builds; tests append a type such as "txt" or
        /// "gz".
        /// </summary>
        private static readonly string Templates =
            Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) +
            "\\ZalroVia\\New Menu Editor\\Templates\\";

        public NewMenuEditorTests()
        {
            // Reads the private static array by reflection and nulls each slot in place, keeping
            // its length, so the next Load gathers the extensions anew.
            var extensions = (string[])typeof(Helpermethods)
                .GetField("_fileExtensions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Array.Clear(extensions, 0, extensions.Length);
            // Every ClassesRoot subkey is deleted first, so keys written by a previous test can't
            // show up in this one.
            foreach (var name in Registry.ClassesRoot.GetSubKeyNames())
                Registry.ClassesRoot.DeleteSubKeyTree(name);
            var from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry");
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                // file.Substring(from.Length) is the path below the source folder, with its
                // leading separator, so the folder layout is rebuilt under the folder the variable
                // names.
                var target = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") + file.Substring(from.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        private static FormMain ShowFormMain()
        {
            var form = new FormMain();
            // Show raises Load, which fills listBoxItems and listBoxNewMenu; a form that is only
            // constructed would not have run it.
            form.Show();
            return form;
        }

        private static string[] Items(ListBox listBox)
        {
            // Sorted so assertions don't depend on the order in which the items were added.
            return listBox.Items.Cast<string>().OrderBy(item => item).ToArray();
        }

        [Fact]
        public void Load_ListsNamedFileTypes_LeavingOutASpaceInTheDefaultValue()
        {
            using (var form = ShowFormMain())
                Assert.Equal(new[] { "Markdown File(.md)", "Note(.note)", "Text Document(.txt)" },
                    Items(form.listBoxItems));
        }

        [Fact]
        public void Load_ListsNewMenu_FromShellNewUnderTheExtensionAndUnderItsProgId()
        {
            // Markdown is listed as a file type but is missing here. Only types with a ShellNew
            // entry, under the extension or under its ProgID, appear in this list.
            using (var form = ShowFormMain())
                Assert.Equal(new[] { "Note(.note)", "Text Document(.txt)" }, Items(form.listBoxNewMenu));
        }

        [Fact]
        public void Search_SelectsTheFirstEntryHoldingTheText_IgnoringCase_OrNothing()
        {
            using (var form = ShowFormMain())
            {
                form.textBoxSearch.Text = "DOC";
                // "DOC" is found inside "Text Document" despite the different case.
                Assert.Equal("Text Document(.txt)", form.listBoxItems.SelectedItem);
                form.textBoxSearch.Text = "pdf";
                // No entry holds "pdf", so the index cleared at the start of the search stays -1.
                Assert.Equal(-1, form.listBoxItems.SelectedIndex);
            }
        }

        [Fact]
        public void AddEmptyFile_WritesNullFile_AndListsTheType()
        {
            using (var form = ShowFormMain())
            {
                form.listBoxItems.SelectedItem = "Markdown File(.md)";
                form.buttonAddEmpty.PerformClick();
                // The button passes NullFile, so the value is written directly under the
                // extension's ShellNew key.
                Assert.Contains("NullFile", Registry.ClassesRoot.OpenSubKey(".md\\ShellNew").GetValueNames());
                Assert.Contains("Markdown File(.md)", Items(form.listBoxNewMenu));
            }
        }

        [Fact]
        public void AddTemplate_WritesFileNameUnderTheDottedProgId()
        {
            using (var form = ShowFormMain())
            {
                form.listBoxItems.SelectedItem = "Note(.note)";
                // Called directly with a plain name to skip the OpenFileDialog that the template
                // button opens. The ShellNew key is expected under the ProgID nested in the
                // extension key.
                Helpermethods.add_item(form.listBoxItems, form.listBoxNewMenu, Helpermethods.NewFileType.FileName,
                    "template.note");
                Assert.Equal("template.note",
                    Registry.ClassesRoot.OpenSubKey(".note\\Notes.Note.1\\ShellNew").GetValue("FileName"));
            }
        }

        [Fact]
        public void Remove_DeletesBothShellNewPlaces_AndTheTemplateFolder()
        {
            // The folder must exist beforehand, or its absence at the end would prove nothing.
            Directory.CreateDirectory(Templates + "txt");
            // A ProgID holding "Folder" but neither a dot nor "file" is listed from its nested ShellNew.
            Registry.ClassesRoot.CreateSubKey(".proj").SetValue("", "ProjectFolder");
            Registry.ClassesRoot.CreateSubKey("ProjectFolder").SetValue("", "Project");
            Registry.ClassesRoot.CreateSubKey(".proj\\ProjectFolder\\ShellNew").SetValue("NullFile", "");
            using (var form = ShowFormMain())
            {
                // Each pass selects one entry and clicks Remove, which acts on the current
                // selection.
                foreach (var item in new[] { "Note(.note)", "Project(.proj)", "Text Document(.txt)" })
                {
                    form.listBoxNewMenu.SelectedItem = item;
                    form.buttonRemove.PerformClick();
                }
                Assert.Null(Registry.ClassesRoot.OpenSubKey(".note\\Notes.Note.1\\ShellNew"));
                Assert.Null(Registry.ClassesRoot.OpenSubKey(".proj\\ProjectFolder\\ShellNew"));
                Assert.Null(Registry.ClassesRoot.OpenSubKey(".txt\\ShellNew"));
                Assert.False(Directory.Exists(Templates + "txt"));
                Assert.Empty(form.listBoxNewMenu.Items);
            }
        }

        [Fact]
        public void FixFonts_SwapsTheFamilyOfNestedControls_KeepingSizeAndStyle()
        {
            using (var form = new Form())
            {
                var panel = new Panel();
                // A non-default family, size and style, nested one level down, so the test shows
                // that FixFonts walks child controls.
                var label = new Label { Font = new Font(FontFamily.GenericMonospace, 14, FontStyle.Bold) };
                panel.Controls.Add(label);
                form.Controls.Add(panel);
                HelperMethods.FixFonts(form);
                // Only the family should change, to the message-box font's family; size 14 and
                // bold must survive.
                Assert.Equal(SystemFonts.MessageBoxFont.FontFamily, label.Font.FontFamily);
                Assert.Equal(14, label.Font.SizeInPoints);
                Assert.Equal(FontStyle.Bold, label.Font.Style);
            }
        }

        [Fact]
        public void Remove_OfATwoDotExtension_DeletesItsShellNewKeyAndTemplateFolder()
        {
            Registry.ClassesRoot.CreateSubKey(".tar.gz").SetValue("", "targzfile");
            Registry.ClassesRoot.CreateSubKey("targzfile").SetValue("", "Tarball");
            Registry.ClassesRoot.CreateSubKey(".tar.gz\\ShellNew").SetValue("NullFile", "");
            // The folder is named after the text following the last dot: "gz", not "tar.gz".
            Directory.CreateDirectory(Templates + "gz");
            using (var form = ShowFormMain())
            {
                form.listBoxNewMenu.SelectedItem = "Tarball(.tar.gz)";
                Helpermethods.remove_item(form.listBoxNewMenu);
                Assert.Null(Registry.ClassesRoot.OpenSubKey(".tar.gz\\ShellNew"));
                Assert.False(Directory.Exists(Templates + "gz"));
            }
        }

        [Fact]
        public void SettingsProvider_KeepsUserScopedValuesUnderCurrentUser_OthersUnderLocalMachine()
        {
            // Settings.Default itself can't be built here: the provider's Name is a hidden string,
            // empty, and a provider collection refuses an empty name. So the provider is made from
            // the Settings class's attribute, as ApplicationSettingsBase makes it.
            var attribute = (SettingsProviderAttribute)Attribute.GetCustomAttribute(typeof(Settings),
                typeof(SettingsProviderAttribute));
            var provider = (SettingsProvider)Activator.CreateInstance(Type.GetType(attribute.ProviderTypeName));
            var userScoped = new SettingsProperty("FileTypesListState") { PropertyType = typeof(string), Provider = provider };
            userScoped.Attributes.Add(typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute());
            // Same name but no UserScopedSettingAttribute, so the provider treats it as not
            // user-scoped.
            var machineScoped = new SettingsProperty(userScoped.Name) { PropertyType = typeof(string), Provider = provider };
            var context = new SettingsContext();
            foreach (var (property, value) in new[] { (userScoped, "user"), (machineScoped, "machine") })
                provider.SetPropertyValues(context,
                    new SettingsPropertyValueCollection { new SettingsPropertyValue(property) { PropertyValue = value } });

            // The key is named from the company and product names, and hidden strings.
            object ValueUnder(RegistryKey hive) => hive.GetSubKeyNames()
                .Select(name => hive.OpenSubKey(name).GetValue(userScoped.Name)).Single(value => value != null);
            // Single requires exactly one subkey of each hive to hold the value, so a stray copy
            // fails the test.
            Assert.Equal("user", ValueUnder(Registry.CurrentUser));
            Assert.Equal("machine", ValueUnder(Registry.LocalMachine));
            // Reading the user-scoped property must return the CurrentUser value, not the one
            // under LocalMachine.
            var readBack = provider.GetPropertyValues(context, new SettingsPropertyCollection { userScoped });
            Assert.Equal("user", readBack[userScoped.Name].PropertyValue);
        }
    }
}
