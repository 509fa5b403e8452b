/*
 * A WPF settings panel for a plugin: setUp fills seven input controls from inXML, using a default
 * value when an element is absent, and getXML reads the controls back into a "response" element
 * with the same element names. inXML must be assigned before setUp runs, because setUp reads it
 * directly. The controls are assigned when InitializeComponent loads the XAML.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace GoogleCart
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public string varName = "Google Cart";
        public string GUID = "plugin_07aa7cba-feca-45bc-9cbd-397cbb270599";
        public string version = "1.0.0";
        public string author = "Example Author";
        public bool usesTableSet = false;
        public bool usesImageSet = false;
        public XElement datasetsXML { get; set; }
        public XElement imagesXML { get; set; }
        public XElement inXML { get; set; }

        public UserControl1()
        {
            // Loads the XAML and assigns the _txb and _chb fields, so setUp and getXML only work
            // after the constructor has finished.
            InitializeComponent();
        }

        public void setUp()
        {
            // Each element is looked up twice: a missing element gives the default, and a present
            // one gives its text content.
            _txbMerchantID.Text         = inXML.Element("merchant_ID") == null              ? "YOUR_MERCHANT_ID"                                     : (string)inXML.Element("merchant_ID");
            _txbCurrency.Text           = inXML.Element("currency") == null                 ? "USD"                                                  : (string)inXML.Element("currency");
            _txbCartTopBar.Text         = inXML.Element("cart_top_bar") == null             ? "<div id=\"googlecart-widget\" class=\"google_cart\"></div>"      : (string)inXML.Element("cart_top_bar");
            _txbCartPos.Text            = inXML.Element("position_cart") == null            ? "float: right;"                                        : (string)inXML.Element("position_cart");
            _txbCartOverride.Text       = inXML.Element("override_cart") == null            ? ""                                                     : (string)inXML.Element("override_cart");
            _txbAnalytics.Text          = inXML.Element("Analytics") == null                ? ""                                                     : (string)inXML.Element("Analytics");
            // The explicit bool conversion throws FormatException on text such as "yes"; it
            // accepts values like "true", "false", "1" or "0".
            _chbUseSandbox.IsChecked    = inXML.Element("use_sandbox") == null              ? true                                                   : (bool)inXML.Element("use_sandbox");
        }

        public XElement getXML()
        {
            // Only the exact lowercase "<style>" and "</style>" are removed, so "<STYLE>" stays;
            // the remaining CSS is then stored as CDATA.
            string txbCartOverrideText = _txbCartOverride.Text.Replace("<style>", "");
            // cart_top_bar and override_cart are wrapped in CDATA so their markup is kept as text
            // and not parsed as child elements.
            XElement plugin = new XElement("response",
                new XElement("merchant_ID",        _txbMerchantID.Text),
                new XElement("currency",           _txbCurrency.Text),
                new XElement("cart_top_bar",       new XCData(_txbCartTopBar.Text)),
                new XElement("position_cart",      _txbCartPos.Text),
                new XElement("override_cart",      new XCData(txbCartOverrideText.Replace("</style>", "")   ) ),
                new XElement("Analytics",          _txbAnalytics.Text),
                new XElement("use_sandbox",        _chbUseSandbox.IsChecked));
            return plugin;
        }
    }
}
