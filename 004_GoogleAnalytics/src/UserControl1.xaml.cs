/*
 * A WPF control that shows a Google Analytics script read from input XML in a text box, and
 * returns the edited text as a response element.
 */
using System.Windows.Controls;
using System.Xml.Linq;

namespace GoogleAnalytics
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public XElement datasetsXML { get; set; }
        public bool usesTableSet = false;
        public XElement imagesXML { get; set; }
        public bool usesImageSet = false;

        /// <summary>
        /// Must be assigned before setUp is called, because setUp reads it without a null check.
        /// </summary>
        public XElement inXML { get; set; }

        public string varName = "Google Analytics";
        public string GUID = "plugin_e2aba71a-d471-41a5-b3ec-0c2f3bc3a8c2";
        public string version = "1.0.0";
        public string author = "Sample Author";


        public UserControl1()
        {
            InitializeComponent();
        }

        public void setUp()
        {
            // If the element is absent, the box shows a placeholder HTML comment instead.
            _txbAnalyticsScript.Text = (inXML.Element("google_analytics_script") == null) ? "<!-- no google analytics script found -->" : (string)inXML.Element("google_analytics_script");
        }

        public XElement getXML()
        {
            // CDATA keeps the markup in the script unescaped in the output.
            return new XElement("response"
                                    , new XElement("google_analytics_script", new XCData(_txbAnalyticsScript.Text))
                                );
        }
    }
}
