/*
 * Copies the text of the file named by the first command-line argument to the clipboard, but only
 * when that file exists and its extension is in an XML-serialized list of allowed extensions. The
 * list file sits beside the executable. When it is missing, a list holding just TXT is created and
 * written out first. The argument's extension is upper-cased and has its dot removed before
 * matching, and the match is exact, so stored entries only match when upper-case and dotless.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Configuration;

using SendToClipboardWin.FileManagement;

namespace SendToClipboardWin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string sFile;
            if (args.Length == 0)
            {
                MessageBox.Show("Please enter a textfile path.");
                return;
            }
            else
            {
                // Only the first argument is used; any others are ignored.
                sFile = args[0];
            }
            // The list file's name comes from the ConfigFileName app setting, and the file lives
            // in the executable's folder.
            string configFilePath = Path.GetDirectoryName(Application.ExecutablePath) + @"\" + 
                ConfigurationManager.AppSettings["ConfigFileName"].ToString();
            FileExtensionCollection aryExtensions;
            if (File.Exists(configFilePath))
            {
                using (FileStream objFileStream = new FileStream(configFilePath, FileMode.Open))
                {
                    XmlSerializer objSerializer = new XmlSerializer(typeof(FileExtensionCollection));
                    aryExtensions = (FileExtensionCollection)objSerializer.Deserialize(objFileStream);
                }
            }
            else
            {
                aryExtensions = new FileExtensionCollection();
                FileExtension txtExt = new FileExtension();
                txtExt.Extension = "TXT";
                aryExtensions.Add(txtExt);

                // Saving the default list means later runs deserialize it, so more extensions can
                // be allowed by editing that file.
                FileStream objFileStream = new FileStream(configFilePath, FileMode.Create);
                XmlSerializer objSerializer = new XmlSerializer(typeof(FileExtensionCollection));
                objSerializer.Serialize(objFileStream, aryExtensions);
                objFileStream.Close();
            }

            FileExtension objFileExtension = new FileExtension();
            // For example, "notes.txt" gives ".TXT", and removing the first character leaves
            // "TXT".
            string sExtension = Path.GetExtension(sFile).ToUpper();
            // With no extension, Extension stays null, so the file is rejected unless the list
            // holds an entry whose Extension is also null.
            if (sExtension.Length > 0)
            {
                objFileExtension.Extension = sExtension.Remove(0, 1);
            }
            if (File.Exists(sFile) && aryExtensions.ExtenstionExists(objFileExtension.Extension))
            {
                FileStream f = new FileStream(sFile, FileMode.Open, FileAccess.Read);
                using (StreamReader sr = new StreamReader(f))
                {
                    // Passing true keeps the text on the clipboard after this process exits.
                    Clipboard.SetDataObject(sr.ReadToEnd(), true);
                }
            }
            else
            {
                MessageBox.Show("Please provide a valid text file.");
            }
        }
    }
}
