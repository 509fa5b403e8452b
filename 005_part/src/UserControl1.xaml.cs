/*
 * Loads contact-form settings from an XML element into the control's text boxes, with a fallback
 * for each missing element, and writes the edited text back out as a new XML element. The caller
 * must assign inXML before calling setUp; getXML reads only the text boxes, so it works without
 * inXML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace contact_form_01
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public bool usesTableSet;
        public bool usesImageSet;
        public string varName = "Contact form 01";
        public string GUID = "plugin_8203a967-4452-0103-8a79-fa8cad4d949d";
        public string version = "1.0.0";
        public string author = "ZALROREL";

        /// <summary>
        /// Must be set before setUp runs, since setUp dereferences it without a null check.
        /// </summary>
        public XElement inXML { get; set; }

        public UserControl1()
        {
            InitializeComponent();
        }
        public void setUp()
        {
            // Each line checks one child element: if it is absent the default is shown, e.g. no
            // contact_link gives "Contact Us"; if it is present but empty, its empty value is
            // kept.
            _txbContactText.Text = inXML.Element("contact_link") == null ? "Contact Us" : (string)inXML.Element("contact_link");
            _txbFormTitle.Text = inXML.Element("contact_title") == null ? "Contact form" : (string)inXML.Element("contact_title");
            _txbContactMessage.Text = inXML.Element("contact_message") == null ? "please use this form for enquiries." : (string)inXML.Element("contact_message");
            _txbSubmitButton.Text = inXML.Element("submit_message") == null ? "Send Enquiry" : (string)inXML.Element("submit_message");
            _txbRecipientEmail.Text = inXML.Element("recipient_email_address") == null ? "" : (string)inXML.Element("recipient_email_address");
            _txbSubjectLine.Text = inXML.Element("email_subject") == null ? "Contact form" : (string)inXML.Element("email_subject");
            _txbReplyMessage.Text = inXML.Element("email_reply") == null ? "Thank you '.$name.', we will contact you soon." : (string)inXML.Element("email_reply");
        }
        /// <summary>
        /// Uses the same element names that setUp reads, so this output can be fed back in as
        /// inXML.
        /// </summary>
        public XElement getXML(){
            return new XElement("response",
                new XElement("contact_link", _txbContactText.Text),
                new XElement("contact_title", _txbFormTitle.Text),
                new XElement("contact_message", _txbContactMessage.Text),
                new XElement("submit_message", _txbSubmitButton.Text),
                new XElement("recipient_email_address", _txbRecipientEmail.Text),
                new XElement("email_subject", _txbSubjectLine.Text),
                new XElement("email_reply", new XCData (_txbReplyMessage.Text))
                );
        }       
    }
}
