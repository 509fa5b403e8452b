/*
 * Holds the settings of one cart option and converts them to and from a "cartOption" XML element.
 * optionToXML writes the same child element names that the XElement constructor reads, so a saved
 * option can be loaded back with its values.
 */
using System.Xml.Linq;
namespace mainAppWindow
{
    public class CartOption
    {
        /// <summary>
        /// Starts with empty strings and all flags false except cartOptionListType, which starts
        /// true.
        /// </summary>
        public CartOption()
        {
            cartOptionName = "";
            cartOptionListType = true;
            cartOptionSelectedTable = "";
            cartOptionSelectedColumn = "";
            cartOptionDisplayColumn = "";
            cartOptionOrderbyColumn = "";
            cartOptionIsUnique = false;
            cartOptionDescending = false;
            cartOptionWhereClause = "";
            cartOptionList = "";
            cartOptionradioType = false;
        } // default CartOption

        /// <summary>
        /// A missing string element leaves its property null rather than "". A missing boolean
        /// element makes the (bool) conversion throw, as does text that is not a valid boolean.
        /// </summary>
        public CartOption(XElement optionXML)
        {
            cartOptionName 		 = (string)optionXML.Element("cartOptionName");
            cartOptionListType 		 = (bool)optionXML.Element("cartOptionListType");
            cartOptionSelectedTable = (string)optionXML.Element("cartOptionSelectedTable");
            cartOptionSelectedColumn = (string)optionXML.Element("cartOptionSelectedColumn");
            cartOptionDisplayColumn = (string)optionXML.Element("cartOptionDisplayColumn");
            cartOptionOrderbyColumn = (string)optionXML.Element("cartOptionOrderbyColumn");
            cartOptionIsUnique = (bool)optionXML.Element("cartOptionIsUnique");
            cartOptionDescending = (bool)optionXML.Element("cartOptionDescending");
            cartOptionWhereClause = (string)optionXML.Element("cartOptionWhereClause");
            cartOptionList = (string)optionXML.Element("cartOptionList");
            // cartOptionradioType is the only optional element here. When it is absent the value
            // becomes true, not the false set by the default constructor. When it is present its
            // text is parsed as a boolean.
            cartOptionradioType = optionXML.Element("cartOptionradioType") == null || (bool)optionXML.Element("cartOptionradioType");
        } // CartOption optionXML

        public string cartOptionName { get; set; }
        public bool cartOptionListType { get; set; }
        public string cartOptionSelectedTable { get; set; }
        public string cartOptionSelectedColumn { get; set; }
        public string cartOptionDisplayColumn { get; set; }
        public string cartOptionOrderbyColumn { get; set; }
        public bool cartOptionIsUnique { get; set; }
        public bool cartOptionDescending { get; set; }
        public string cartOptionWhereClause { get; set; }
        public string cartOptionList { get; set; }
        public bool cartOptionradioType { get; set; }

        public XElement optionToXML()
        {
            // Boolean values are written as "true" or "false", which the constructor's (bool)
            // conversions read back. cartOptionList is wrapped in CDATA so markup characters in
            // its text are kept without escaping, and reading it back as a string returns that
            // plain text.
            XElement optionXML = new XElement("cartOption"
                 , new XElement("cartOptionName", cartOptionName)
                 , new XElement("cartOptionListType", cartOptionListType)
                 , new XElement("cartOptionSelectedTable", cartOptionSelectedTable)
                 , new XElement("cartOptionSelectedColumn", cartOptionSelectedColumn)
                 , new XElement("cartOptionDisplayColumn", cartOptionDisplayColumn)
                 , new XElement("cartOptionOrderbyColumn", cartOptionOrderbyColumn)
                 , new XElement("cartOptionIsUnique", cartOptionIsUnique)
                 , new XElement("cartOptionDescending", cartOptionDescending)
                 , new XElement("cartOptionWhereClause", cartOptionWhereClause) 
                 , new XElement("cartOptionList", new XCData(cartOptionList))
                 , new XElement("cartOptionradioType", cartOptionradioType)
             );

            return optionXML;
        } // xElement optionToXML
    } // CartOption
}
