/*
 * A WPF control that edits one script text. setUp fills the text box from inXML's
 * wibiya_toolbar_script element, and getXML wraps the box's current text in a response element.
 * inXML must be assigned before setUp runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;

namespace WibiyaToolbar
{
    public partial class UserControl1 : UserControl
    {
        public XElement datasetsXML { get; set; }
        public XElement imagesXML { get; set; }
        public XElement inXML { get; set; }

        public string varName = @"Wibiya Toolbar";
        public string GUID = @"plugin_84512ab1-8a92-4f40-b097-6acd28626a1f";
        public string version = @"1.0.0";
        public string author = "ZALROREL";

        public bool usesTableSet = false;
        public bool usesImageSet = false;

        public UserControl1()
        {
            InitializeComponent();
        }

        public void setUp()
        {
            // If the element is absent, the box shows a placeholder HTML comment, and getXML
            // returns that placeholder unless it is edited.
            _txbWibiyaScript.Text = inXML.Element("wibiya_toolbar_script") == null ? "<!-- no WibiyaToolbar script found -->" : (string)inXML.Element("wibiya_toolbar_script");
        }

        public XElement getXML()
        {
            return
                new XElement("response", 
                    new XElement("wibiya_toolbar_script", new XCData(_txbWibiyaScript.Text))
                );
        }
    }
}
