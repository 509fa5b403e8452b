using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using mainAppWindow;
using DBClassLibrary;

namespace A
{
    public abstract class qsBox : IBoxLayout
    {
        public bool boxFlag;

        // general properties
        private string _boxType;        // type - formView/tableView etc
        private string _Name;           // editorBox1 etc
        private string _localName;      // Editor Box etc - the name that will be used for file names and such
        private string _uniqueName;     // caption + Name - used to guarantee uniqueness across whole site for input identfiers etc.
        private string _tableName;      // name of underlying table (for data boxes)
        private string _GUID;           // GUID to identify this item
        private string _sourceGUID;     // GUID of item this has been modified from
        private qsProject _theProject;  // reference to our project
        private pageDivBox _theDivBox;   // reference to our corresponding Wpf div box;
        private bool _tableHasKey;       // true if key item exists 
        private qsItem _keyItem;         // the key item for this box
        private string _keyItemGUID; // the key of the key item for this box
        private bool _allowedToDrop;
        private bool _boxHasBeenProcessed;

        // session / security
        private string _securityBoxGUID;             // GUID of box where cookies are stored that we use for securoty
        private int _securityLevel;                  // required security level to gaon access to this box

        // query details / moreDetails
        private string _queryDetailsBoxName;     // name of link on queryView div to display details for each row

        // other info
        private string _tableWrapperDivID;       // name to identify div that holds the table with the update / remove links
        private string _boxImageDirName;         // directory that contains icons for this box type
        private string _existingTableLayout;
        private string _newTableLayout;
        private string _existingCardLayout;
        private string _newCardLayout;

        private string _menuOrientation;
        private string _pagerPlacement;
        private string _pagerAlignment;
        private string _pagerStyleName;
        private string _newPagerStyleName;
        private bool _pagerAllowShowAll;
        private string _pagerMidRange;
        private bool _pagerDisplayJumpMenu;
        private bool _pagerDisplayItemsPerPage;
        private string _pagerItemsPerPageSet;
        private string _pagerDefaultItemsPerPage;
        private string _pagerNextTxt;
        private string _pagerPreTxt;
        private string _pagerPageTxt;
        private string _pagerJumpTxt;

        // login and reget password
        private string _signinTable;
        private string _signinUserCol;
        private string _signinPasswordCol;
        private string _signinSecureCol;
        private string _signinEmailCol;
        private bool _signinEncodedMD5;
        private string _signinPage;
        private string _signoutPage;
        private bool _usingResetPassword;
        private string _enterEmailTxt;
        private string _emailNotFoundTxt;
        private string _passwordEmailReplyTxt;
        private bool _resetPasswordUseHTML;
        private string _resetPasswordLength;
        private string _emailSubjectTxt;
        private string _emailSuccessTxt;
        private string _emailFailedTxt;

        private string _tableCaption;
        private string _tableEditCaption;

        private System.Windows.Controls.TreeViewItem _boxNode;    // the navigator tree node for this box
        private string _childHeight;    // the max height to show child space when sv in repeating mode;
        private bool _addBoxHorz;    // if child boxes of box should be displayed left 2 right
        private bool _allowAddAsNew;      // allow this form to be used to add new items
        private string _overlayWidth;   // should be [width, (prefix)percent, (suffix)%, empty(for auto)]
        private string _overlayMinHeight;   // shoud be [height, (prefix)percent, (suffix)%, empty(for auto)]

        public abstract void saveLayouts(string pageName, pageDivBox divBox);
        public virtual void returnLayoutXML(XElement element) { }    // boxes that keep no layout XML of their own leave it

        // fields that may appear on the views that relate to them
        public List<XML_ItemProperty> formViewProps = new List<XML_ItemProperty>();
        public Dictionary<string, string> formViewValues = new Dictionary<string, string>();

        // query view
        public List<XML_ItemProperty> queryViewProps = new List<XML_ItemProperty>();
        public Dictionary<string, string> queryViewValues = new Dictionary<string, string>();

        // navigation
        public List<navItem> navItems = new List<navItem>();      // support for navView
        public List<XML_ItemProperty> navViewProps = new List<XML_ItemProperty>();
        public Dictionary<string, string> navViewValues = new Dictionary<string, string>();

        // login and reget password
        public List<XML_ItemProperty> loginProps = new List<XML_ItemProperty>();
        public Dictionary<string, string> loginValues = new Dictionary<string, string>();

        // fields that may appear on the item edit forms
        public List<qsItem> items = new List<qsItem>();    // item components for Form like box;
        public List<CustomCode> customCode = new List<CustomCode>();    // list of user code items that can be executed at render time

        public qsBox() { }

        public qsBox(XElement boxXml, dbTable table)
        {

            // if we get here something's gone horribly wrong!
            wpfMessageBox theMsg = new wpfMessageBox("Table instantiated as box", wpfMessageBoxImage.Error, "Error");
            theMsg.ShowDialog();
        }

        public qsBox(XElement boxXml, qsProject proj)
        {
            theProject = proj;

            // general properties
            BoxType = (string)boxXml.Attribute(PHPConstants.z_typeAttribute);
            Name = (string)boxXml.Element(PHPConstants.z_itemNameTag);
            localName = Name;      // table box local name pass through;
            tableWrapperDivID = (Name ?? "").Replace(" ", "_").ToLower();
            GUID = (string)boxXml.Element(PHPConstants.z_itemGUIDTag);
            sourceGUID = (string)boxXml.Element(PHPConstants.z_itemSourceTag);

            existingTableLayout = (string)boxXml.Element(PHPConstants.z_itemExistingTableLayoutTag);
            newTableLayout = (string)boxXml.Element(PHPConstants.z_itemNewTableLayoutTag);
            existingCardLayout = (string)boxXml.Element(PHPConstants.z_itemExistingCardLayoutTag);
            newCardLayout = (string)boxXml.Element(PHPConstants.z_itemNewCardLayoutTag);
            tableCaption = (string)boxXml.Element(PHPConstants.z_tabCaptionTag);
            tableName = tableCaption;

            // session :   should default to blank and level 0
            securityBoxGUID = (string)boxXml.Element(PHPConstants.z_sessionGUIDTag);
            securityLevel = boxXml.Element(PHPConstants.z_sessionLevelTag) == null ? 0 : (int)boxXml.Element(PHPConstants.z_sessionLevelTag);

            // for form box
            addBoxHorz = (boxXml.Element(PHPConstants.z_itemAddBoxHorzTag) == null ? false : (bool)boxXml.Element(PHPConstants.z_itemAddBoxHorzTag));
            allowAddAsNew = boxXml.Element(PHPConstants.z_allowAddAsNewTag) == null ? false : (bool)boxXml.Element(PHPConstants.z_allowAddAsNewTag);

            // for overlays
            overlayWidth = (boxXml.Element(PHPConstants.z_itemOverlayWidthTag) == null ? "" : (string)boxXml.Element(PHPConstants.z_itemOverlayWidthTag));
            overlayMinHeight = (boxXml.Element(PHPConstants.z_itemOverlayMinHeightTag) == null ? "" : (string)boxXml.Element(PHPConstants.z_itemOverlayMinHeightTag));

            if (BoxType == PHPConstants.z_formViewBoxType || BoxType == PHPConstants.z_dataViewBoxType)
            {
                pagerPlacement = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerPlacementTag);
                pagerAlignment = ((string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerAlignmentTag) == null ? PHPConstants.z_defaultPagerAlignment : (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerAlignmentTag));
                pagerStyleName = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerStyleTag);
                if (string.IsNullOrEmpty(pagerStyleName))
                {
                    pagerStyleName = PHPConstants.z_defaultPagerStyle;
                }
                newPagerStyleName = pagerStyleName;
                pagerMidRange = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerMidRangeTag);
                pagerDisplayItemsPerPage = (bool)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerItemsPerPageTag);
                pagerDisplayJumpMenu = (bool)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerJumpMenuTag);
                pagerAllowShowAll = (bool)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerShowAllTag);
                pagerItemsPerPageSet = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerValuesTag);
                pagerDefaultItemsPerPage = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerDefaultTag);

            }
            readViews(boxXml);
        }

        public qsBox(XElement boxXml, string sGUID, qsProject proj)
        {
            theProject = proj;
            dbTable localTable;
            string tmpString;

            sourceGUID = sGUID;
            // read the keyItemGUID from the table maker manifast - we will ignore it for our own manifiest as it needs to be re-calculated
            keyItemGUID = (string)boxXml.Element(PHPConstants.z_itemKeyGUIDTag);




            // general properties
            BoxType = (string)boxXml.Attribute(PHPConstants.z_typeAttribute);
            Name = (string)boxXml.Element(PHPConstants.z_itemNameTag);
            localName = Name;      // table box local name pass through;
            GUID = (string)boxXml.Element(PHPConstants.z_itemGUIDTag);
            sourceGUID = (string)boxXml.Element(PHPConstants.z_itemSourceTag);

            existingTableLayout = (string)boxXml.Element(PHPConstants.z_itemExistingTableLayoutTag);
            newTableLayout = (string)boxXml.Element(PHPConstants.z_itemNewTableLayoutTag);
            existingCardLayout = (string)boxXml.Element(PHPConstants.z_itemExistingCardLayoutTag);
            newCardLayout = (string)boxXml.Element(PHPConstants.z_itemNewCardLayoutTag);
            tableCaption = (string)boxXml.Element(PHPConstants.z_tabCaptionTag);


            // session :   should default to blank and level 0
            securityBoxGUID = (string)boxXml.Element(PHPConstants.z_sessionGUIDTag);
            securityLevel = boxXml.Element(PHPConstants.z_sessionLevelTag) == null ? 0 : (int)boxXml.Element(PHPConstants.z_sessionLevelTag);

            // for form box
            addBoxHorz = (boxXml.Element(PHPConstants.z_itemAddBoxHorzTag) == null ? false : (bool)boxXml.Element(PHPConstants.z_itemAddBoxHorzTag));
            allowAddAsNew = boxXml.Element(PHPConstants.z_allowAddAsNewTag) == null ? false : (bool)boxXml.Element(PHPConstants.z_allowAddAsNewTag);
            childHeight = (boxXml.Element(PHPConstants.z_itemChildHeightTag) == null ? PHPConstants.z_defaultChildHeight : (string)boxXml.Element(PHPConstants.z_itemChildHeightTag));
            // for overlays
            overlayWidth = (boxXml.Element(PHPConstants.z_itemOverlayWidthTag) == null ? "" : (string)boxXml.Element(PHPConstants.z_itemOverlayWidthTag));
            overlayMinHeight = (boxXml.Element(PHPConstants.z_itemOverlayMinHeightTag) == null ? "" : (string)boxXml.Element(PHPConstants.z_itemOverlayMinHeightTag));

            // OK, now some things set up with a dbTable in mind
            localTable = theProject.dbTables.Find(delegate (dbTable table) { return table.GUID == sourceGUID; });
            tableName = localTable.Name;

            // names etc
            tmpString = localTable.uniqueName + localName;
            tableWrapperDivID = tmpString.Replace(" ", "_");        // name to identify div that holds the table with the update / remove links
            tableWrapperDivID = tableWrapperDivID.ToLower();        // convert to lower case


            // pager details for items view
            if (BoxType == PHPConstants.z_itemsBoxType)
            {
                pagerPlacement = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerPlacementTag);
                pagerAlignment = ((string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerAlignmentTag) == null ? PHPConstants.z_defaultPagerAlignment : (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerAlignmentTag));
                pagerStyleName = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerStyleTag);
                if (string.IsNullOrEmpty(pagerStyleName))
                {
                    pagerStyleName = PHPConstants.z_defaultPagerStyle;
                }
                newPagerStyleName = pagerStyleName;
                pagerMidRange = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerMidRangeTag);
                pagerDisplayItemsPerPage = (bool)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerItemsPerPageTag);
                pagerDisplayJumpMenu = (bool)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerJumpMenuTag);
                pagerAllowShowAll = (bool)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerShowAllTag);
                pagerItemsPerPageSet = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerValuesTag);
                pagerDefaultItemsPerPage = (string)boxXml.Element(PHPConstants.z_viewPagerTag).Element(PHPConstants.z_pagerDefaultTag);


            }
            readViews(boxXml);
        }

        // general properties
        public string BoxType { get { return _boxType; } set { _boxType = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string localName { get { return _localName; } set { _localName = value; } }
        public string uniqueName { get { return _uniqueName; } set { _uniqueName = value; } }
        public string tableName { get { return _tableName; } set { _tableName = value; } }
        public string GUID { get { return _GUID; } set { _GUID = value; } }
        public string sourceGUID { get { return _sourceGUID; } set { _sourceGUID = value; } }
        public qsProject theProject { get { return _theProject; } set { _theProject = value; } }
        public pageDivBox theDivBox { get { return _theDivBox; } set { _theDivBox = value; } }
        public bool tableHasKey { get { return _tableHasKey; } set { _tableHasKey = value; } }
        public qsItem keyItem { get { return _keyItem; } set { _keyItem = value; } }
        public string keyItemGUID { get { return _keyItemGUID; } set { _keyItemGUID = value; } }
        public bool allowedToDrop { get { return _allowedToDrop; } set { _allowedToDrop = value; } }
        public bool boxHasBeenProcessed { get { return _boxHasBeenProcessed; } set { _boxHasBeenProcessed = value; } }

        // session / security
        public string securityBoxGUID { get { return _securityBoxGUID; } set { _securityBoxGUID = value; } }
        public int securityLevel { get { return _securityLevel; } set { _securityLevel = value; } }

        // query details / moreDetails
        public string queryDetailsBoxName { get { return _queryDetailsBoxName; } set { _queryDetailsBoxName = value; } }

        // other info
        public string tableWrapperDivID { get { return _tableWrapperDivID; } set { _tableWrapperDivID = value; } }
        public string boxImageDirName { get { return _boxImageDirName; } set { _boxImageDirName = value; } }
        public string existingTableLayout { get { return _existingTableLayout; } set { _existingTableLayout = value; } }
        public string newTableLayout { get { return _newTableLayout; } set { _newTableLayout = value; } }
        public string existingCardLayout { get { return _existingCardLayout; } set { _existingCardLayout = value; } }
        public string newCardLayout { get { return _newCardLayout; } set { _newCardLayout = value; } }

        // navigation and pager
        public string menuOrientation { get { return _menuOrientation; } set { _menuOrientation = value; } }
        public string pagerPlacement { get { return _pagerPlacement; } set { _pagerPlacement = value; } }
        public string pagerAlignment { get { return _pagerAlignment; } set { _pagerAlignment = value; } }
        public string pagerStyleName { get { return _pagerStyleName; } set { _pagerStyleName = value; } }
        public string newPagerStyleName { get { return _newPagerStyleName; } set { _newPagerStyleName = value; } }
        public bool pagerAllowShowAll { get { return _pagerAllowShowAll; } set { _pagerAllowShowAll = value; } }
        public string pagerMidRange { get { return _pagerMidRange; } set { _pagerMidRange = value; } }
        public bool pagerDisplayJumpMenu { get { return _pagerDisplayJumpMenu; } set { _pagerDisplayJumpMenu = value; } }
        public bool pagerDisplayItemsPerPage { get { return _pagerDisplayItemsPerPage; } set { _pagerDisplayItemsPerPage = value; } }
        public string pagerItemsPerPageSet { get { return _pagerItemsPerPageSet; } set { _pagerItemsPerPageSet = value; } }
        public string pagerDefaultItemsPerPage { get { return _pagerDefaultItemsPerPage; } set { _pagerDefaultItemsPerPage = value; } }
        public string pagerNextTxt { get { return _pagerNextTxt; } set { _pagerNextTxt = value; } }
        public string pagerPreTxt { get { return _pagerPreTxt; } set { _pagerPreTxt = value; } }
        public string pagerPageTxt { get { return _pagerPageTxt; } set { _pagerPageTxt = value; } }
        public string pagerJumpTxt { get { return _pagerJumpTxt; } set { _pagerJumpTxt = value; } }

        // login and reget password
        public string signinTable { get { return _signinTable; } set { _signinTable = value; } }
        public string signinUserCol { get { return _signinUserCol; } set { _signinUserCol = value; } }
        public string signinPasswordCol { get { return _signinPasswordCol; } set { _signinPasswordCol = value; } }
        public string signinSecureCol { get { return _signinSecureCol; } set { _signinSecureCol = value; } }
        public string signinEmailCol { get { return _signinEmailCol; } set { _signinEmailCol = value; } }
        public bool signinEncodedMD5 { get { return _signinEncodedMD5; } set { _signinEncodedMD5 = value; } }
        public string signinPage { get { return _signinPage; } set { _signinPage = value; } }
        public string signoutPage { get { return _signoutPage; } set { _signoutPage = value; } }
        public bool usingResetPassword { get { return _usingResetPassword; } set { _usingResetPassword = value; } }
        public string enterEmailTxt { get { return _enterEmailTxt; } set { _enterEmailTxt = value; } }
        public string emailNotFoundTxt { get { return _emailNotFoundTxt; } set { _emailNotFoundTxt = value; } }
        public string passwordEmailReplyTxt { get { return _passwordEmailReplyTxt; } set { _passwordEmailReplyTxt = value; } }
        public bool resetPasswordUseHTML { get { return _resetPasswordUseHTML; } set { _resetPasswordUseHTML = value; } }
        public string resetPasswordLength { get { return _resetPasswordLength; } set { _resetPasswordLength = value; } }
        public string emailSubjectTxt { get { return _emailSubjectTxt; } set { _emailSubjectTxt = value; } }
        public string emailSuccessTxt { get { return _emailSuccessTxt; } set { _emailSuccessTxt = value; } }
        public string emailFailedTxt { get { return _emailFailedTxt; } set { _emailFailedTxt = value; } }

        // captions
        public string tableCaption { get { return _tableCaption; } set { _tableCaption = value; } }
        public string tableEditCaption { get { return _tableEditCaption; } set { _tableEditCaption = value; } }

        // display
        public System.Windows.Controls.TreeViewItem boxNode { get { return _boxNode; } set { _boxNode = value; } }
        public string childHeight { get { return _childHeight; } set { _childHeight = value; } }
        public bool addBoxHorz { get { return _addBoxHorz; } set { _addBoxHorz = value; } }
        public bool allowAddAsNew { get { return _allowAddAsNew; } set { _allowAddAsNew = value; } }
        public string overlayWidth { get { return _overlayWidth; } set { _overlayWidth = value; } }
        public string overlayMinHeight { get { return _overlayMinHeight; } set { _overlayMinHeight = value; } }

        public XElement genXML()
        {
            XElement htmlBox = new XElement(PHPConstants.z_itemsBoxRootTag);

            htmlBox.Add(new XAttribute(PHPConstants.z_typeAttribute, BoxType));
            // general properties
            htmlBox.Add(new XElement(PHPConstants.z_itemGUIDTag, GUID));
            htmlBox.Add(new XElement(PHPConstants.z_itemSourceTag, sourceGUID));
            htmlBox.Add(new XElement(PHPConstants.z_itemKeyGUIDTag, keyItemGUID));
            htmlBox.Add(new XElement(PHPConstants.z_itemNameTag, Name));
            htmlBox.Add(new XElement(PHPConstants.z_itemLocalNameTag, localName));
            htmlBox.Add(new XElement(PHPConstants.z_itemExistingTableLayoutTag, existingTableLayout));
            htmlBox.Add(new XElement(PHPConstants.z_itemNewTableLayoutTag, newTableLayout));
            htmlBox.Add(new XElement(PHPConstants.z_itemExistingCardLayoutTag, existingCardLayout));
            htmlBox.Add(new XElement(PHPConstants.z_itemNewCardLayoutTag, newCardLayout));

            htmlBox.Add(new XElement(PHPConstants.z_tabCaptionTag, new XCData(tableCaption)));
            htmlBox.Add(new XElement(PHPConstants.z_queryDetailTag, queryDetailsBoxName));

            // session stuff store defaults
            htmlBox.Add(new XElement(PHPConstants.z_sessionGUIDTag, securityBoxGUID));
            htmlBox.Add(new XElement(PHPConstants.z_sessionLevelTag, securityLevel));

            // type specific stuff here
            htmlBox.Add(new XElement(PHPConstants.z_itemAddBoxHorzTag, addBoxHorz));
            htmlBox.Add(new XElement(PHPConstants.z_allowAddAsNewTag, allowAddAsNew));
            htmlBox.Add(new XElement(PHPConstants.z_itemChildHeightTag, childHeight));
            htmlBox.Add(new XElement(PHPConstants.z_itemOverlayWidthTag, overlayWidth));
            htmlBox.Add(new XElement(PHPConstants.z_itemOverlayMinHeightTag, overlayMinHeight));

            // nav items specific stuff
            switch (BoxType)
            {
                case PHPConstants.z_itemsBoxType:
                case PHPConstants.z_formViewBoxType:
                case PHPConstants.z_dataViewBoxType:

                    htmlBox.Add(pagerViewGen());    // the Pager Part
                    htmlBox.Add(formViewGen());    // the fields for display when in view mode

                    break;
                case PHPConstants.z_navViewBoxType:
                    htmlBox.Add(navViewGen());
                    htmlBox.Add(new XElement(PHPConstants.z_menuOrientationTag, menuOrientation));
                    break;
                case PHPConstants.z_loginViewBoxType:
                    htmlBox.Add(loginViewGen());
                    break;
                case PHPConstants.z_editViewBoxType:
                case PHPConstants.z_signUpViewBoxType:
                    htmlBox.Add(signUpViewGen());
                    break;
                case PHPConstants.z_queryViewBoxType:
                    htmlBox.Add(new XElement(PHPConstants.z_tabEditCaptionTag, new XCData(tableEditCaption)));
                    htmlBox.Add(queryViewGen());

                    break;
                default:
                    break;
            }

            // for each item we use generated header and WriteXML 
            XElement htmlItems = new XElement(PHPConstants.z_itemsTag);

            var orderedItems = items.OrderBy(item => item.Index);
            foreach (qsItem item in orderedItems)
            {

                htmlItems.Add(new XComment("Start of Component " + item.Name + " Setup"));
                switch (BoxType)
                {
                    case PHPConstants.z_itemsBoxType:
                    case PHPConstants.z_formViewBoxType:
                    case PHPConstants.z_queryViewBoxType:
                    case PHPConstants.z_deleteViewBoxType:
                    case PHPConstants.z_detailViewBoxType:
                        htmlItems.Add(item.getItemXMLForCSV());
                        break;
                    default:
                        htmlItems.Add(item.getItemXML());
                        break;


                }
            }
            htmlBox.Add(htmlItems);
            // done 
            return htmlBox;
        }

        private XElement pagerViewGen()
        {
            XElement htmlPagerProps = new XElement(PHPConstants.z_viewPagerTag, new object[]{
                    new XElement(PHPConstants.z_pagerPlacementTag, pagerPlacement),
                    new XElement(PHPConstants.z_pagerAlignmentTag, pagerAlignment),
                    new XElement(PHPConstants.z_pagerStyleTag, newPagerStyleName),
                    new XElement(PHPConstants.z_pagerMidRangeTag, pagerMidRange),
                    new XElement(PHPConstants.z_pagerItemsPerPageTag, pagerDisplayItemsPerPage),
                    new XElement(PHPConstants.z_pagerJumpMenuTag, pagerDisplayJumpMenu),
                    new XElement(PHPConstants.z_pagerShowAllTag, pagerAllowShowAll),
                    new XElement(PHPConstants.z_pagerValuesTag, pagerItemsPerPageSet),
                    new XElement(PHPConstants.z_pagerDefaultTag, pagerDefaultItemsPerPage),
                    new XElement(PHPConstants.z_pagerNextTxtTag, pagerNextTxt),
                    new XElement(PHPConstants.z_pagerPreTxtTag, pagerPreTxt),
                    new XElement(PHPConstants.z_pagerPageTxtTag, pagerPageTxt),
                    new XElement(PHPConstants.z_pagerJumpTxtTag, pagerJumpTxt)
                        });
            return htmlPagerProps;
        }

        private XElement navViewGen()
        {
            XElement htmlNavProps = new XElement(PHPConstants.z_itemsNavTag);
            XElement htmlNavItem;


            foreach (navItem tmpNavItem in navItems.Where(p => p.parent == PHPConstants.z_root).OrderBy(p => p.index))
            {
                htmlNavItem = new XElement(PHPConstants.z_navTag, new object[]{
                    new XElement(PHPConstants.z_navItemPageTag, tmpNavItem.page),
                    new XElement(PHPConstants.z_navItemCaptionTag, tmpNavItem.title),
                    new XElement(PHPConstants.z_navItemHTMLTitleTag, tmpNavItem.HTMLtitle),
                    new XElement(PHPConstants.z_navItemIndexTag, tmpNavItem.index),
                    new XElement(PHPConstants.z_navItemUrlTag, tmpNavItem.URL),
                    new XElement(PHPConstants.z_navItemTargetTag, tmpNavItem.target)
                    });
                // next level down
                foreach (navItem tmpNavItem1 in navItems.Where(p => p.parent == tmpNavItem.GUID).OrderBy(p => p.index))
                {
                    htmlNavItem.Add(new XElement(PHPConstants.z_navItemChildTag, new object[]{
                    new XElement(PHPConstants.z_navItemPageTag, tmpNavItem1.page),
                    new XElement(PHPConstants.z_navItemCaptionTag, tmpNavItem1.title),
                    new XElement(PHPConstants.z_navItemHTMLTitleTag, tmpNavItem1.HTMLtitle),
                    new XElement(PHPConstants.z_navItemIndexTag, tmpNavItem1.index),
                    new XElement(PHPConstants.z_navItemUrlTag, tmpNavItem1.URL),
                    new XElement(PHPConstants.z_navItemTargetTag, tmpNavItem1.target)
                    }));
                }

                htmlNavProps.Add(htmlNavItem);
            }
            htmlNavProps.Add(navViewProps.Where(p => p.newValue != p.defaultValue).Select(p => new XElement(PHPConstants.z_optTag, new object[]{
                        new XElement(PHPConstants.z_optTagTag,p.tag),
                        new XElement(PHPConstants.z_optParamTag,p.newValue)
                        })));
            return htmlNavProps;
        }

        private XElement loginViewGen()
        {
            // things to note - any data to be transferred MUST have defaults.
            XElement htmlLoginViewOptTag = new XElement(PHPConstants.z_itemLoginTag, new object[]{
                        new XElement(PHPConstants.z_loginUserFileTag, signinTable),               // stored as defaults
                        new XElement(PHPConstants.z_loginUserNameTag, signinUserCol),             // stored as defaults
                        new XElement(PHPConstants.z_loginPasswordTag, signinPasswordCol),         // stored as defaults
                        new XElement(PHPConstants.z_loginSecureTag, signinSecureCol),             // stored as defaults
                        new XElement(PHPConstants.z_loginEmailAddressTag, signinEmailCol),
                        new XElement(PHPConstants.z_loginEncodedMD5Tag, signinEncodedMD5),        // stored as defaults
                        new XElement(PHPConstants.z_loginOntoPage, signinPage),                   // stored as defaults
                        new XElement(PHPConstants.z_loginOutPage, signoutPage) ,                  // stored as defaults
                        new XElement(PHPConstants.z_loginUsePasswordReset, usingResetPassword),   //  stored as defaults
                        new XElement(PHPConstants.z_loginNoEmailTxt, new XCData(enterEmailTxt)),              //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailNotFoundTxt, new XCData(emailNotFoundTxt)),     //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailReplyTxt, new XCData(passwordEmailReplyTxt)),   //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailReplySuccessTxt, new XCData(emailSuccessTxt)),  //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailReplyTxt, new XCData(passwordEmailReplyTxt)),  //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailReplyFailedTxt, new XCData(emailFailedTxt)),    //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailSubjectTxt, emailSubjectTxt),                 //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailLengthPasswordTxt, resetPasswordLength),      //   stored as defaults
                        new XElement(PHPConstants.z_loginEmailHTMLTxt, resetPasswordUseHTML)        //   stored as defaults
                        });

            // now get and items for the login box
            htmlLoginViewOptTag.Add(loginProps.Where(p => p.newValue != p.defaultValue).Select(p => new XElement(PHPConstants.z_optTag, new object[]{
                        new XElement(PHPConstants.z_optTagTag,p.tag),
                        new XElement(PHPConstants.z_optParamTag,p.newValue)
                        })));

            return htmlLoginViewOptTag;
        }

        private XElement queryViewGen()
        {
            XElement htmlQueryViewOptTag = new XElement(PHPConstants.z_queryViewOptTag);
            htmlQueryViewOptTag.Add(queryViewProps.Where(p => p.newValue != p.defaultValue).Select(p => new XElement(PHPConstants.z_optTag, new object[]{
                        new XElement(PHPConstants.z_optTagTag,p.tag),
                        new XElement(PHPConstants.z_optParamTag,p.newValue)
                        })));
            return htmlQueryViewOptTag;
        }

        private XElement signUpViewGen()
        {
            XElement htmlSignUpViewOptTag = new XElement(PHPConstants.z_signUpOptTag);
            htmlSignUpViewOptTag.Add(formViewProps.Where(p => p.newValue != p.defaultValue).Select(p => new XElement(PHPConstants.z_optTag, new object[]{
                        new XElement(PHPConstants.z_optTagTag,p.tag),
                        new XElement(PHPConstants.z_optParamTag,p.newValue)
                        })));
            return htmlSignUpViewOptTag;
        }

        private XElement formViewGen()
        {
            XElement htmlFormViewOptTag = new XElement(PHPConstants.z_itemOptTag);
            htmlFormViewOptTag.Add(formViewProps.Where(p => p.newValue != p.defaultValue).Select(p => new XElement(PHPConstants.z_optTag, new object[]{
                        new XElement(PHPConstants.z_optTagTag,p.tag),
                        new XElement(PHPConstants.z_optParamTag,p.newValue)
                        })));
            return htmlFormViewOptTag;
        }

        // what genXML writes beyond the general properties and the pager: read back so that a saved box loads with nothing lost
        private void readViews(XElement boxXml)
        {
            queryDetailsBoxName = (string)boxXml.Element(PHPConstants.z_queryDetailTag);
            if (boxXml.Element(PHPConstants.z_itemChildHeightTag) != null)
            {
                childHeight = (string)boxXml.Element(PHPConstants.z_itemChildHeightTag);
            }
            tableCaption = tableCaption ?? "";
            tableEditCaption = (string)boxXml.Element(PHPConstants.z_tabEditCaptionTag) ?? "";
            XElement pager = boxXml.Element(PHPConstants.z_viewPagerTag);
            if (pager != null)
            {
                pagerNextTxt = (string)pager.Element(PHPConstants.z_pagerNextTxtTag);
                pagerPreTxt = (string)pager.Element(PHPConstants.z_pagerPreTxtTag);
                pagerPageTxt = (string)pager.Element(PHPConstants.z_pagerPageTxtTag);
                pagerJumpTxt = (string)pager.Element(PHPConstants.z_pagerJumpTxtTag);
            }
            readOptions(boxXml.Element(PHPConstants.z_itemOptTag), formViewProps, formViewValues);
            readOptions(boxXml.Element(PHPConstants.z_signUpOptTag), formViewProps, formViewValues);
            readOptions(boxXml.Element(PHPConstants.z_queryViewOptTag), queryViewProps, queryViewValues);

            XElement nav = boxXml.Element(PHPConstants.z_itemsNavTag);
            if (nav != null)
            {
                foreach (XElement navElement in nav.Elements(PHPConstants.z_navTag))
                {
                    navItem item = readNavItem(navElement, PHPConstants.z_root);
                    foreach (XElement childElement in navElement.Elements(PHPConstants.z_navItemChildTag))
                    {
                        readNavItem(childElement, item.GUID);
                    }
                }
                readOptions(nav, navViewProps, navViewValues);
            }
            menuOrientation = (string)boxXml.Element(PHPConstants.z_menuOrientationTag);

            XElement login = boxXml.Element(PHPConstants.z_itemLoginTag);
            if (login != null)
            {
                signinTable = (string)login.Element(PHPConstants.z_loginUserFileTag);
                signinUserCol = (string)login.Element(PHPConstants.z_loginUserNameTag);
                signinPasswordCol = (string)login.Element(PHPConstants.z_loginPasswordTag);
                signinSecureCol = (string)login.Element(PHPConstants.z_loginSecureTag);
                signinEmailCol = (string)login.Element(PHPConstants.z_loginEmailAddressTag);
                signinEncodedMD5 = (bool)login.Element(PHPConstants.z_loginEncodedMD5Tag);
                signinPage = (string)login.Element(PHPConstants.z_loginOntoPage);
                signoutPage = (string)login.Element(PHPConstants.z_loginOutPage);
                usingResetPassword = (bool)login.Element(PHPConstants.z_loginUsePasswordReset);
                emailSubjectTxt = (string)login.Element(PHPConstants.z_loginEmailSubjectTxt);
                resetPasswordLength = (string)login.Element(PHPConstants.z_loginEmailLengthPasswordTxt);
                resetPasswordUseHTML = (bool)login.Element(PHPConstants.z_loginEmailHTMLTxt);
                readOptions(login, loginProps, loginValues);
            }
            enterEmailTxt = login == null ? "" : (string)login.Element(PHPConstants.z_loginNoEmailTxt);
            emailNotFoundTxt = login == null ? "" : (string)login.Element(PHPConstants.z_loginEmailNotFoundTxt);
            passwordEmailReplyTxt = login == null ? "" : (string)login.Element(PHPConstants.z_loginEmailReplyTxt);
            emailSuccessTxt = login == null ? "" : (string)login.Element(PHPConstants.z_loginEmailReplySuccessTxt);
            emailFailedTxt = login == null ? "" : (string)login.Element(PHPConstants.z_loginEmailReplyFailedTxt);
        }

        // the changed layout settings (opt elements): their values, and a property for each so that the next save writes them again
        private void readOptions(XElement parent, List<XML_ItemProperty> props, Dictionary<string, string> values)
        {
            if (parent == null)
            {
                return;
            }
            foreach (XElement opt in parent.Elements(PHPConstants.z_optTag))
            {
                string tag = (string)opt.Element(PHPConstants.z_optTagTag);
                values[tag] = (string)opt.Element(PHPConstants.z_optParamTag);
                props.Add(new XML_ItemProperty(new XElement("property", new XElement("tag", tag)), values));
            }
        }

        private navItem readNavItem(XElement navElement, string parent)
        {
            navItem item = new navItem();
            item.GUID = System.Guid.NewGuid().ToString();
            item.parent = parent;
            item.page = (string)navElement.Element(PHPConstants.z_navItemPageTag);
            item.title = (string)navElement.Element(PHPConstants.z_navItemCaptionTag);
            item.HTMLtitle = (string)navElement.Element(PHPConstants.z_navItemHTMLTitleTag);
            item.index = (int)navElement.Element(PHPConstants.z_navItemIndexTag);
            item.URL = (string)navElement.Element(PHPConstants.z_navItemUrlTag);
            item.target = (string)navElement.Element(PHPConstants.z_navItemTargetTag);
            navItems.Add(item);
            return item;
        }

        // image folders of the project as the box's images ("images_sub" is the folder images/sub, as imageManagerUC lists them)
        public List<imageItem> imagesList
        {
            get { return theProject.imageFolders.Select(f => new imageItem { Name = f, imagePath = f.Replace("_", "/") }).ToList(); }
        }

        // items of a box element (element name and item loading as DeleteBox does); with columns every column item must match a column of the table
        protected void loadItems(XElement boxXml, List<DBClassLibrary.dataBaseColumn> columns)
        {
            foreach (XElement itemElement in boxXml.Descendants(PHPConstants.z_itemsTag).Descendants(StringTable.Get(578)))
            {
                qsItem item = new qsItem(itemElement, this);
                if (columns != null && item.dbColType && !item.isUserItem)    // a user item (newUserItem) names no column
                {
                    item.dbColumn = columns.Find(column => column.Name == item.Name);
                    if (item.dbColumn == null)
                    {
                        theProject.reloadReset = true;
                        continue;
                    }
                }
                items.Add(item);
            }
        }

        public void addItem(XElement itemXml)
        {
            items.Add(new qsItem(itemXml, this));
        }

        public void searchkeyItem() { //- will find keyDB item if available or set no key
            tableHasKey = true;
            keyItem = items.FirstOrDefault(p => p.GUID == keyItemGUID);
            if ((keyItem == null) || (!keyItem.dbColType) || (!keyItem.dbColumn.isKey))
            {
                keyItem = items.FirstOrDefault(p => p.dbColType == true && !p.isUserItem && p.dbColumn.isKey == true);
                if (keyItem == null)
                {
                    keyItem = items.FirstOrDefault(p => p.dbColType == true && !p.isUserItem && p.dbColumn.isUnique == true);
                    if (keyItem == null)
                    {
                        keyItem = items.First(p => !p.isUserItem);
                        tableHasKey = false;
                    }
                }
            }
            keyItemGUID = keyItem.GUID;
        }
    }
}
