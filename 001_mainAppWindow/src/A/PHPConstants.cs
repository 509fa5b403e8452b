using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using DBClassLibrary;
using mainAppWindow;

namespace A
{
    // names qsBox reads and writes in the project file; those other readers share (qsProject.loadInterfaces, DeleteBox, qsQuery, qsItem) come from the string table
    public static class PHPConstants
    {
        // box types (the same strings as Constants and the string table)
        public const string z_itemsBoxType = Constants.BOX_TYPE_DATA;
        public const string z_formViewBoxType = Constants.BOX_TYPE_QUERY;
        public const string z_dataViewBoxType = "DataView";    // a data box on a database view (string 2810)
        public const string z_queryViewBoxType = Constants.BOX_TYPE_QUERYDETAIL;
        public const string z_detailViewBoxType = Constants.BOX_TYPE_DETAIL;
        public const string z_deleteViewBoxType = Constants.BOX_TYPE_DELETE;
        public const string z_signUpViewBoxType = Constants.BOX_TYPE_ADD;
        public const string z_editViewBoxType = Constants.BOX_TYPE_EDIT;
        public const string z_navViewBoxType = Constants.BOX_TYPE_MENU;
        public const string z_loginViewBoxType = Constants.BOX_TYPE_SIGNIN;

        public static readonly string z_itemsBoxRootTag = StringTable.Get(2476);
        public static readonly string z_typeAttribute = StringTable.Get(587);
        public static readonly string z_itemNameTag = StringTable.Get(596);
        public static readonly string z_itemGUIDTag = StringTable.Get(605);
        public static readonly string z_itemSourceTag = StringTable.Get(6582);
        public static readonly string z_itemsTag = StringTable.Get(7055);

        public const string z_itemKeyGUIDTag = "keyItemGUID";
        public const string z_itemLocalNameTag = "localName";
        public const string z_itemExistingTableLayoutTag = "existingTableLayout";
        public const string z_itemNewTableLayoutTag = "newTableLayout";
        public const string z_itemExistingCardLayoutTag = "existingCardLayout";
        public const string z_itemNewCardLayoutTag = "newCardLayout";
        public const string z_tabCaptionTag = "tableCaption";
        public const string z_tabEditCaptionTag = "tableEditCaption";
        public const string z_queryDetailTag = "queryDetailsBoxName";
        public const string z_sessionGUIDTag = "securityBoxGUID";
        public const string z_sessionLevelTag = "securityLevel";
        public const string z_itemAddBoxHorzTag = "addBoxHorz";
        public const string z_allowAddAsNewTag = "allowAddAsNew";
        public const string z_itemChildHeightTag = "childHeight";
        public const string z_itemOverlayWidthTag = "overlayWidth";
        public const string z_itemOverlayMinHeightTag = "overlayMinHeight";

        public const string z_viewPagerTag = "pager";
        public const string z_pagerPlacementTag = "pagerPlacement";
        public const string z_pagerAlignmentTag = "pagerAlignment";
        public const string z_pagerStyleTag = "pagerStyleName";
        public const string z_pagerMidRangeTag = "pagerMidRange";
        public const string z_pagerItemsPerPageTag = "pagerDisplayItemsPerPage";
        public const string z_pagerJumpMenuTag = "pagerDisplayJumpMenu";
        public const string z_pagerShowAllTag = "pagerAllowShowAll";
        public const string z_pagerValuesTag = "pagerItemsPerPageSet";
        public const string z_pagerDefaultTag = "pagerDefaultItemsPerPage";
        public const string z_pagerNextTxtTag = "pagerNextTxt";
        public const string z_pagerPreTxtTag = "pagerPreTxt";
        public const string z_pagerPageTxtTag = "pagerPageTxt";
        public const string z_pagerJumpTxtTag = "pagerJumpTxt";
        public const string z_defaultPagerAlignment = "center";
        public const string z_defaultPagerStyle = "default";
        public const string z_defaultChildHeight = "";

        public const string z_itemOptTag = "formViewOptions";
        public const string z_signUpOptTag = "signUpOptions";
        public const string z_queryViewOptTag = "queryViewOptions";
        public const string z_optTag = "opt";
        public const string z_optTagTag = "tag";
        public const string z_optParamTag = "param";

        public const string z_itemsNavTag = "navItems";
        public const string z_navTag = "nav";
        public const string z_navItemChildTag = "navChild";
        public const string z_navItemPageTag = "page";
        public const string z_navItemCaptionTag = "title";
        public const string z_navItemHTMLTitleTag = "HTMLtitle";
        public const string z_navItemIndexTag = "index";
        public const string z_navItemUrlTag = "URL";
        public const string z_navItemTargetTag = "target";
        public const string z_root = "root";
        public const string z_menuOrientationTag = "menuOrientation";

        public const string z_itemLoginTag = "signin";
        public const string z_loginUserFileTag = "signinTable";
        public const string z_loginUserNameTag = "signinUserCol";
        public const string z_loginPasswordTag = "signinPasswordCol";
        public const string z_loginSecureTag = "signinSecureCol";
        public const string z_loginEmailAddressTag = "signinEmailCol";
        public const string z_loginEncodedMD5Tag = "signinEncodedMD5";
        public const string z_loginOntoPage = "signinPage";
        public const string z_loginOutPage = "signoutPage";
        public const string z_loginUsePasswordReset = "usingResetPassword";
        public const string z_loginNoEmailTxt = "enterEmailTxt";
        public const string z_loginEmailNotFoundTxt = "emailNotFoundTxt";
        public const string z_loginEmailReplyTxt = "passwordEmailReplyTxt";
        public const string z_loginEmailReplySuccessTxt = "emailSuccessTxt";
        public const string z_loginEmailReplyFailedTxt = "emailFailedTxt";
        public const string z_loginEmailSubjectTxt = "emailSubjectTxt";
        public const string z_loginEmailLengthPasswordTxt = "resetPasswordLength";
        public const string z_loginEmailHTMLTxt = "resetPasswordUseHTML";
    }

    // one setting a box layout offers (a <property> of properties.xml, a <param> of LAYOUT_REQUIREMENTS.XML); the box keeps the changed values by tag
    public class XML_ItemProperty : INotifyPropertyChanged
    {
        private Dictionary<string, string> values;

        public XML_ItemProperty(XElement property, Dictionary<string, string> boxValues)
        {
            values = boxValues;
            tag = (string)property.Element("tag");
            nameProp = (string)property.Element("name") ?? tag;
            valueTypeText = (string)property.Element("type");
            toolTip = (string)property.Element("tip");
            defaultValue = (string)property.Element("default");
        }

        public string tag { get; private set; }
        public string nameProp { get; private set; }
        public string valueTypeText { get; private set; }
        public string toolTip { get; private set; }
        public string defaultValue { get; private set; }

        public string newValue
        {
            get { string value; return values.TryGetValue(tag, out value) ? value : defaultValue; }
            set
            {
                values[tag] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("newValue"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    // an entry of a menu box
    public class navItem
    {
        public string GUID { get; set; }
        public string parent { get; set; }
        public int index { get; set; }
        public string page { get; set; }
        public string title { get; set; }
        public string HTMLtitle { get; set; }
        public string URL { get; set; }
        public string target { get; set; }
    }

    // an image folder offered to a box
    public class imageItem
    {
        public string Name { get; set; }
        public string imagePath { get; set; }
    }
}
