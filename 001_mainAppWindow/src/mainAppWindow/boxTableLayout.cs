using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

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

            List<string> iList = helpers_extensions.fileDirIO.getAllFullPathFilenames(System.IO.Path.Combine(templateDirPath, dirName), "*.*");
            foreach (string iPath in iList)
            {
                System.IO.FileInfo _newFileInfo = new System.IO.FileInfo(iPath);

                switch (_newFileInfo.Extension.ToLower())
                {
                    case ".xml":
                        System.Xml.Linq.XElement iXML = logger.loadXML(iPath);
                        if (iXML.Element("description") != null)
                            this.description = (string)iXML.Element("description");
                        if (iXML.Element("title") != null)
                            this.toolTipStr = this.toolTipStr + " : " + (string)iXML.Element("title");

                        break;
                    case ".png":
                        this.imagePath = iPath;
                        break;
                }
            }
        }
    }
}
