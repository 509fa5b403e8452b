/*
 * Keeps the display settings for one qsBox and the per-field settings of its items, and converts
 * both to and from XML. A pageDivBox is built in one of two ways. It can come straight from a box,
 * with default settings and one pageDivBoxItem per box item in Index order. It can also come from
 * a saved element, which keeps only the items whose GUID still exists in the box. saveDivBox
 * writes the box settings and then each item's saveDivBoxItem output, using the same StringTable
 * keys the XML constructors read, so saving and loading form a round trip. Each item holds a back
 * reference to its pageDivBox, whose box supplies the key item used for default links.
 */
namespace mainAppWindow
{
    using DBClassLibrary;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Xml.Linq;
    using A;

    public class pageDivBox
    {
        #region Public Fields

        /// <summary>
        /// Both building constructors fill this in item index order; saveDivBox re-sorts it by
        /// index and replaces it with the sorted copy.
        /// </summary>
        public List<pageDivBoxItem> pageDivBoxItemList;

        #endregion

        #region Private Fields

        /// <summary>
        /// Its BoxType decides isDataType, its items are the source of the item list, and its
        /// theProject is flagged when saved items are gone.
        /// </summary>
        private qsBox _box;

        private int _index;

        private string _additionalWhereClause;

        private string _captionOverride;

        private bool _displayAsTable;

        private string _cardsPerRow;

        private bool _displayFilters;

        private bool _displaySorting;

        private bool _isDataType;

        private bool _isSigninType;

        private bool _useSignOut;

        /// <summary>
        /// No constructor sets this, so it stays null until a caller assigns a tree node.
        /// </summary>
        private TreeViewItem _thisNode;

        private bool _useInpageDetails;

        private bool _useMultiSelect;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Only the item list is created; box stays null, strings stay null, flags stay false and
        /// index stays 0.
        /// </summary>
        public pageDivBox()
        {
            pageDivBoxItemList = new List<pageDivBoxItem>();
        }

        /// <summary>
        /// isDataType ends true only when BoxType equals one of the two table strings 2503 or 2649;
        /// any other type fails both nested checks and sets it false.
        /// </summary>
        public pageDivBox(qsBox theBox, bool asTable)
        {
            box = theBox;
            isDataType = true;
            if (box.BoxType != StringTable.Get(2503))
            {
                if (box.BoxType != StringTable.Get(2649))
                {
                    isDataType = false;
                }
            }

            // Unlike the XML constructor, which reads this flag, here it is derived from BoxType,
            // matching only table string 2692.
            isSigninType = true;
            if (box.BoxType != StringTable.Get(2692))
            {
                isSigninType = false;
            }

            useSignOut = false;
            displayAsTable = asTable;
            cardsPerRow = StringTable.Get(27608);
            displayFilters = true;
            displaySorting = true;
            useInpageDetails = false;
            useMultiSelect = false;
            // Index is never set here, so a fresh box keeps index 0.
            captionOverride = "";
            additionalWhereClause = "";

            pageDivBoxItemList = new List<pageDivBoxItem>();

            // OrderBy is stable, so box items with equal Index keep their list order; each one
            // gets default link settings from the qsItem constructor.
            foreach (qsItem item in theBox.items.OrderBy(field => field.Index))
            {
                pageDivBoxItemList.Add(new pageDivBoxItem(item, this));
            }
        }

        public pageDivBox(qsBox theBox, XElement divBoxXML)
        {
            box = theBox;
            isDataType = true;
            if (box.BoxType != StringTable.Get(2503))
            {
                if (box.BoxType != StringTable.Get(2649))
                {
                    isDataType = false;
                }
            }

            // The explicit bool, int and string casts on XElement behave differently when the
            // element is missing: bool and int throw, while string gives null. This makes
            // displayAsTable, isSigninType, useSignOut, useMultiSelect and index required in the
            // saved XML.
            displayAsTable = (bool)divBoxXML.Element(StringTable.Get(68240));
            // A missing cardsPerRow element falls back to the same table default the other
            // constructor uses.
            cardsPerRow = divBoxXML.Element(StringTable.Get(27585)) == null ? StringTable.Get(27608) : (string)divBoxXML.Element(StringTable.Get(27585));
            // A missing filters or sorting element counts as true; a present one is parsed as a
            // bool.
            displayFilters = divBoxXML.Element(StringTable.Get(68269)) == null || (bool)divBoxXML.Element(StringTable.Get(68269));
            displaySorting = divBoxXML.Element(StringTable.Get(68298)) == null || (bool)divBoxXML.Element(StringTable.Get(68298));
            isSigninType = (bool)divBoxXML.Element(StringTable.Get(68194));
            useSignOut = (bool)divBoxXML.Element(StringTable.Get(68219));
            useMultiSelect = (bool)divBoxXML.Element(StringTable.Get(68360));
            // The && skips the cast when the element is missing, so useInpageDetails defaults to
            // false.
            useInpageDetails = divBoxXML.Element(StringTable.Get(68327)) != null && (bool)divBoxXML.Element(StringTable.Get(68327));
            // Missing caption or where-clause elements give null here, whereas the box-based
            // constructor sets "".
            captionOverride = (string)divBoxXML.Element(StringTable.Get(68389));
            additionalWhereClause = (string)divBoxXML.Element(StringTable.Get(68420));
            index = (int)divBoxXML.Element(StringTable.Get(652));
            pageDivBoxItemList = new List<pageDivBoxItem>();
            // Descendants searches the whole subtree, not only direct children; ordering casts
            // each item's index element to int, which throws if any item lacks it.
            foreach (XElement itemXML in divBoxXML.Descendants(StringTable.Get(68463)).OrderBy(element => (int)element.Element(StringTable.Get(652))))
            {
                string itemGUID = (string)itemXML.Element(StringTable.Get(605));
                // Matches the saved item to a current box item by GUID string equality; Find
                // returns the first match or null.
                qsItem boxItem = theBox.items.Find(
                    delegate (qsItem field) { return field.GUID == itemGUID; });
                if (boxItem != null)
                {
                    // The item is rebuilt from its saved XML, not from the matched qsItem, so the
                    // saved Name and isUsed values are kept.
                    pageDivBoxItemList.Add(new pageDivBoxItem(itemXML, this));
                }
                else
                {
                    // A saved item whose GUID no longer exists in the box is dropped and the
                    // project's reloadReset flag is set; the loop goes on with the remaining
                    // items.
                    box.theProject.reloadReset = true;
                }
            }
        }

        #endregion Public Constructors

        #region Public Properties

        public qsBox box
        {
            get { return _box; }
            set
            {
                _box = value;
            }
        }

        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        public string additionalWhereClause
        {
            get { return _additionalWhereClause; }
            set { _additionalWhereClause = value; }
        }

        public string captionOverride
        {
            get { return _captionOverride; }
            set { _captionOverride = value; }
        }

        public bool displayAsTable
        {
            get { return _displayAsTable; }
            set { _displayAsTable = value; }
        }

        public string cardsPerRow
        {
            get { return _cardsPerRow; }
            set { _cardsPerRow = value; }
        }

        public bool displayFilters
        {
            get { return _displayFilters; }
            set { _displayFilters = value; }
        }

        public bool displaySorting
        {
            get { return _displaySorting; }
            set { _displaySorting = value; }
        }

        public bool isDataType
        {
            get { return _isDataType; }
            set { _isDataType = value; }
        }

        public bool isSigninType
        {
            get { return _isSigninType; }
            set { _isSigninType = value; }
        }

        public bool useSignOut
        {
            get { return _useSignOut; }
            set { _useSignOut = value; }
        }

        public TreeViewItem thisNode
        {
            get { return _thisNode; }
            set { _thisNode = value; }
        }

        public bool useInpageDetails
        {
            get { return _useInpageDetails; }
            set { _useInpageDetails = value; }
        }

        public bool useMultiSelect
        {
            get { return _useMultiSelect; }
            set { _useMultiSelect = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Writes the box GUID as an attribute and each setting as a child element under the keys
        /// the XML constructor reads. Bools are written as lowercase true or false, which the bool
        /// casts read back.
        /// </summary>
        public XElement saveDivBox()
        {
            XElement XEl = new XElement(
                StringTable.Get(19917),
                new XAttribute(StringTable.Get(15437), box.GUID),
                new XElement(StringTable.Get(68194), isSigninType),
                new XElement(StringTable.Get(68219), useSignOut),
                new XElement(StringTable.Get(68240), displayAsTable),
                new XElement(StringTable.Get(27585), cardsPerRow),
                new XElement(StringTable.Get(68269), displayFilters),
                new XElement(StringTable.Get(68298), displaySorting),
                new XElement(StringTable.Get(68327), useInpageDetails),
                new XElement(StringTable.Get(68360), useMultiSelect),
                new XElement(StringTable.Get(68389), captionOverride),
                new XElement(StringTable.Get(68420), additionalWhereClause),
                new XElement(StringTable.Get(652), index));

            // This reassigns the live list, so saving also reorders the in-memory items: items
            // with index 2, 0, 1 are written and then kept as 0, 1, 2.
            pageDivBoxItemList = pageDivBoxItemList.OrderBy(divBoxItem => divBoxItem.index).ToList();

            foreach (pageDivBoxItem item in pageDivBoxItemList)
            {
                // The XElement copy constructor wraps a new copy of each item element before
                // adding it.
                XEl.Add(new XElement(item.saveDivBoxItem()));
            }

            return XEl;
        }
        #endregion Public Methods
    }

    /// <summary>
    /// Per-field settings of one item within a pageDivBox, covering link behaviour and the map and
    /// master GUID references, with their XML form.
    /// </summary>
    public class pageDivBoxItem
    {
        #region Private Fields

        /// <summary>
        /// Back reference set by both constructors; the qsItem constructor reads parent.box to find
        /// the key item.
        /// </summary>
        private pageDivBox _parent;

        private string _Name;

        private bool _isUsed;

        private int _index;

        private TreeViewItem _thisNode;

        private TreeViewItem _parentNode;

        private string _GUID;

        private bool _isLink;

        private int _linkType;

        private string _linkKey;

        private string _linkPage;

        private string _linkTarget;

        private string _mapDisplayTableGUID;

        private string _mapDisplayItemGUID;

        private string _mapToDisplayItemGUID;

        private string _masterTableGUID;

        private string _masterItemGUID;

        private string _masterDisplayItemGUID;

        private bool _masterOverlay;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// GUID, Name, linkKey, linkPage, linkTarget, masterTableGUID and masterItemGUID become
        /// null when their elements are absent, while isUsed, index, isLink and linkType are
        /// required and throw when missing.
        /// </summary>
        public pageDivBoxItem(XElement itemXML, pageDivBox divBox)
        {
            parent = divBox;
            Name = (string)itemXML.Element(StringTable.Get(24669));
            GUID = (string)itemXML.Element(StringTable.Get(605));
            isUsed = (bool)itemXML.Element(StringTable.Get(718));
            index = (int)itemXML.Element(StringTable.Get(652));
            isLink = (bool)itemXML.Element(StringTable.Get(848));
            linkType = (int)itemXML.Element(StringTable.Get(68472));
            linkKey = (string)itemXML.Element(StringTable.Get(68489));
            linkPage = (string)itemXML.Element(StringTable.Get(68504));
            linkTarget = (string)itemXML.Element(StringTable.Get(68521));
            // The three map GUIDs and masterDisplayItemGUID fall back to "" when absent, and
            // masterOverlay falls back to false.
            mapDisplayTableGUID = itemXML.Element(StringTable.Get(68542)) == null ? "" : (string)itemXML.Element(StringTable.Get(68542));
            mapDisplayItemGUID = itemXML.Element(StringTable.Get(68581)) == null ? "" : (string)itemXML.Element(StringTable.Get(68581));
            mapToDisplayItemGUID = itemXML.Element(StringTable.Get(68618)) == null ? "" : (string)itemXML.Element(StringTable.Get(68618));
            masterTableGUID = (string)itemXML.Element(StringTable.Get(68659));
            masterItemGUID = (string)itemXML.Element(StringTable.Get(68690));
            masterDisplayItemGUID = itemXML.Element(StringTable.Get(68719)) == null ? "" : (string)itemXML.Element(StringTable.Get(68719));
            masterOverlay = itemXML.Element(StringTable.Get(68762)) != null && (bool)itemXML.Element(StringTable.Get(68762));
        }

        /// <summary>
        /// A field starts as a link of type LINK_DETAIL_OVERLAY, switched to LINK_PAGE_NONE when
        /// dbColType is set; the map and master GUIDs are left null.
        /// </summary>
        public pageDivBoxItem(qsItem item, pageDivBox divBox)
        {
            parent = divBox;
            Name = item.Name;
            isUsed = item.isUsed;
            index = item.Index;
            GUID = item.GUID;
            isLink = true;
            linkType = Constants.LINK_DETAIL_OVERLAY;
            if (item.dbColType)
            {
                linkType = Constants.LINK_PAGE_NONE;
            }

            linkPage = "";
            // This needs divBox.box to be set already, which the pageDivBox constructor does
            // before creating items; a box without a key item gives "".
            linkKey = divBox.box.keyItem == null ? "" : divBox.box.keyItem.VarName;
            linkTarget = StringTable.Get(26317);
            masterOverlay = false;
        }

        #endregion Public Constructors

        #region Public Properties

        public pageDivBox parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
            }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool isUsed
        {
            get { return _isUsed; }
            set { _isUsed = value; }
        }

        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        public TreeViewItem thisNode
        {
            get { return _thisNode; }
            set
            {
                _thisNode = value;
            }
        }

        public TreeViewItem parentNode
        {
            get { return _parentNode; }
            set
            {
                _parentNode = value;
            }
        }

        public string GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        public bool isLink
        {
            get { return _isLink; }
            set { _isLink = value; }
        }

        public int linkType
        {
            get { return _linkType; }
            set { _linkType = value; }
        }

        public string linkKey
        {
            get { return _linkKey; }
            set { _linkKey = value; }
        }

        public string linkPage
        {
            get { return _linkPage; }
            set { _linkPage = value; }
        }

        public string linkTarget
        {
            get { return _linkTarget; }
            set { _linkTarget = value; }
        }

        public string mapDisplayTableGUID
        {
            get { return _mapDisplayTableGUID; }
            set { _mapDisplayTableGUID = value; }
        }

        public string mapDisplayItemGUID
        {
            get { return _mapDisplayItemGUID; }
            set { _mapDisplayItemGUID = value; }
        }

        public string mapToDisplayItemGUID
        {
            get { return _mapToDisplayItemGUID; }
            set { _mapToDisplayItemGUID = value; }
        }

        public string masterTableGUID
        {
            get { return _masterTableGUID; }
            set { _masterTableGUID = value; }
        }

        public string masterItemGUID
        {
            get { return _masterItemGUID; }
            set { _masterItemGUID = value; }
        }

        public string masterDisplayItemGUID
        {
            get { return _masterDisplayItemGUID; }
            set { _masterDisplayItemGUID = value; }
        }

        public bool masterOverlay
        {
            get { return _masterOverlay; }
            set { _masterOverlay = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Every value the XML constructor reads is written under the same key. A null string
        /// produces an empty element, which reads back as "" rather than null, so the map and
        /// master GUIDs of a fresh item become "" after one save and load.
        /// </summary>
        public XElement saveDivBoxItem()
        {
            XElement XEl = new XElement(
                StringTable.Get(68463),
                new XElement(StringTable.Get(605), GUID),
                new XElement(StringTable.Get(24669), Name),
                new XElement(StringTable.Get(718), isUsed),
                new XElement(StringTable.Get(652), index),
                new XElement(StringTable.Get(848), isLink),
                new XElement(StringTable.Get(68472), linkType),
                new XElement(StringTable.Get(68489), linkKey),
                new XElement(StringTable.Get(68504), linkPage),
                new XElement(StringTable.Get(68521), linkTarget),
                new XElement(StringTable.Get(68542), mapDisplayTableGUID),
                new XElement(StringTable.Get(68581), mapDisplayItemGUID),
                new XElement(StringTable.Get(68618), mapToDisplayItemGUID),
                new XElement(StringTable.Get(68659), masterTableGUID),
                new XElement(StringTable.Get(68690), masterItemGUID),
                new XElement(StringTable.Get(68719), masterDisplayItemGUID),
                new XElement(StringTable.Get(68762), masterOverlay));
            return XEl;
        }

        #endregion Public Methods
    }
}
