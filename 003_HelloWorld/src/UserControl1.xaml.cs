using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging; //Added for plugin  xaml image

namespace PayPalCart
{
    public partial class UserControl1: UserControl
    {
        public bool usesTableSet = false;
        public bool usesImageSet = false;
        public XElement inXML { get; set; } //This contains the settings

        public string varName = "PayPal Cart";
        public string GUID = "plugin_8203a967-4452-41dc-8a79-fa8cad4d949d";
        public string version = "1.0.0";
        public string author = "ZALROREL";

        //constructor
        public UserControl1()
        {
            InitializeComponent();
        }

        ///////////STANDARD METHODS START////////////////
        //Initial method, takes values from the inXML and assigns them to UI elements
        public void setUp(){
            // inXML must be set before this runs. A missing paypal_email element shows the literal
            // text "not found", and getXML saves that text back unless the user edits it.
            _txbPaypalEmail.Text = inXML.Element("paypal_email") == null ? "not found" : (string)inXML.Element("paypal_email");
        }

        //Called when Preview page is going to load, is to return xml of the settings that should be stored.  Once you set all your variables, simply return the XML
        public XElement getXML()
        {
            // The textbox text is stored unchanged, so the value setUp filled in comes back if the
            // user leaves it untouched.
            XElement outXML = new XElement("response", 
                new XElement("paypal_email", _txbPaypalEmail.Text));
            return outXML;
        }
        ///////////STANDARD METHODS END////////////////
    }
}
