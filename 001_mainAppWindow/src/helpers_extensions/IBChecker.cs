using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace helpers_extensions
{
    /// <summary>A browser the user added to preview pages in.</summary>
    public class Browser
    {
        public string Name { get; set; }
        public string ExePath { get; set; }
    }

    /// <summary>The user's list of browsers, kept in the settings folder.</summary>
    public static class IBChecker
    {
        private static string browsersFile
        {
            get { return fileDirIO.settingsDir + "browsers.xml"; }
        }

        /// <summary>Reads the user's list of browsers; an empty list when there is none yet.</summary>
        public static void BrowserDeserialization(out List<Browser> browsers)
        {
            browsers = new List<Browser>();
            if (File.Exists(browsersFile))
            {
                using (FileStream stream = File.OpenRead(browsersFile))
                {
                    browsers = (List<Browser>)new XmlSerializer(typeof(List<Browser>)).Deserialize(stream);
                }
            }
        }

        /// <summary>Asks for a browser's program, adds it to the list and stores the list; returns the list.</summary>
        public static List<Browser> getNewBrowser()
        {
            List<Browser> browsers;
            BrowserDeserialization(out browsers);
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select the browser's program";
            dialog.Filter = "Programs (*.exe)|*.exe";
            if (dialog.ShowDialog() == true)
            {
                browsers.Add(new Browser { Name = Path.GetFileNameWithoutExtension(dialog.FileName), ExePath = dialog.FileName });
                using (FileStream stream = File.Create(browsersFile))
                {
                    new XmlSerializer(typeof(List<Browser>)).Serialize(stream, browsers);
                }
            }
            return browsers;
        }
    }
}
