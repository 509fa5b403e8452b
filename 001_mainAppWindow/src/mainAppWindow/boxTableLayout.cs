/*
 * Describes one layout template folder for display. The constructor starts from fallback values,
 * then scans the files in the folder under the template directory and fills in the description,
 * tooltip and preview image from what it finds. The properties are plain get/set wrappers with no
 * checks.
 */
using System.Collections.Generic;

namespace mainAppWindow
{
    public class boxTableLayout
    {
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _imagePath;

        public string imagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }
        private string _description;

        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _toolTipStr;

        public string toolTipStr
        {
            get { return _toolTipStr; }
            set { _toolTipStr = value; }
        }
        
        public boxTableLayout(string dirName, string templateDirPath)
        {
            this.name = dirName;
            this.toolTipStr = dirName;
            this.imagePath = "NoImageAvailable";
            this.description = "UNKNOWN";

            // The folder path is templateDirPath joined with dirName, and "*.*" takes files of any
            // extension; the switch ignores everything except .xml and .png.
            List<string> files = helpers_extensions.fileDirIO.getAllFullPathFilenames(System.IO.Path.Combine(templateDirPath, dirName), "*.*");
            foreach (string filePath in files)
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);

                // Lowercasing lets ".PNG" or ".Xml" match too; if several PNG files are present,
                // the last one enumerated becomes the image.
                switch (fileInfo.Extension.ToLower())
                {
                    case ".xml":
                        System.Xml.Linq.XElement layoutXML = logger.loadXML(filePath);
                        if (layoutXML.Element("description") != null)
                            this.description = (string)layoutXML.Element("description");
                        if (layoutXML.Element("title") != null)
                            this.toolTipStr = this.toolTipStr + " : " + (string)layoutXML.Element("title");

                        break;
                    case ".png":
                        this.imagePath = filePath;
                        break;
                }
            }
        }
    }
}
