/*
 * Exports registry keys to a file that the user picks in a save dialog, and switches a form's
 * controls to the system message-box font. Every export goes through the private Export, which
 * runs an external process with both paths formatted into its arguments and waits for it to
 * finish. ExportRegistryAll builds one file from many keys by exporting the first key straight to
 * the target and appending the later exports after them. Font fixing recurses through the whole
 * control tree.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using SmartAssembly.Delegates;

namespace New_Menu_Editor
{
    internal static class HelperMethods
    {
        [NonSerialized]
        internal static GetString getString;

        /// <summary>
        /// Runs before any member of the class is used, so CreateGetStringDelegate is called before
        /// any getString.Invoke below.
        /// </summary>
        static HelperMethods()
        {
            SmartAssembly.HouseOfCards.Strings.CreateGetStringDelegate(typeof(HelperMethods));
        }

        public static void ExportRegistry(string registryPath)
        {
            var saveDialog = new SaveFileDialog { Filter = getString.Invoke(2519) };
            // A cancelled dialog exports nothing.
            if (saveDialog.ShowDialog().Equals(DialogResult.OK))
            {
                Export(saveDialog.FileName, registryPath);
            }
        }

        public static void Export(this RegistryKey registryKey, string exportPath)
        {
            // The key's ToString is passed as the registry path, with the argument order swapped
            // to match the private overload.
            Export(exportPath, registryKey.ToString());
        }

        public static void ExportRegistryAll(System.Collections.Generic.List<string> registryCollection)
        {
            var saveDialog = new SaveFileDialog { Filter = getString.Invoke(2519) };
            if (saveDialog.ShowDialog().Equals(DialogResult.OK))
            {
                var exportFile = saveDialog.FileName;
                // An empty list still shows the dialog but writes nothing.
                for (var i = 0; i < registryCollection.Count; i++)
                {
                    var registryPath = registryCollection[i];
                    // A fresh temporary file is created on every pass, including the first where
                    // it stays unused, and each one is deleted at the end of that pass.
                    var tempFile = Path.GetTempFileName();
                    // For three keys, key 0 is written straight to the target, and keys 1 and 2
                    // are each exported to a temp file whose lines from index 2 on are appended.
                    if (i != 0)
                    {
                        Export(tempFile, registryPath);
                        var regLines = File.ReadAllLines(tempFile);
                        // Opening in append mode with Unicode encoding adds to what the first
                        // export wrote instead of replacing it.
                        using (var tw = new StreamWriter(exportFile, true, System.Text.Encoding.Unicode))
                            for (var j = 2; j < regLines.Length; j++)
                                tw.WriteLine(regLines[j]);
                    }
                    else
                        Export(exportFile, registryPath);
                    File.Delete(tempFile);
                }
            }
        }

        private static void Export(string exportPath, string registryPath)
        {
            var regProcess = new Process();
            try
            {
                regProcess.StartInfo.FileName = getString.Invoke(2556);
                regProcess.StartInfo.UseShellExecute = false;
                regProcess.StartInfo.Arguments = string.Format(getString.Invoke(2573), exportPath, registryPath);
                regProcess.Start();
                // Waiting matters because ExportRegistryAll reads the output file right after this
                // returns.
                regProcess.WaitForExit();
            }
            catch (Exception)
            {
                // A failed start is swallowed.
            }
            finally
            {
                regProcess.Dispose();
            }
        }

        public static void FixFonts(Form form)
        {
            form.Font = SystemFonts.MessageBoxFont;
            SetFont(form.Controls);
        }

        private static void SetFont(IEnumerable controls)
        {
            foreach (Control c in controls)
            {
                // Only the font family changes: each control keeps its own point size and style.
                c.Font = new Font(SystemFonts.MessageBoxFont.FontFamily, c.Font.SizeInPoints, c.Font.Style,
                    GraphicsUnit.Point);
                if (c.HasChildren)
                    SetFont(c.Controls);
            }
        }
    }
}
