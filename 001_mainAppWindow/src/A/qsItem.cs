using System;
using System.Collections.Generic;
using System.Linq;
using helpers_extensions;
using mainAppWindow;
using System.Xml.Linq;
using System.Windows;
using DBClassLibrary;

namespace A
{
    public class qsItem
    {
        public ItemField itemControl;
        private string _GUID;
        private qsBox _parent;
        private string _itemType;
        private bool _dbColType;
        private bool _isUserItem;
        private bool _castAsDecimal;
        private dataBaseColumn _dbColumn;
        private string _name;
        private string _displayName;
        private string _varName;
        private int _index;
        private string _userExpression;
        private string _columnWidth;
        private string _columnWidthScale;
        private string _columnFontWeight;
        private string _columnFontStyle;
        private string _columnFontVariant;
        private string _columnBackGColour;
        private string _columnForeGColour;
        private string _columnTextAlign;
        private string _columnTextTransform;
        private string _columnTextDecoration;
        private string _columnAdditionalCSS;
        private string _imagePath;
        private string _imageAlt;
        private string _imageTitle;
        private string _imageTitleField;
        private string _forceImageWidth;
        private string _forceImageHeight;
        private string _securityBoxGUID;
        private int _securityLevel;
        private bool _sortByColumn;
        private bool _filterByColumn;
        private bool _filterByText;
        private bool _startsWithFilter;
        private bool _useConditionalFormatting;
        private string _conditionType;
        private string _conditionTest;
        private string _conditionClass;
        private string _cardLayoutMapping;
        private string _paypalCurrency;
        private string _paypalName;
        private string _paypalAmount;
        private string _paypalUnits;
        private string _googleName;
        private string _googleAmount;
        private string _googleImage;
        private bool _optionsBelowCartButton;
        private bool _isUsed;
        private pageDivBoxItem _pdbi;
        private string _detailJSDump;
        private bool _autoComplete;
        private bool _required;
        private string _inputSize;
        private string _maxInputLength;
        private string _validationType;
        private string _validationPattern;
        private string _validationErrorMsg;
        private string _defaultValue;
        private string _checkboxDefaultValue;
        private string _textBoxHeight;
        private string _textBoxWidth;
        private bool _useRTE;
        private string _textareaMaxInputLength;
        private bool _radioListType;
        private string _radioSelectedTable;
        private string _radioSelectedColumn;
        private string _radioDisplayColumn;
        private string _radioOrderbyColumn;
        private bool _radioIsUnique;
        private bool _radioDescending;
        private string _radioWhereClause;
        private string _radioList;
        private bool _listListType;
        private string _listSelectedTable;
        private string _listSelectedColumn;
        private string _listDisplayColumn;
        private string _listOrderbyColumn;
        private bool _listIsUnique;
        private bool _listDescending;
        private string _listWhereClause;
        private string _cascadeItemName;
        private string _listList;
        private bool _passwordValidate;
        private string _dateFormat;
        private bool _dateSelectors;
        private string _dateMin;
        private string _dateMax;
        private string _dateSelectedValue;
        private string _dateOffsetItem;
        private string _yearRangeStart;
        private string _yearRangeEnd;
        private string _uploadFolder;
        private string _fileTypes;
        private string _uploadImagePath;
        private string _uploadImageThumbsPath;
        private bool _fileUnique;
        private bool _upLoadImageType;
        private bool _resizeOnUpload;
        private bool _reformatOnUpload;
        private string _newFormat;
        private string _jpgQuality;
        private bool _createThumbs;
        private string _imageWidth;
        private string _imageHeight;
        private string _thumbWidth;
        private string _thumbHeight;
        private bool _addWatermark;
        private string _watermarkFile;
        private string _watermarkXpos;
        private string _watermarkYpos;
        private string _watermarkTrans;
        private bool _addCopyright;
        private string _copyrightText;
        private string _copyrightXpos;
        private string _copyrightYpos;
        private string _copyrightFontSize;
        private string _copyrightFontColor;
        private bool _frameImage;
        private string _frameWidth;
        private string _frameColor;
        private bool _frameBinder;
        
        public List<CartOption> cartOptions = new List<CartOption>();

        
        public qsItem()
        {
     
        }
        public qsItem(XElement theXML, qsBox parentBox)
        {
            this.userExpression = "";
            this.Parent = parentBox;
            loadItemFromXML(theXML);
            if ((parentBox.BoxType == StringTable.Get(2503)) || (parentBox.BoxType == StringTable.Get(2649)) || (parentBox.BoxType == StringTable.Get(2660)) || (parentBox.BoxType == StringTable.Get(2528)) || (parentBox.BoxType == StringTable.Get(2541)))
            {
                loadProductOptionItemFromXML(theXML);
            }
            else
            {

                if (theXML.Element(StringTable.Get(35341)) != null)
                {
                    
                    this.autoComplete = (theXML.Element(StringTable.Get(35936)) != null) && ((bool)theXML.Element(StringTable.Get(35936)));
                    
                    this.filterByText = ((bool)theXML.Element(StringTable.Get(34626)));
                    this.startsWithFilter = (bool)theXML.Element(StringTable.Get(34651));

                    this.columnWidth = (string)theXML.Element(StringTable.Get(34684));
                    this.columnWidthScale = (string)theXML.Element(StringTable.Get(35738));
                    this.columnFontWeight = (string)theXML.Element(StringTable.Get(34707));
                    this.columnFontStyle = (string)theXML.Element(StringTable.Get(34740));
                    this.columnFontVariant = (string)theXML.Element(StringTable.Get(34771));
                    this.columnBackGColour = (string)theXML.Element(StringTable.Get(34806));
                    this.columnForeGColour = (string)theXML.Element(StringTable.Get(34841));
                    this.columnTextAlign = (string)theXML.Element(StringTable.Get(34876));
                    this.columnTextTransform = (string)theXML.Element(StringTable.Get(34907));
                    this.columnTextDecoration = (string)theXML.Element(StringTable.Get(34946));
                    this.columnAdditionalCSS = (string)theXML.Element(StringTable.Get(34987));

                    this.imagePath = (string)theXML.Element(StringTable.Get(27035));
                    this.imageAlt = (string)theXML.Element(StringTable.Get(35026));
                    this.imageTitle = (string)theXML.Element(StringTable.Get(35043));
                    this.forceImageWidth = (string)theXML.Element(StringTable.Get(35095));
                    this.forceImageHeight = (string)theXML.Element(StringTable.Get(35126));
                    XElement jsEditors = theXML.Element(StringTable.Get(35159));
                    this.useConditionalFormatting = (bool)jsEditors.Element(StringTable.Get(35182));
                    this.conditionType = (string)jsEditors.Element(StringTable.Get(35231));
                    this.conditionTest = (string)jsEditors.Element(StringTable.Get(35258));
                    this.conditionClass = (string)jsEditors.Element(StringTable.Get(35285));

                    this.inputSize = (string)theXML.Element(StringTable.Get(35341));
                    this.required = theXML.Element("required") != null && (bool)theXML.Element("required");
                    this.maxInputLength = (string)theXML.Element(StringTable.Get(35961));
                    this.validationType = (string)theXML.Element(StringTable.Get(35990));
                    this.validationPattern = (string)theXML.Element(StringTable.Get(36019));
                    this.validationErrorMsg = (string)theXML.Element(StringTable.Get(36054));
                    this.defaultValue = (string)theXML.Element(StringTable.Get(36091));
                    this.checkboxDefaultValue = (theXML.Element(StringTable.Get(36116)) == null ? StringTable.Get(6198) : (string)theXML.Element(StringTable.Get(36116)));
                    this.textBoxHeight = (string)theXML.Element(StringTable.Get(36174));
                    this.textBoxWidth = (string)theXML.Element(StringTable.Get(36201));
                    this.textareaMaxInputLength = (string)theXML.Element(StringTable.Get(36226));
                    this.useRTE = (bool)theXML.Element(StringTable.Get(36271));
                    this.radioListType = (bool)theXML.Element(StringTable.Get(36309));
                    this.radioSelectedTable = (string)theXML.Element(StringTable.Get(36336));
                    this.radioSelectedColumn = (string)theXML.Element(StringTable.Get(36373));
                    this.radioDisplayColumn = (string)theXML.Element(StringTable.Get(36412));
                    this.radioOrderbyColumn = (string)theXML.Element(StringTable.Get(36449));
                    this.radioIsUnique = (bool)theXML.Element(StringTable.Get(36486));
                    this.radioDescending = (bool)theXML.Element(StringTable.Get(36513));
                    this.radioWhereClause = (string)theXML.Element(StringTable.Get(36544));
                    this.radioList = (string)theXML.Element(StringTable.Get(36577));
                    this.listListType = (bool)theXML.Element(StringTable.Get(35365));
                    this.listSelectedTable = (string)theXML.Element(StringTable.Get(35390));
                    this.listSelectedColumn = (string)theXML.Element(StringTable.Get(35425));
                    this.listDisplayColumn = (string)theXML.Element(StringTable.Get(35462));
                    this.listOrderbyColumn = (string)theXML.Element(StringTable.Get(35497));
                    this.listIsUnique = (bool)theXML.Element(StringTable.Get(35532));
                    this.listDescending = (bool)theXML.Element(StringTable.Get(35557));
                    this.listWhereClause = (string)theXML.Element(StringTable.Get(35586));
                    this.cascadeItemName = (string)theXML.Element(StringTable.Get(35617));
                    this.listList = (string)theXML.Element(StringTable.Get(35648));
                    this.passwordValidate = (bool)theXML.Element(StringTable.Get(36605));
                    this.dateFormat = (string)theXML.Element(StringTable.Get(36638));
                    this.dateSelectors = (bool)theXML.Element(StringTable.Get(36659));
                    this.dateMin = (string)theXML.Element(StringTable.Get(36686));
                    this.dateMax = (string)theXML.Element(StringTable.Get(36701));
                    this.dateSelectedValue = (string)theXML.Element(StringTable.Get(36716));
                    this.dateOffsetItem = (string)theXML.Element(StringTable.Get(36751));
                    this.yearRangeStart = (string)theXML.Element(StringTable.Get(36780));
                    this.yearRangeEnd = (string)theXML.Element(StringTable.Get(36809));
                    this.uploadFolder = (string)theXML.Element(StringTable.Get(36857));
                    this.uploadImageThumbsPath = (theXML.Element(StringTable.Get(36882)) == null ? StringTable.Get(43982) : (string)theXML.Element(StringTable.Get(36882)));
                    this.fileTypes = (string)theXML.Element(StringTable.Get(36925));
                    this.uploadImagePath = (string)theXML.Element(StringTable.Get(36944));
                    this.upLoadImageType = (bool)theXML.Element(StringTable.Get(36975));
                    this.fileUnique = (bool)theXML.Element(StringTable.Get(37006));
                    this.resizeOnUpload = (bool)theXML.Element(StringTable.Get(37027));
                    this.reformatOnUpload = (bool)theXML.Element(StringTable.Get(37056));
                    this.newFormat = (string)theXML.Element(StringTable.Get(37089));
                    this.jpgQuality = (string)theXML.Element(StringTable.Get(37108));
                    this.createThumbs = (bool)theXML.Element(StringTable.Get(37129));
                    this.imageWidth = (string)theXML.Element(StringTable.Get(37154));
                    this.imageHeight = (string)theXML.Element(StringTable.Get(37175));
                    this.thumbWidth = (string)theXML.Element(StringTable.Get(37198));
                    this.thumbHeight = (string)theXML.Element(StringTable.Get(37219));
                    this.addWatermark = (bool)theXML.Element(StringTable.Get(37242));
                    this.watermarkXpos = (string)theXML.Element(StringTable.Get(37267));
                    this.watermarkYpos = (string)theXML.Element(StringTable.Get(37294));
                    this.watermarkTrans = (string)theXML.Element(StringTable.Get(37321));
                    this.watermarkFile = (string)theXML.Element(StringTable.Get(37350));
                    this.addCopyright = (bool)theXML.Element(StringTable.Get(37377));
                    this.copyrightText = (string)theXML.Element(StringTable.Get(37402));
                    this.copyrightXpos = (string)theXML.Element(StringTable.Get(37429));
                    this.copyrightYpos = (string)theXML.Element(StringTable.Get(37456));
                    this.copyrightFontSize = (string)theXML.Element(StringTable.Get(37483));
                    this.copyrightFontColor = (string)theXML.Element(StringTable.Get(37518));
                    this.frameImage = (bool)theXML.Element(StringTable.Get(37555));
                    this.frameWidth = (string)theXML.Element(StringTable.Get(37576));
                    this.frameColor = (string)theXML.Element(StringTable.Get(37597));
                    this.frameBinder = (bool)theXML.Element(StringTable.Get(37618));

                }
                else
                {
                    //'default Col Jstools
                    this.filterByText = true;
                    this.startsWithFilter = false;
                    this.autoComplete = false;
                    //'displayColumnCSS
                    this.columnWidth = "";
                    this.columnWidthScale = StringTable.Get(12766);
                    this.columnFontWeight = "";
                    this.columnFontStyle = "";
                    this.columnFontVariant = "";
                    this.columnBackGColour = "";
                    this.columnForeGColour = "";
                    this.columnTextAlign = "";
                    this.columnTextTransform = "";
                    this.columnTextDecoration = "";
                    this.columnAdditionalCSS = "";
                    this.imagePath = StringTable.Get(11633);
                    this.imageTitle = "";
                    this.imageAlt = "";
                    this.forceImageWidth = "";
                    this.forceImageHeight = "";
                    this.useConditionalFormatting = false;
                    this.conditionType = StringTable.Get(12452);
                    this.conditionTest = "";
                    this.conditionClass = StringTable.Get(12674);
                    this.inputSize = (theXML.Element(StringTable.Get(35341)) == null ? StringTable.Get(35360) : (string)theXML.Element(StringTable.Get(35341)));
                    this.maxInputLength = StringTable.Get(43881);
                    this.validationType = StringTable.Get(8320);
                    this.validationPattern = "";
                    this.validationErrorMsg = StringTable.Get(43886);
                    this.defaultValue = "";
                    this.checkboxDefaultValue = StringTable.Get(6198);
                    this.textBoxHeight = StringTable.Get(27482);
                    this.textBoxWidth = StringTable.Get(43917);
                    this.textareaMaxInputLength = "";
                    this.useRTE = false;
                    //'default Radio Jstools
                    this.radioListType = true;
                    this.radioSelectedTable = StringTable.Get(9807);
                    //' selected Table
                    this.radioSelectedColumn = StringTable.Get(9836);
                    //' selected Column
                    this.radioDisplayColumn = StringTable.Get(9836);
                    //' displayed Column
                    this.radioOrderbyColumn = StringTable.Get(9836);
                    //' orderby Column
                    this.radioIsUnique = false;
                    //' isuniqu
                    this.radioDescending = false;
                    //' descending
                    this.radioWhereClause = "";
                    //' where Clause
                    this.radioList = "";
                    //'default List Jstools
                    this.listListType = true;
                    this.listSelectedTable = StringTable.Get(9807);
                    //' selected Table
                    this.listSelectedColumn = StringTable.Get(9836);
                    //' selected Column
                    this.listDisplayColumn = StringTable.Get(9836);
                    //' displayed Column
                    this.listOrderbyColumn = StringTable.Get(9836);
                    //' orderby Column
                    this.listIsUnique = false;
                    //' isuniqu
                    this.listDescending = false;
                    //' descending
                    this.listWhereClause = "";
                    //' where Clause
                    this.cascadeItemName = StringTable.Get(12036);
                    this.listList = "";
                    //'default Password
                    this.passwordValidate = false;
                    //'default Date
                    this.dateFormat = StringTable.Get(43922);
                    this.dateSelectors = true;
                    this.dateMin = "";
                    this.dateMax = DateTime.Now.AddYears(1).ToString(StringTable.Get(43961));
                    this.dateSelectedValue = "";
                    this.dateOffsetItem = StringTable.Get(8320);
                    this.yearRangeStart = StringTable.Get(6410);
                    this.yearRangeEnd = StringTable.Get(27506);
                    //'default File
                    this.uploadFolder = StringTable.Get(43982);
                    this.uploadImageThumbsPath =StringTable.Get(43982);
                    this.fileTypes = "";
                    this.uploadImagePath = StringTable.Get(11633);
                    this.upLoadImageType = false;
                    this.fileUnique = true;
                    this.resizeOnUpload = false;
                    this.reformatOnUpload = false;
                    this.newFormat = StringTable.Get(11949);
                    this.jpgQuality = StringTable.Get(43993);
                    this.createThumbs = false;
                    this.imageWidth = StringTable.Get(12877);
                    this.imageHeight = "";
                    this.thumbWidth = StringTable.Get(12856);
                    this.thumbHeight = "";
                    this.addWatermark = false;
                    this.watermarkXpos = StringTable.Get(43998);
                    this.watermarkYpos = StringTable.Get(43998);
                    this.watermarkTrans = StringTable.Get(44003);
                    this.watermarkFile = StringTable.Get(44008);
                    this.addCopyright = false;
                    this.copyrightText = StringTable.Get(44017);
                    this.copyrightXpos = StringTable.Get(43998);
                    this.copyrightYpos = StringTable.Get(44042);
                    this.copyrightFontSize = StringTable.Get(35360);
                    this.copyrightFontColor = StringTable.Get(44047);
                    this.frameImage = false;
                    this.frameWidth = StringTable.Get(27506);
                    this.frameColor = StringTable.Get(44060);
                    this.frameBinder = false;
                }

            }
            this.ChangeItemType(this.itemType);

        }
        

        public string GUID
        {
            get
            {
                return this._GUID;
            }
            set
            {
                this._GUID = value;
            }
        }

        public qsBox Parent
        {
            get
            {
                return this._parent;
            }
            set
            {
                this._parent = value;
            }
        }
        public string itemType
        {
            get
            {
                return this._itemType;
            }
            set
            {
                this._itemType = value;
            }
        }
        public bool dbColType
        {
            get
            {
                return this._dbColType;
            }
            set
            {
                this._dbColType = value;
            }
        }
        public bool isUserItem
        {
            get
            {
                return this._isUserItem;
            }
            set
            {
                this._isUserItem = value;
            }
        }
        public bool castAsDecimal
        {
            get
            {
                return this._castAsDecimal;
            }
            set
            {
                this._castAsDecimal = value;
            }
        }
        public dataBaseColumn dbColumn
        {
            get
            {
                return this._dbColumn;
            }
            set
            {
                this._dbColumn = value;
            }
        }
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        public string displayName
        {
            get
            {
                return this._displayName;
            }
            set
            {
                this._displayName = value;
            }
        }
        public string VarName
        {
            get
            {
                return this._varName;
            }
            set
            {
                this._varName = value;
            }
        }
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                this._index = value;
            }
        }
        public string userExpression
        {
            get
            {
                return _userExpression;
            }
            set
            {
                this._userExpression = value;
            }
        }
        public string columnWidth
        {
            get
            {
                return this._columnWidth;
            }
            set
            {
                this._columnWidth = value;
            }
        }
        public string columnWidthScale
        {
            get
            {
                return this._columnWidthScale;
            }
            set
            {
                this._columnWidthScale = value;
            }
        }
        public string columnFontWeight
        {
            get
            {
                return this._columnFontWeight;
            }
            set
            {
                this._columnFontWeight = value;
            }
        }
        public string columnFontStyle
        {
            get
            {
                return this._columnFontStyle;
            }
            set
            {
                this._columnFontStyle = value;
            }
        }
        public string columnFontVariant
        {
            get
            {
                return this._columnFontVariant;
            }
            set
            {
                this._columnFontVariant = value;
            }
        }
        public string columnBackGColour
        {
            get
            {
                return this._columnBackGColour;
            }
            set
            {
                this._columnBackGColour = value;
            }
        }
        public string columnForeGColour
        {
            get
            {
                return this._columnForeGColour;
            }
            set
            {
                this._columnForeGColour = value;
            }
        }
        public string columnTextAlign
        {
            get
            {
                return this._columnTextAlign;
            }
            set
            {
                this._columnTextAlign = value;
            }
        }
        public string columnTextTransform
        {
            get
            {
                return this._columnTextTransform;
            }
            set
            {
                this._columnTextTransform = value;
            }
        }
        public string columnTextDecoration
        {
            get
            {
                return this._columnTextDecoration;
            }
            set
            {
                this._columnTextDecoration = value;
            }
        }
        public string columnAdditionalCSS
        {
            get
            {
                return this._columnAdditionalCSS;
            }
            set
            {
                this._columnAdditionalCSS = value;
            }

        }
        public string imagePath
        {
            get
            {
                return this._imagePath;
            }
            set
            {
                this._imagePath = value;
            }
        }
        public string imageAlt
        {
            get
            {
                return this._imageAlt;
            }
            set
            {
                this._imageAlt = value;
            }
        }
        public string imageTitle
        {
            get
            {
                return this._imageTitle;
            }
            set
            {
                this._imageTitle = value;
            }
        }
        public string imageTitleField
        {
            get
            {
                return this._imageTitleField;
            }
            set
            {
                this._imageTitleField = value;
            }
        }
        public string forceImageWidth
        {
            get
            {
                return this._forceImageWidth;
            }
            set
            {
                this._forceImageWidth = value;
            }
        }
        public string forceImageHeight
        {
            get
            {
                return this._forceImageHeight;
            }
            set
            {
                this._forceImageHeight = value;
            }
        }

        public string securityBoxGUID
        {
            get
            {
                return this._securityBoxGUID;
            }
            set
            {
                this._securityBoxGUID = value;
            }
        }
        public int securityLevel
        {
            get
            {
                return this._securityLevel;
            }
            set
            {
                this._securityLevel = value;
            }
        }
        public bool sortByColumn
        {
            get
            {
                return this._sortByColumn;
            }
            set
            {
                this._sortByColumn = value;
            }
        }
        public bool filterByColumn
        {
            get
            {
                return this._filterByColumn;
            }
            set
            {
                this._filterByColumn = value;
            }
        }
        public bool filterByText
        {
            get
            {
                return this._filterByText;
            }
            set
            {
                this._filterByText = value;
            }
        }
        public bool startsWithFilter
        {
            get
            {
                return this._startsWithFilter;
            }
            set
            {
                this._startsWithFilter = value;
            }
        }
        public bool useConditionalFormatting
        {
            get
            {
                return this._useConditionalFormatting;
            }
            set
            {
                this._useConditionalFormatting = value;
            }
        }
        public string conditionType
        {
            get
            {
                return this._conditionType;
            }
            set
            {
                this._conditionType = value;
            }
        }
        public string conditionTest
        {
            get
            {
                return this._conditionTest;
            }
            set
            {
                this._conditionTest = value;
            }
        }
        public string conditionClass
        {
            get
            {
                return this._conditionClass;
            }
            set
            {
                this._conditionClass = value;
            }
        }

        public string cardLayoutMapping
        {
            get
            {
                return this._cardLayoutMapping;
            }
            set
            {
                this._cardLayoutMapping = value;
            }
        }

        public string paypalCurrency
        {
            get
            {
                return this._paypalCurrency;
            }
            set
            {
                this._paypalCurrency = value;
            }
        }
        public string paypalName
        {
            get
            {
                return this._paypalName;
            }
            set
            {
                this._paypalName = value;
            }
        }
        public string paypalAmount
        {
            get
            {
                return this._paypalAmount;
            }
            set
            {
                this._paypalAmount = value;
            }
        }
        public string paypalUnits
        {
            get
            {
                return this._paypalUnits;
            }
            set
            {
                this._paypalUnits = value;
            }
        }


        public string googleName
        {
            get
            {
                return this._googleName;
            }
            set
            {
                this._googleName = value;
            }
        }
        public string googleAmount
        {
            get
            {
                return this._googleAmount;
            }
            set
            {
                this._googleAmount = value;
            }
        }
        public string googleImage
        {
            get
            {
                return this._googleImage;
            }
            set
            {
                this._googleImage = value;
            }
        }
        public bool optionsBelowCartButton
        {
            get
            {
                return this._optionsBelowCartButton;
            }
            set
            {
                this._optionsBelowCartButton = value;
            }
        }
        public bool isUsed
        {
            get
            {
                return this._isUsed;
            }
            set
            {
                this._isUsed = value;
            }
        }
        public pageDivBoxItem pdbi
        {
            get
            {
                return this._pdbi;
            }
            set
            {
                this._pdbi = value;
            }
        }
        public string detailJSDump
        {
            get
            {
                return this._detailJSDump;
            }
            set
            {
                this._detailJSDump = value;
            }
        }

        public bool autoComplete
        {
            get
            {
                return this._autoComplete;
            }
            set
            {
                this._autoComplete = value;
            }
        }
        public bool required
        {
            get
            {
                return this._required;
            }
            set
            {
                this._required = value;
            }
        }
        public string inputSize
        {
            get
            {
                return this._inputSize;
            }
            set
            {
                this._inputSize = value;
            }
        }
        public string maxInputLength
        {
            get
            {
                return this._maxInputLength;
            }
            set
            {
                this._maxInputLength = value;
            }
        }
        public string validationType
        {
            get
            {
                return this._validationType;
            }
            set
            {
                this._validationType = value;
            }
        }
        public string validationPattern
        {
            get
            {
                return this._validationPattern;
            }
            set
            {
                this._validationPattern = value;
            }
        }
        public string validationErrorMsg
        {
            get
            {
                return this._validationErrorMsg;
            }
            set
            {
                this._validationErrorMsg = value;
            }
        }
        public string defaultValue
        {
            get
            {
                return this._defaultValue;
            }
            set
            {
                this._defaultValue = value;
            }
        }

        public string checkboxDefaultValue
        {
            get
            {
                return this._checkboxDefaultValue;
            }
            set
            {
                this._checkboxDefaultValue = value;
            }
        }

        public string textBoxHeight
        {
            get
            {
                return this._textBoxHeight;
            }
            set
            {
                this._textBoxHeight = value;
            }
        }
        public string textBoxWidth
        {
            get
            {
                return this._textBoxWidth;
            }
            set
            {
                this._textBoxWidth = value;
            }
        }
        public bool useRTE
        {
            get
            {
                return this._useRTE;
            }
            set
            {
                this._useRTE = value;
            }
        }
        public string textareaMaxInputLength
        {
            get
            {
                return this._textareaMaxInputLength;
            }
            set
            {
                this._textareaMaxInputLength = value;
            }
        }
        public bool radioListType
        {
            get
            {
                return this._radioListType;
            }
            set
            {
                this._radioListType = value;
            }
        }
        public string radioSelectedTable
        {
            get
            {
                return this._radioSelectedTable;
            }
            set
            {
                this._radioSelectedTable = value;
            }
        }
        public string radioSelectedColumn
        {
            get
            {
                return this._radioSelectedColumn;
            }
            set
            {
                this._radioSelectedColumn = value;
            }
        }
        public string radioDisplayColumn
        {
            get
            {
                return this._radioDisplayColumn;
            }
            set
            {
                this._radioDisplayColumn = value;
            }
        }
        public string radioOrderbyColumn
        {
            get
            {
                return this._radioOrderbyColumn;
            }
            set
            {
                this._radioOrderbyColumn = value;
            }
        }
        public bool radioIsUnique
        {
            get
            {
                return this._radioIsUnique;
            }
            set
            {
                this._radioIsUnique = value;
            }
        }
        public bool radioDescending
        {
            get
            {
                return this._radioDescending;
            }
            set
            {
                this._radioDescending = value;
            }
        }
        public string radioWhereClause
        {
            get
            {
                return this._radioWhereClause;
            }
            set
            {
                this._radioWhereClause = value;
            }
        }
        public string radioList
        {
            get
            {
                return this._radioList;
            }
            set
            {
                this._radioList = value;
            }
        }
        public bool listListType
        {
            get
            {
                return this._listListType;
            }
            set
            {
                this._listListType = value;
            }
        }
        public string listSelectedTable
        {
            get
            {
                return this._listSelectedTable;
            }
            set
            {
                this._listSelectedTable = value;
            }
        }
        public string listSelectedColumn
        {
            get
            {
                return this._listSelectedColumn;
            }
            set
            {
                this._listSelectedColumn = value;
            }
        }
        public string listDisplayColumn
        {
            get
            {
                return this._listDisplayColumn;
            }
            set
            {
                this._listDisplayColumn = value;
            }
        }
        public string listOrderbyColumn
        {
            get
            {
                return this._listOrderbyColumn;
            }
            set
            {
                this._listOrderbyColumn = value;
            }
        }
        public bool listIsUnique
        {
            get
            {
                return this._listIsUnique;
            }
            set
            {
                this._listIsUnique = value;
            }
        }
        public bool listDescending
        {
            get
            {
                return this._listDescending;
            }
            set
            {
                this._listDescending = value;
            }
        }
        public string listWhereClause
        {
            get
            {
                return this._listWhereClause;
            }
            set
            {
                this._listWhereClause = value;
            }
        }


        public string cascadeItemName
        {
            get
            {
                return this._cascadeItemName;
            }
            set
            {
                this._cascadeItemName = value;
            }
        }
        public string listList
        {
            get
            {
                return this._listList;
            }
            set
            {
                this._listList = value;
            }
        }
        public bool passwordValidate
        {
            get
            {
                return this._passwordValidate;
            }
            set
            {
                this._passwordValidate = value;
            }
        }
        public string dateFormat
        {
            get
            {
                return this._dateFormat;
            }
            set
            {
                this._dateFormat = value;
            }
        }
        public bool dateSelectors
        {
            get
            {
                return this._dateSelectors;
            }
            set
            {
                this._dateSelectors = value;
            }
        }
        public string dateMin
        {
            get
            {
                return this._dateMin;
            }
            set
            {
                this._dateMin = value;
            }
        }
        public string dateMax
        {
            get
            {
                return this._dateMax;
            }
            set
            {
                this._dateMax = value;
            }
        }
        public string dateSelectedValue
        {
            get
            {
                return this._dateSelectedValue;
            }
            set
            {
                this._dateSelectedValue = value;
            }
        }
        public string dateOffsetItem
        {
            get
            {
                return this._dateOffsetItem;
            }
            set
            {
                this._dateOffsetItem = value;
            }
        }
        public string yearRangeStart
        {
            get
            {
                return this._yearRangeStart;
            }
            set
            {
                this._yearRangeStart = value;
            }
        }
        public string yearRangeEnd
        {
            get
            {
                return this._yearRangeEnd;
            }
            set
            {
                this._yearRangeEnd = value;
            }
        }

        public string uploadFolder
        {
            get
            {
                return this._uploadFolder;
            }
            set
            {
                this._uploadFolder = value;
            }
        }
        public string fileTypes
        {
            get
            {
                return this._fileTypes;
            }
            set
            {
                this._fileTypes = value;
            }
        }
        public string uploadImagePath
        {
            get
            {
                return this._uploadImagePath;
            }
            set
            {
                this._uploadImagePath = value;
            }
        }
        public string uploadImageThumbsPath
        {
            get
            {
                return this._uploadImageThumbsPath;
            }
            set
            {
                this._uploadImageThumbsPath = value;
            }
        }
        public bool fileUnique
        {
            get
            {
                return this._fileUnique;
            }
            set
            {
                this._fileUnique = value;
            }
        }
        public bool upLoadImageType
        {
            get
            {
                return this._upLoadImageType;
            }
            set
            {
                this._upLoadImageType = value;
            }
        }
        public bool resizeOnUpload
        {
            get
            {
                return this._resizeOnUpload;
            }
            set
            {
                this._resizeOnUpload = value;
            }
        }
        public bool reformatOnUpload
        {
            get
            {
                return this._reformatOnUpload;
            }
            set
            {
                this._reformatOnUpload = value;
            }
        }
        public string newFormat
        {
            get
            {
                return this._newFormat;
            }
            set
            {
                this._newFormat = value;
            }
        }
        public string jpgQuality
        {
            get
            {
                return this._jpgQuality;
            }
            set
            {
                this._jpgQuality = value;
            }
        }
        public bool createThumbs
        {
            get
            {
                return this._createThumbs;
            }
            set
            {
                this._createThumbs = value;
            }
        }
        public string imageWidth
        {
            get
            {
                return this._imageWidth;
            }
            set
            {
                this._imageWidth = value;
            }
        }
        public string imageHeight
        {
            get
            {
                return this._imageHeight;
            }
            set
            {
                this._imageHeight = value;
            }
        }
        public string thumbWidth
        {
            get
            {
                return this._thumbWidth;
            }
            set
            {
                this._thumbWidth = value;
            }
        }
        public string thumbHeight
        {
            get
            {
                return this._thumbHeight;
            }
            set
            {
                this._thumbHeight = value;
            }
        }
        public bool addWatermark
        {
            get
            {
                return this._addWatermark;
            }
            set
            {
                this._addWatermark = value;
            }
        }
        public string watermarkFile
        {
            get
            {
                return this._watermarkFile;
            }
            set
            {
                this._watermarkFile = value;
            }
        }
        public string watermarkXpos
        {
            get
            {
                return this._watermarkXpos;
            }
            set
            {
                this._watermarkXpos = value;
            }
        }
        public string watermarkYpos
        {
            get
            {
                return this._watermarkYpos;
            }
            set
            {
                this._watermarkYpos = value;
            }
        }
        public string watermarkTrans
        {
            get
            {
                return this._watermarkTrans;
            }
            set
            {
                this._watermarkTrans = value;
            }
        }
        public bool addCopyright
        {
            get
            {
                return this._addCopyright;
            }
            set
            {
                this._addCopyright = value;
            }
        }
        public string copyrightText
        {
            get
            {
                return this._copyrightText;
            }
            set
            {
                this._copyrightText = value;
            }
        }
        public string copyrightXpos
        {
            get
            {
                return this._copyrightXpos;
            }
            set
            {
                this._copyrightXpos = value;
            }
        }
        public string copyrightYpos
        {
            get
            {
                return this._copyrightYpos;
            }
            set
            {
                this._copyrightYpos = value;
            }
        }
        public string copyrightFontSize
        {
            get
            {
                return this._copyrightFontSize;
            }
            set
            {
                this._copyrightFontSize = value;
            }
        }
        public string copyrightFontColor
        {
            get
            {
                return this._copyrightFontColor;
            }
            set
            {
                this._copyrightFontColor = value;
            }
        }
        public bool frameImage
        {
            get
            {
                return this._frameImage;
            }
            set
            {
                this._frameImage = value;
            }
        }
        public string frameWidth
        {
            get
            {
                return this._frameWidth;
            }
            set
            {
                this._frameWidth = value;
            }
        }
        public string frameColor
        {
            get
            {
                return this._frameColor;
            }
            set
            {
                this._frameColor = value;
            }
        }
        public bool frameBinder
        {
            get
            {
                return this._frameBinder;
            }
            set
            {
                this._frameBinder = value;
            }
        }
        
        private void loadItemFromXML(XElement itemXml)
        {
            this.GUID = (itemXml.Element(StringTable.Get(605)) != null ? (string)itemXml.Element(StringTable.Get(605)) : StringTable.Get(34615)
                                                                                                        + Guid.NewGuid().ToString());
            this.itemType = (string)itemXml.Attribute(StringTable.Get(587));
            this.Name = (string)itemXml.Element(StringTable.Get(596));
            this.displayName = (string)itemXml.Element(StringTable.Get(614));
            this.VarName = (string)itemXml.Element(StringTable.Get(637));
            this.handleNamesWithSquareBrackets();
            this.Index = (int)itemXml.Element(StringTable.Get(652));
            this.dbColType = (bool)itemXml.Element(StringTable.Get(663));
            this.isUserItem = (bool)itemXml.Element(StringTable.Get(682));
            this.userExpression = itemXml.Element(StringTable.Get(549)) == null ? "" : (string)itemXml.Element(StringTable.Get(549));
            XElement itemSecurity = itemXml.Element(StringTable.Get(928));
            this.securityBoxGUID = (string)itemSecurity.Element(StringTable.Get(6835));
            this.securityLevel = (int)itemSecurity.Element(StringTable.Get(945));
            this.sortByColumn = (bool)itemXml.Element(StringTable.Get(750));
            this.filterByColumn = (bool)itemXml.Element(StringTable.Get(775));
            this.cardLayoutMapping = (string)itemXml.Element(StringTable.Get(804));
            this.isUsed = (bool)itemXml.Element(StringTable.Get(718));
        }
        private void loadProductOptionItemFromXML(XElement itemXml)
        {
            this.filterByText = (itemXml.Element(StringTable.Get(34626)) == null ? true : (bool)itemXml.Element(StringTable.Get(34626)));
            this.startsWithFilter = itemXml.Element(StringTable.Get(34651)) != null && (bool)itemXml.Element(StringTable.Get(34651));

            this.columnWidth = itemXml.Element(StringTable.Get(34684)) == null ? "" : (string)itemXml.Element(StringTable.Get(34684));
            this.columnWidthScale = itemXml.Element(StringTable.Get(35738)) == null ? StringTable.Get(12766) : (string)itemXml.Element(StringTable.Get(35738));
            this.columnFontWeight = (itemXml.Element(StringTable.Get(34707)) == null ? "" : (string)itemXml.Element(StringTable.Get(34707)));
            this.columnFontStyle = (itemXml.Element(StringTable.Get(34740)) == null ? "" : (string)itemXml.Element(StringTable.Get(34740)));
            this.columnFontVariant = (itemXml.Element(StringTable.Get(34771)) == null ? "" : (string)itemXml.Element(StringTable.Get(34771)));
            this.columnBackGColour = (itemXml.Element(StringTable.Get(34806)) == null ? "" : (string)itemXml.Element(StringTable.Get(34806)));
            this.columnForeGColour = (itemXml.Element(StringTable.Get(34841)) == null ? "" : (string)itemXml.Element(StringTable.Get(34841)));
            this.columnTextAlign = (itemXml.Element(StringTable.Get(34876)) == null ? "" : (string)itemXml.Element(StringTable.Get(34876)));
            this.columnTextTransform = (itemXml.Element(StringTable.Get(34907)) == null ? "" : (string)itemXml.Element(StringTable.Get(34907)));
            this.columnTextDecoration = (itemXml.Element(StringTable.Get(34946)) == null ? "" : (string)itemXml.Element(StringTable.Get(34946)));
            this.columnAdditionalCSS = (itemXml.Element(StringTable.Get(34987)) == null ? "" : (string)itemXml.Element(StringTable.Get(34987)));

            this.imagePath = (itemXml.Element(StringTable.Get(27035)) == null ? StringTable.Get(11633) : (string)itemXml.Element(StringTable.Get(27035)));
            this.imageAlt = (itemXml.Element(StringTable.Get(35026)) == null ? "" : (string)itemXml.Element(StringTable.Get(35026)));
            this.imageTitle = (itemXml.Element(StringTable.Get(35043)) == null ? "" : (string)itemXml.Element(StringTable.Get(35043)));
            this.imageTitleField = (itemXml.Element(StringTable.Get(35064)) == null ? StringTable.Get(11963) : (string)itemXml.Element(StringTable.Get(35064)));
            this.forceImageWidth = (itemXml.Element(StringTable.Get(35095)) == null ? "" : (string)itemXml.Element(StringTable.Get(35095)));
            this.forceImageHeight = (itemXml.Element(StringTable.Get(35126)) == null ? "" : (string)itemXml.Element(StringTable.Get(35126)));

            if (itemXml.Element(StringTable.Get(35159)) == null)
            {
                //Must be the old item with no javascripts so set defaults
                this.useConditionalFormatting = false;
                this.conditionType = StringTable.Get(12452);
                this.conditionTest = "";
                this.conditionClass = StringTable.Get(12674);
            }
            else
            {
                XElement jsEditors = itemXml.Element(StringTable.Get(35159));
                this.useConditionalFormatting = (bool)jsEditors.Element(StringTable.Get(35182));
                this.conditionType = (string)jsEditors.Element(StringTable.Get(35231));
                this.conditionTest = (string)jsEditors.Element(StringTable.Get(35258));
                this.conditionClass = (string)jsEditors.Element(StringTable.Get(35285));
            }
            this.castAsDecimal = (itemXml.Element(StringTable.Get(35314)) != null) && (bool)itemXml.Element(StringTable.Get(35314));
            this.inputSize = (itemXml.Element(StringTable.Get(35341)) == null ? StringTable.Get(35360) : (string)itemXml.Element(StringTable.Get(35341)));
            this.required = itemXml.Element("required") != null && (bool)itemXml.Element("required");

            this.listListType = (itemXml.Element(StringTable.Get(35365)) == null || (bool)itemXml.Element(StringTable.Get(35365)));
            this.listSelectedTable = (itemXml.Element(StringTable.Get(35390)) == null ? StringTable.Get(9807) : (string)itemXml.Element(StringTable.Get(35390)));
            this.listSelectedColumn = (itemXml.Element(StringTable.Get(35425)) == null ? StringTable.Get(9836) : (string)itemXml.Element(StringTable.Get(35425)));
            this.listDisplayColumn = (itemXml.Element(StringTable.Get(35462)) == null ? StringTable.Get(9836) : (string)itemXml.Element(StringTable.Get(35462)));
            this.listOrderbyColumn = (itemXml.Element(StringTable.Get(35497)) == null ? StringTable.Get(9836) : (string)itemXml.Element(StringTable.Get(35497)));
            this.listIsUnique = (itemXml.Element(StringTable.Get(35532)) != null) && (bool)itemXml.Element(StringTable.Get(35532));
            this.listDescending = (itemXml.Element(StringTable.Get(35557)) != null) && (bool)itemXml.Element(StringTable.Get(35557));
            this.listWhereClause = (itemXml.Element(StringTable.Get(35586)) == null ? "" : (string)itemXml.Element(StringTable.Get(35586)));
            this.cascadeItemName = (itemXml.Element(StringTable.Get(35617)) == null ? StringTable.Get(12036) : (string)itemXml.Element(StringTable.Get(35617)));
            this.listList = (itemXml.Element(StringTable.Get(35648)) == null ? "" : (string)itemXml.Element(StringTable.Get(35648)));
            this.optionsBelowCartButton = (itemXml.Element(StringTable.Get(35665)) != null) && (bool)itemXml.Element(StringTable.Get(35665));

            this.paypalCurrency = (itemXml.Element(StringTable.Get(382)) == null ? StringTable.Get(35710) : (string)itemXml.Element(StringTable.Get(382)));
            this.paypalName = (itemXml.Element(StringTable.Get(411)) == null ? "" : (string)itemXml.Element(StringTable.Get(411)));
            this.paypalAmount = (itemXml.Element(StringTable.Get(432)) == null ? "" : (string)itemXml.Element(StringTable.Get(432)));
            this.paypalUnits = (itemXml.Element(StringTable.Get(457)) == null ? StringTable.Get(6198) : (string)itemXml.Element(StringTable.Get(457)));

            //'googleNames
            this.googleName = (itemXml.Element(StringTable.Get(480)) == null ? "" : (string)itemXml.Element(StringTable.Get(480)));
            this.googleAmount = (itemXml.Element(StringTable.Get(524)) == null ? "" : (string)itemXml.Element(StringTable.Get(524)));
            this.googleImage = (itemXml.Element(StringTable.Get(501)) == null ? "" : (string)itemXml.Element(StringTable.Get(501)));

            foreach (XElement optionXml in itemXml.Descendants(StringTable.Get(35717)))
            {
                this.cartOptions.Add(new CartOption(optionXml));
            }

        }

        public XElement getItemXML()
        {

            XElement item = new XElement(StringTable.Get(578),

                new XAttribute(StringTable.Get(587), this.itemType),
                new XElement(StringTable.Get(596), this.Name),
                new XElement(StringTable.Get(605), this.GUID),
                new XElement(StringTable.Get(614), new XCData(this.displayName)),
                new XElement(StringTable.Get(637), this.VarName),
                new XElement(StringTable.Get(652), this.Index),
                new XElement(StringTable.Get(663), this.dbColType),
                new XElement(StringTable.Get(682), this.isUserItem),
                new XElement(StringTable.Get(718), this.isUsed),
                new XElement(StringTable.Get(549), this.userExpression),

            //'newDivBox

                new XElement(StringTable.Get(750), this.sortByColumn),
                new XElement(StringTable.Get(775), this.filterByColumn),
                new XElement(StringTable.Get(34626), this.filterByText),
                new XElement(StringTable.Get(34651), this.startsWithFilter),
                new XElement(StringTable.Get(804), this.cardLayoutMapping),

                new XElement(StringTable.Get(34684), this.columnWidth),
                new XElement(StringTable.Get(35738), this.columnWidthScale),
                new XElement(StringTable.Get(34707), this.columnFontWeight),
                new XElement(StringTable.Get(34740), this.columnFontStyle),
                new XElement(StringTable.Get(34771), this.columnFontVariant),
                new XElement(StringTable.Get(34806), this.columnBackGColour),
                new XElement(StringTable.Get(34841), this.columnForeGColour),
                new XElement(StringTable.Get(34876), this.columnTextAlign),
                new XElement(StringTable.Get(34946), this.columnTextDecoration),
                new XElement(StringTable.Get(34907), this.columnTextTransform),
                new XElement(StringTable.Get(34987), new XCData(this.columnAdditionalCSS)),

                new XElement(StringTable.Get(27035), this.imagePath),
                new XElement(StringTable.Get(35026), this.imageAlt),
                new XElement(StringTable.Get(35043), this.imageTitle),
                new XElement(StringTable.Get(35095), this.forceImageWidth),
                new XElement(StringTable.Get(35126), this.forceImageHeight),

                new XComment(StringTable.Get(35771)),
                new XElement(StringTable.Get(35159), //'New box
                    new XElement(StringTable.Get(35182), this.useConditionalFormatting),
                    new XElement(StringTable.Get(35231), this.conditionType),
                    new XElement(StringTable.Get(35258), this.conditionTest),
                    new XElement(StringTable.Get(35285), this.conditionClass)
                    ),

                new XComment(StringTable.Get(35822)),
                new XElement(StringTable.Get(928),
                    new XElement(StringTable.Get(945), this.securityLevel),
                    new XElement(StringTable.Get(6835), this.securityBoxGUID)
                    ),
                  
                new XComment(StringTable.Get(35887)),
                new XElement(StringTable.Get(35341), this.inputSize),
                new XElement("required", this.required),
                new XElement(StringTable.Get(35936), this.autoComplete),
                new XElement(StringTable.Get(35961), this.maxInputLength),
                new XElement(StringTable.Get(35990), this.validationType),
                new XElement(StringTable.Get(36019), this.validationPattern),
                new XElement(StringTable.Get(36054), this.validationErrorMsg),
                new XElement(StringTable.Get(36091), this.defaultValue),
                new XElement(StringTable.Get(36116), this.checkboxDefaultValue),

                new XComment(StringTable.Get(36157)),
                new XElement(StringTable.Get(36174), this.textBoxHeight),
                new XElement(StringTable.Get(36201), this.textBoxWidth),
                new XElement(StringTable.Get(36226), this.textareaMaxInputLength),
                new XElement(StringTable.Get(36271), this.useRTE),

                new XComment(StringTable.Get(36284)),
                new XElement(StringTable.Get(36309), this.radioListType),
                new XElement(StringTable.Get(36336), this.radioSelectedTable),
                new XElement(StringTable.Get(36373), this.radioSelectedColumn),
                new XElement(StringTable.Get(36412), this.radioDisplayColumn),
                new XElement(StringTable.Get(36449), this.radioOrderbyColumn),
                new XElement(StringTable.Get(36486), this.radioIsUnique),
                new XElement(StringTable.Get(36513), this.radioDescending),
                new XElement(StringTable.Get(36544), this.radioWhereClause),
                new XElement(StringTable.Get(36577), new XCData(this.radioList)),

                new XComment(StringTable.Get(36596)),
                new XElement(StringTable.Get(35365), this.listListType),
                new XElement(StringTable.Get(35390), this.listSelectedTable),
                new XElement(StringTable.Get(35425), this.listSelectedColumn),
                new XElement(StringTable.Get(35462), this.listDisplayColumn),
                new XElement(StringTable.Get(35497), this.listOrderbyColumn),
                new XElement(StringTable.Get(35532), this.listIsUnique),
                new XElement(StringTable.Get(35557), this.listDescending),
                new XElement(StringTable.Get(35586), this.listWhereClause),
                new XElement(StringTable.Get(35617), this.cascadeItemName),
                new XElement(StringTable.Get(35648), new XCData(this.listList)),

                new XComment(StringTable.Get(10047)),
                new XElement(StringTable.Get(36605), this.passwordValidate),

                new XComment(StringTable.Get(10000)),
                new XElement(StringTable.Get(36638), this.dateFormat),
                new XElement(StringTable.Get(36659), this.dateSelectors),
                new XElement(StringTable.Get(36686), this.dateMin),
                new XElement(StringTable.Get(36701), this.dateMax),
                new XElement(StringTable.Get(36716), this.dateSelectedValue),
                new XElement(StringTable.Get(36751), this.dateOffsetItem),
                new XElement(StringTable.Get(36780), this.yearRangeStart),
                new XElement(StringTable.Get(36809), this.yearRangeEnd),

                new XComment(StringTable.Get(36834)),
                new XElement(StringTable.Get(36857), this.uploadFolder),
                new XElement(StringTable.Get(36882), this.uploadImageThumbsPath),
                new XElement(StringTable.Get(36925), this.fileTypes),
                new XElement(StringTable.Get(36944), this.uploadImagePath),
                new XElement(StringTable.Get(36975), this.upLoadImageType),
                new XElement(StringTable.Get(37006), this.fileUnique),
                new XElement(StringTable.Get(37027), this.resizeOnUpload),
                new XElement(StringTable.Get(37056), this.reformatOnUpload),
                new XElement(StringTable.Get(37089), this.newFormat),
                new XElement(StringTable.Get(37108), this.jpgQuality),
                new XElement(StringTable.Get(37129), this.createThumbs),
                new XElement(StringTable.Get(37154), this.imageWidth),
                new XElement(StringTable.Get(37175), this.imageHeight),
                new XElement(StringTable.Get(37198), this.thumbWidth),
                new XElement(StringTable.Get(37219), this.thumbHeight),
                new XElement(StringTable.Get(37242), this.addWatermark),
                new XElement(StringTable.Get(37267), this.watermarkXpos),
                new XElement(StringTable.Get(37294), this.watermarkYpos),
                new XElement(StringTable.Get(37321), this.watermarkTrans),
                new XElement(StringTable.Get(37350), this.watermarkFile),
                new XElement(StringTable.Get(37377), this.addCopyright),
                new XElement(StringTable.Get(37402), this.copyrightText),
                new XElement(StringTable.Get(37429), this.copyrightXpos),
                new XElement(StringTable.Get(37456), this.copyrightYpos),
                new XElement(StringTable.Get(37483), this.copyrightFontSize),
                new XElement(StringTable.Get(37518), this.copyrightFontColor),
                new XElement(StringTable.Get(37555), this.frameImage),
                new XElement(StringTable.Get(37576), this.frameWidth),
                new XElement(StringTable.Get(37597), this.frameColor),
                new XElement(StringTable.Get(37618), this.frameBinder)

                );

            return item;
        }
        public XElement getItemXMLForCSV()
        {
            XElement item = new XElement(StringTable.Get(578),

                new XAttribute(StringTable.Get(587), this.itemType),
                new XElement(StringTable.Get(605), this.GUID),
                new XElement(StringTable.Get(596), this.Name),
                new XElement(StringTable.Get(614), new XCData(this.displayName)),
                new XElement(StringTable.Get(637), this.VarName),
                new XElement(StringTable.Get(652), this.Index),
                new XElement(StringTable.Get(663), this.dbColType),
                new XElement(StringTable.Get(682), this.isUserItem),
                new XElement(StringTable.Get(718), this.isUsed),
                new XElement(StringTable.Get(549), this.userExpression),

                //'newDivBox

                new XElement(StringTable.Get(750), this.sortByColumn),
                new XElement(StringTable.Get(775), this.filterByColumn),
                new XElement(StringTable.Get(34626), this.filterByText),
                new XElement(StringTable.Get(34651), this.startsWithFilter),
                new XElement(StringTable.Get(804), this.cardLayoutMapping),

                new XElement(StringTable.Get(34684), this.columnWidth),
                new XElement(StringTable.Get(35738), this.columnWidthScale),
                new XElement(StringTable.Get(34707), this.columnFontWeight),
                new XElement(StringTable.Get(34740), this.columnFontStyle),
                new XElement(StringTable.Get(34771), this.columnFontVariant),
                new XElement(StringTable.Get(34806), this.columnBackGColour),
                new XElement(StringTable.Get(34841), this.columnForeGColour),
                new XElement(StringTable.Get(34876), this.columnTextAlign),
                new XElement(StringTable.Get(34946), this.columnTextDecoration),
                new XElement(StringTable.Get(34907), this.columnTextTransform),
                new XElement(StringTable.Get(34987), new XCData(this.columnAdditionalCSS)),

                new XElement(StringTable.Get(27035), this.imagePath),
                new XElement(StringTable.Get(35026), this.imageAlt),
                new XElement(StringTable.Get(35043), this.imageTitle),
                new XElement(StringTable.Get(35064), this.imageTitleField),
                new XElement(StringTable.Get(35095), this.forceImageWidth),
                new XElement(StringTable.Get(35126), this.forceImageHeight),

                new XComment(StringTable.Get(35771)),
                new XElement(StringTable.Get(35159), //'New box
                    new XElement(StringTable.Get(35182), this.useConditionalFormatting),
                    new XElement(StringTable.Get(35231), this.conditionType),
                    new XElement(StringTable.Get(35258), this.conditionTest),
                    new XElement(StringTable.Get(35285), this.conditionClass)
                    ),

                new XComment(StringTable.Get(35822)),
                new XElement(StringTable.Get(928),
                    new XElement(StringTable.Get(945), this.securityLevel),
                    new XElement(StringTable.Get(6835), this.securityBoxGUID)
                    ),
                    
                new XElement(StringTable.Get(35314), this.castAsDecimal),
                new XElement(StringTable.Get(35341), this.inputSize),
                new XElement("required", this.required),

                new XComment(StringTable.Get(36596)),
                new XElement(StringTable.Get(35365), this.listListType),
                new XElement(StringTable.Get(35390), this.listSelectedTable),
                new XElement(StringTable.Get(35425), this.listSelectedColumn),
                new XElement(StringTable.Get(35462), this.listDisplayColumn),
                new XElement(StringTable.Get(35497), this.listOrderbyColumn),
                new XElement(StringTable.Get(35532), this.listIsUnique),
                new XElement(StringTable.Get(35557), this.listDescending),
                new XElement(StringTable.Get(35586), this.listWhereClause),
                new XElement(StringTable.Get(35617), this.cascadeItemName),
                new XElement(StringTable.Get(35648), this.listList),

                new XComment(StringTable.Get(37641)),
                new XElement(StringTable.Get(35665), this.optionsBelowCartButton),
                new XElement(StringTable.Get(382), this.paypalCurrency),
                new XElement(StringTable.Get(411), this.paypalName),
                new XElement(StringTable.Get(432), this.paypalAmount),
                new XElement(StringTable.Get(457), this.paypalUnits),
                new XElement(StringTable.Get(480), this.googleName),
                new XElement(StringTable.Get(524), this.googleAmount),
                new XElement(StringTable.Get(501), this.googleImage)

                );

            foreach (CartOption option in this.cartOptions)
            {
                item.Add(option.optionToXML());
            }

            return item;
        }


        public void ChangeItemType(string newType)
        {
            this.itemType = newType;
            if (newType == StringTable.Get(126))  // Text
            {
                itemControl = new ItemFieldText();
            }
            else if (newType == StringTable.Get(9928))   // TextBox
            {
                itemControl = new TextBoxField();
            }
            else if (newType == StringTable.Get(9943))  // ReadOnly
            {
                itemControl = new ReadOnlyField();
            }
            else if (newType == StringTable.Get(9960))   // RadioButton
            {
                itemControl = new field_Radio();
            }
            else if (newType == StringTable.Get(9983))  // ListMenu
            {
                itemControl = new ListMenuField();
            }
            else if (newType == StringTable.Get(10000)) // Date
            {
                itemControl = new DateField();
            }
            else if (newType == StringTable.Get(10009)) // CheckBox
            {
                itemControl = new CheckboxField();
            }
            else if (newType == StringTable.Get(10026)) // FileUpload
            {
                itemControl = new FileUploadField();
            }
            else if (newType == StringTable.Get(10047)) // Password
            {
                itemControl = new PasswordField();
            }
            else if (newType == StringTable.Get(1174))  // Image
            {
                itemControl = new ItemFieldImage();
            }
            else if (newType == StringTable.Get(11924)) // Email
            {
                itemControl = new EmailField();
            }
            else if (newType == StringTable.Get(997)) // PayPal Cart
            {
                itemControl = new PayPalCartField();
            }
            else if (newType == StringTable.Get(1020)) // Google Cart
            {
                itemControl = new EmailCapture();
            }
            else
            {
                MessageBox.Show(StringTable.Get(37666) + newType);
                itemControl = new ItemFieldText();
            }
            this.itemControl.theItem = this;
        }

        public void handleNamesWithSquareBrackets()
        {
            if (this.Name.IndexOf(StringTable.Get(10234)) != -1)
            {
                this.VarName = Name.Substring(Name.LastIndexOf(StringTable.Get(10234)) + 1);
            }
            if (this.Name.Contains(StringTable.Get(27669),System.StringComparison.OrdinalIgnoreCase))
            {
                Name = Name.Substring(Name.IndexOf(StringTable.Get(27669), System.StringComparison.OrdinalIgnoreCase) + 4);
                Name = Name.Trim();
                VarName = Name;
            }
            this.Name = Name.Replace(StringTable.Get(14331), "");
            this.Name = Name.Replace(StringTable.Get(6195), "");
            this.VarName = this.VarName.Replace(StringTable.Get(14331), "");
            this.VarName = this.VarName.Replace(StringTable.Get(6195), "");

        }
        private string calculateMembershipSecurityString()
        {
            string result = "";
            bool foundTheBox = false;
            var membershipBox = Parent.theProject.boxes.FirstOrDefault(x => x.GUID == this.securityBoxGUID);
            if (membershipBox != null)
            {
                result = StringTable.Get(18738) + membershipBox.Name + StringTable.Get(29716) + membershipBox.Name + StringTable.Get(15926) + membershipBox.signinSecureCol
                                + StringTable.Get(29763) + this.securityLevel;
                foundTheBox = true;
            }
            if (foundTheBox == false)
            {
                string s = StringTable.Get(37779) + this.Name + StringTable.Get(16089) + this.securityLevel + StringTable.Get(16136);
                wpfMessageBox mb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, s);
                logger.logError(s);
                mb.ShowDialog();
                result = StringTable.Get(29605);
            }
            return result;
        }

        public string validationCSHarp()
        {
            if (this.itemType == StringTable.Get(9928))                                     // 'passwords have no validation
                return "";
            else                                                                    // 'must be a text area or textbox or file with form name of fieldname
                return StringTable.Get(37796) + this.displayName + StringTable.Get(37845);
        }

        public string CheckIfPublicOrProtectedItem()
        {
            string result = "";
            if (this.securityLevel > 0)
            {
                result = StringTable.Get(37856) + this.calculateMembershipSecurityString()
                                            + StringTable.Get(37883) + this.Name
                                            + StringTable.Get(37950);
            }
            else
            {
                result = StringTable.Get(38007) + this.Name
                                        + StringTable.Get(38032);
            }
            return result;
        }

        public string getTableHeader(dbTable theTable, string successPage, string detailFile)
        {
            string result = "";
            string theNestSQ = StringTable.Get(38041);
            if (this.securityLevel > 0) //' membership only
            {
                theNestSQ = StringTable.Get(38066)
                                                    + this.calculateMembershipSecurityString()
                                            + StringTable.Get(38085);
            }//' end membership only
            string selectItem = this.VarName;
            if (this.castAsDecimal)
            {
                selectItem = StringTable.Get(38126) + this.VarName
                        + StringTable.Get(38143);

            }//' end format
            if (this.sortByColumn)  //' sortByThisColumn
            {
                mainAppWindow.sitePage.customJS += StringTable.Get(38176)
                                                               + this.Parent.tableWrapperDivID
                                                               + StringTable.Get(38207)
                                                               + this.Parent.tableWrapperDivID
                                                               + StringTable.Get(38248);
                result = StringTable.Get(38313)
                                                        + this.VarName + StringTable.Get(38342) + this.VarName + StringTable.Get(38437)
                                                        + selectItem
                                                        + StringTable.Get(38506) + detailFile + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                        + StringTable.Get(38589) + successPage + StringTable.Get(38620)
                                                        + this.Parent.tableWrapperDivID + StringTable.Get(38651) + this.displayName + StringTable.Get(38664)
                                                        + this.VarName + StringTable.Get(38437)
                                                        + selectItem
                                                        + StringTable.Get(38789) + detailFile + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                        + StringTable.Get(38589) + successPage + StringTable.Get(38620)
                                                        + this.Parent.tableWrapperDivID + StringTable.Get(38651) + this.displayName + StringTable.Get(38854);
            }
            else if (!this.dbColType)   //'nonDB column
            {
                result = StringTable.Get(38879) + this.VarName + StringTable.Get(38958);
            }
            else
            {
                result = StringTable.Get(38879) + this.VarName + StringTable.Get(17110) + this.displayName + StringTable.Get(38981);
            }
            theNestSQ = theNestSQ.Replace(StringTable.Get(38041), result);
            return theNestSQ;
        }

        // a row cell of this column, shown only to whom its header is shown (getTableHeader), so the row keeps its columns
        public string getSecuredCell(string cell)
        {
            if (this.securityLevel > 0)
            {
                return StringTable.Get(38066) + this.calculateMembershipSecurityString() + StringTable.Get(38085).Replace(StringTable.Get(38041), cell);
            }
            return cell;
        }

        public string getQueryHeader(qsQuery theQuery, string successPage, string detailFile)
        {
            string result = "";
            string theNestSQ = StringTable.Get(38041);
            if (this.securityLevel > 0) //' membership only
            {
                theNestSQ = StringTable.Get(38066) + this.calculateMembershipSecurityString()
                                            + StringTable.Get(38085);
            }//' end membership only
            
            result = StringTable.Get(38879) + this.VarName + StringTable.Get(17110) + this.displayName + StringTable.Get(38981);


            theNestSQ = theNestSQ.Replace(StringTable.Get(38041), result);
            return theNestSQ;
        }

        public string getFilterInput(dbTable theTable, string successPage, string detailFile, bool surpressWhereClause)
        {
            string result = "";
            string theNestSQ = StringTable.Get(38041);
            if (this.securityLevel > 0) //' membership only
            {
                theNestSQ = StringTable.Get(39000) + this.calculateMembershipSecurityString()
                                            + StringTable.Get(38085);
            }//' end membership only
            if (this.filterByColumn) //' must filterByColumn
            {
                if (Parent.theDivBox.displayFilters)
                {
                    mainAppWindow.sitePage.filterInputs += StringTable.Get(39021) + theTable.Name + StringTable.Get(1347) + this.VarName
                                                        + StringTable.Get(13792) + theTable.Name + StringTable.Get(1347) + this.VarName
                                                        + StringTable.Get(39044) + theTable.Name + StringTable.Get(1347) + this.VarName
                                                        + StringTable.Get(39113);
                    if (this.filterByText)   //' filter as text
                    {
                        result = StringTable.Get(39134)
                                            + this.VarName + StringTable.Get(39211) + theTable.Name + StringTable.Get(1347) + this.VarName
                                             + StringTable.Get(39238) + theTable.Name + StringTable.Get(1347) + this.VarName
                                             + StringTable.Get(39259) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39308)
                                             + detailFile + StringTable.Get(1347) + this.Parent.tableWrapperDivID + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                             + StringTable.Get(39354) + successPage + StringTable.Get(39365) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39573);
                    }
                    else if (this.listListType)
                    {
                        result = createJSfilterFromListTableSingleQuote(theTable, detailFile, successPage);
                    }
                    else
                    {
                        result = createJSfilterFromListTable(theTable, detailFile, successPage);
                    }
                }//'Add filter inputs
                else if (surpressWhereClause)//' surpresWhereClause
                {
                    if (Parent.theDivBox.displayFilters)            //' displayFilters
                    {
                        result = StringTable.Get(39134) + this.VarName + StringTable.Get(39747);
                    }//' end display
                }
            }//'must filterByColumn
            else if (surpressWhereClause)//' surpresWhereClause
            {
                if (Parent.theDivBox.displayFilters)            //' displayFilters
                {
                    result = StringTable.Get(39134) + this.VarName + StringTable.Get(39747);
                }//' end display
            }
            theNestSQ = theNestSQ.Replace(StringTable.Get(38041), result);
            return theNestSQ;
        }
        public string getCardFilterInput(dbTable theTable, string successPage, string detailFile)
        {
            string result = "";
            string theNestSQ = StringTable.Get(38041);
            if (this.filterByColumn) //' must filterByColumn
            {
                if (Parent.theDivBox.displayFilters)
                {
                    mainAppWindow.sitePage.filterInputs += StringTable.Get(39021) + theTable.Name + StringTable.Get(1347) + this.VarName
                                                        + StringTable.Get(13792) + theTable.Name + StringTable.Get(1347) + this.VarName
                                                        + StringTable.Get(39044) + theTable.Name + StringTable.Get(1347) + this.VarName
                                                        + StringTable.Get(39113);
                    if (this.filterByText)   //' filter as text
                    {
                        result = StringTable.Get(39766)
                                            + this.VarName + StringTable.Get(39795) + theTable.Name + StringTable.Get(1347) + this.VarName
                                             + StringTable.Get(39238) + theTable.Name + StringTable.Get(1347) + this.VarName
                                             + StringTable.Get(39259) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39308)
                                             + detailFile + StringTable.Get(1347) + this.Parent.tableWrapperDivID + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                             + StringTable.Get(39354) + successPage + StringTable.Get(39365) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39830)
                                             + inputSize + StringTable.Get(39855);
                    }
                    else if (this.listListType)
                    {
                        result = createJSFromListTableSingleQuoteRequried(theTable, detailFile, successPage);
                    }
                    else
                    {
                        result = createJSfilterFromListTableForForm(theTable, detailFile, successPage);
                    }
                }//' Add filter inputs
            }//' must filterByColumn
          
            theNestSQ = theNestSQ.Replace(StringTable.Get(38041), result);
            return theNestSQ;
        }

        public string getPostFilter(dbTable theTable)
        {
            string theSQ2 = "";
            if (this.filterByColumn)
            {
                string fBy = theTable.Name + StringTable.Get(1347) + this.VarName;
                if (this.filterByText)   //' filter as text
                {

                    string theAlt = StringTable.Get(39878) + fBy + StringTable.Get(39901);
                    if (!this.startsWithFilter)
                    {
                        theAlt = StringTable.Get(8768) + theAlt;
                    }   //'startsWithFilter
                    {
                        theSQ2 = theSQ2 + StringTable.Get(39912) + fBy + StringTable.Get(39935) + this.VarName + StringTable.Get(39992) + theAlt + StringTable.Get(40007);
                    }
                }
                else//' Must be dropdown type
                {
                    if ((this.cascadeItemName != StringTable.Get(12036)))  //' cascades off depItem
                    {
                        var depItem = Parent.items.Where(item => item.Name == this.cascadeItemName).FirstOrDefault();
                        if (depItem != null)
                        {
                            string theDepFilter = StringTable.Get(40024)
                                                                            + theTable.Name + StringTable.Get(1347) + depItem.VarName
                                                                            + StringTable.Get(40053) + theTable.Name + StringTable.Get(1347) + depItem.VarName
                                                                            + StringTable.Get(40082) + fBy + StringTable.Get(40111)
                                                                            + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(40154)
                                                                            + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(40181);
                            mainAppWindow.sitePage.cascadeFilter = mainAppWindow.sitePage.cascadeFilter + theDepFilter;
                        }
                    }// 'cascades off depItem
                    if (this.listListType)   //' JS SQL
                    {
                        theSQ2 = theSQ2 + StringTable.Get(39912) + fBy + StringTable.Get(40188) + fBy
                                                                   + StringTable.Get(40277) + this.VarName + StringTable.Get(40390);
                    }
                    else//' Option type
                    {
                        theSQ2 = theSQ2 + StringTable.Get(39912) + fBy + StringTable.Get(39935) + this.VarName
                            + StringTable.Get(40517) + fBy + StringTable.Get(40548);
                    }
                }
            }
            return theSQ2;
        }

        public string getCardPostFilter(dbTable theTable)
        {
            string theSQ = "";
            if (this.filterByColumn)
            {
                if (this.filterByText)  //' filter as text
                {
                    string fBy = StringTable.Get(40573) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39901);
                    string theAlt = StringTable.Get(8768) + fBy;
                    if (this.startsWithFilter)
                    {
                        theAlt = StringTable.Get(39878) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39901);

                    }// 'startsWithFilter
                    theSQ = StringTable.Get(39912) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39935) + this.VarName + StringTable.Get(39992) 
                        + theAlt + StringTable.Get(40007);
                }
                else   //' Must be dropdown type
                {
                    theSQ = StringTable.Get(39912) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(39935) 
                        + this.VarName + StringTable.Get(40517) + theTable.Name + StringTable.Get(1347) + this.VarName + StringTable.Get(40548);
                }
            }
            return theSQ;
        }

        public string createJSfilterFromListTable(dbTable theTable, string detailPage, string successPageFileName)
        {
            string result = StringTable.Get(39134) + this.Name + StringTable.Get(17110); //' initialize form objects
            if (this.listDisplayColumn == StringTable.Get(9836))    // ' displayColumn not set use the selectedColumn
            {
                this.listDisplayColumn = this.listSelectedColumn;
            }

            result = result + StringTable.Get(40598) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                      + StringTable.Get(40627) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                      + StringTable.Get(40644) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                      + StringTable.Get(39308) + detailPage + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                                      + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                                                      + StringTable.Get(39354) + successPageFileName + StringTable.Get(40707);
            result += StringTable.Get(40826)
                                    + this.listSelectedColumn + StringTable.Get(27678);                                     //' add to the select Column
            if ((this.listSelectedColumn != this.listDisplayColumn))        //' not the same as selectedColumn
            {
                result = result + StringTable.Get(40863) + this.listDisplayColumn + StringTable.Get(27678);
            }
            result = result + StringTable.Get(40870) + this.listSelectedTable + StringTable.Get(27678);     //'select column
            if (!string.IsNullOrEmpty(this.listWhereClause))
            {
                result = result + StringTable.Get(40885) + this.listWhereClause;
            }
            if ((this.cascadeItemName != StringTable.Get(12036)))                          // ' cascades off depItem
            {
                var depItem = Parent.items.Where(item => item.Name == this.cascadeItemName).FirstOrDefault();
                if (depItem != null)
                {
                    if (depItem.filterByColumn)
                    {
                        if (String.IsNullOrEmpty(this.listWhereClause))
                        {
                            result = result + StringTable.Get(40902)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(40931) + depItem.dbColumn.Name + StringTable.Get(40994)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41025);
                        }
                        else
                        {
                            result = result + StringTable.Get(40902)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41070) + depItem.dbColumn.Name + StringTable.Get(40994)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41025);
                        }
                    }
                }
            }
            if (this.listIsUnique)
            {
                result = result + StringTable.Get(41129) + this.listSelectedColumn + StringTable.Get(27678);
            }
            if ((this.listOrderbyColumn != StringTable.Get(9836)))
            {

                result = result + StringTable.Get(41152) + this.listOrderbyColumn + StringTable.Get(27678);
                string sortOrder = StringTable.Get(41175);
                if (this.listDescending == true)
                {
                    sortOrder = StringTable.Get(41186);
                }
                result = result + sortOrder;
            }
            result = result + StringTable.Get(41199);
            result = result + StringTable.Get(41393) + this.listSelectedColumn + StringTable.Get(41492)
                + theTable.Name + StringTable.Get(1347) + this.Name + StringTable.Get(41517)
                + this.listSelectedColumn + StringTable.Get(41673) + this.listDisplayColumn + StringTable.Get(41726);
            result = result + StringTable.Get(41757);
            return result;
        }
        public string createJSfilterFromListTable(qsQuery theQuery, string detailPage, string successPageFileName)
        {
            string result = StringTable.Get(39134) + this.Name + StringTable.Get(17110); //' initialize form objects
            if (this.listDisplayColumn == StringTable.Get(9836))    // ' displayColumn not set use the selectedColumn
            {
                this.listDisplayColumn = this.listSelectedColumn;
            }

            result = result + StringTable.Get(40598) + theQuery.Name + StringTable.Get(1347) + this.Name
                                                                      + StringTable.Get(40627) + theQuery.Name + StringTable.Get(1347) + this.Name
                                                                      + StringTable.Get(40644) + theQuery.Name + StringTable.Get(1347) + this.Name
                                                                      + StringTable.Get(39308) + detailPage + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                                      + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                                                      + StringTable.Get(39354) + successPageFileName + StringTable.Get(40707);
            result += StringTable.Get(40826)
                                    + this.listSelectedColumn + StringTable.Get(27678);                                     //' add to the select Column
            if ((this.listSelectedColumn != this.listDisplayColumn))        //' not the same as selectedColumn
            {
                result = result + StringTable.Get(40863) + this.listDisplayColumn + StringTable.Get(27678);
            }
            result = result + StringTable.Get(40870) + this.listSelectedTable + StringTable.Get(27678);     //'select column
            if (!string.IsNullOrEmpty(this.listWhereClause))
            {
                result = result + StringTable.Get(40885) + this.listWhereClause;
            }
            if ((this.cascadeItemName != StringTable.Get(12036)))                          // ' cascades off depItem
            {
                var depItem = Parent.items.Where(item => item.Name == this.cascadeItemName).FirstOrDefault();
                if (depItem != null)
                {
                    if (depItem.filterByColumn)
                    {
                        if (String.IsNullOrEmpty(this.listWhereClause))
                        {
                            result = result + StringTable.Get(40902)
                                                                      + theQuery.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(40931) + depItem.dbColumn.Name + StringTable.Get(40994)
                                                                      + theQuery.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41025);
                        }
                        else
                        {
                            result = result + StringTable.Get(40902)
                                                                      + theQuery.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41070) + depItem.dbColumn.Name + StringTable.Get(40994)
                                                                      + theQuery.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41025);
                        }
                    }
                }
            }
            if (this.listIsUnique)
            {
                result = result + StringTable.Get(41129) + this.listSelectedColumn + StringTable.Get(27678);
            }
            if ((this.listOrderbyColumn != StringTable.Get(9836)))
            {

                result = result + StringTable.Get(41152) + this.listOrderbyColumn + StringTable.Get(27678);
                string sortOrder = StringTable.Get(41175);
                if (this.listDescending == true)
                {
                    sortOrder = StringTable.Get(41186);
                }
                result = result + sortOrder;
            }
            result = result + StringTable.Get(41199);
            result = result + StringTable.Get(41393) + this.listSelectedColumn + StringTable.Get(41492)
                + theQuery.Name + StringTable.Get(1347) + this.Name + StringTable.Get(41517)
                + this.listSelectedColumn + StringTable.Get(41673) + this.listDisplayColumn + StringTable.Get(41726);
            result = result + StringTable.Get(41757);
            return result;
        }

        public string createJSfilterFromListTableForForm(dbTable theTable, string detailPage, string successPageFileName)
        {
            string result = StringTable.Get(39766) + this.Name + StringTable.Get(41832); //' initialize form objects
            if (this.listDisplayColumn == StringTable.Get(9836))    // displayColumn not set use the selectedColumn
            {
                this.listDisplayColumn = this.listSelectedColumn;
            }

            result = result + StringTable.Get(41845) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                          + StringTable.Get(40627) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                          + StringTable.Get(40644) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                          + StringTable.Get(39308) + detailPage + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                                          + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                                                          + StringTable.Get(39354) + successPageFileName + StringTable.Get(40707);
            result = result + StringTable.Get(40826)
                                    + this.listSelectedColumn + StringTable.Get(27678);                                     //' add to the select Column
            if ((this.listSelectedColumn != this.listDisplayColumn))        // not the same as selectedColumn
            {
                result = result + StringTable.Get(40863) + this.listDisplayColumn + StringTable.Get(27678);
            }
            result = result + StringTable.Get(40870) + this.listSelectedTable + StringTable.Get(27678);     //'select column
            if (!string.IsNullOrEmpty(this.listWhereClause))
            {
                result = result + StringTable.Get(41876) + this.listWhereClause;
            }
            if ((this.cascadeItemName != StringTable.Get(12036)))                          // 'cascades off depItem
            {
                var depItem = Parent.items.Where(item => item.Name == this.cascadeItemName).FirstOrDefault();
                if (depItem != null)
                {
                    if (depItem.filterByColumn)
                    {
                        if (String.IsNullOrEmpty(this.listWhereClause))
                        {
                            result = result + StringTable.Get(40902)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(40931) + depItem.dbColumn.Name + StringTable.Get(40994)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41025);
                        }
                        else
                        {
                            result = result + StringTable.Get(40902)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41070) + depItem.dbColumn.Name + StringTable.Get(40994)
                                                                      + theTable.Name + StringTable.Get(1347) + depItem.VarName + StringTable.Get(41025);
                        }
                    }
                }
            }
            if (this.listIsUnique)
            {
                result = result + StringTable.Get(41129) + this.listSelectedColumn + StringTable.Get(27678);
            }
            if ((this.listOrderbyColumn != StringTable.Get(9836)))
            {

                result = result + StringTable.Get(41152) + this.listOrderbyColumn + StringTable.Get(27678);
                string sortOrder = StringTable.Get(41175);
                if (this.listDescending == true)
                {
                    sortOrder = StringTable.Get(41186);
                }
                result = result + sortOrder;
            }
            result = result + StringTable.Get(41891);
            result = result + StringTable.Get(41393) + this.listSelectedColumn + StringTable.Get(41492)
                + theTable.Name + StringTable.Get(1347) + this.Name + StringTable.Get(42085)
                + this.listSelectedColumn + StringTable.Get(41673) + this.listDisplayColumn + StringTable.Get(41726);
            result = result + StringTable.Get(42229);
            return result;
        }
        public string createJSfilterFromListTableSingleQuote(dbTable theTable, string detailPage, string successPageFileName)
        {
            string result = StringTable.Get(39134) + this.Name + StringTable.Get(17110); //' initialize form objects
            if (!string.IsNullOrEmpty(this.listList))
            {
                string[] theOptions = this.listList.Split(new char[]{'\r','\n'},StringSplitOptions.RemoveEmptyEntries);

                //' 'create Select List
                result = result + StringTable.Get(41845) + theTable.Name + StringTable.Get(1347) + this.Name
                                                           + StringTable.Get(40627) + theTable.Name + StringTable.Get(1347) + this.Name
                                                           + StringTable.Get(40644) + theTable.Name + StringTable.Get(1347) + this.Name
                                                           + StringTable.Get(39308) + detailPage + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                           + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                                           + StringTable.Get(39354) + successPageFileName + StringTable.Get(42292);
                foreach (string option in theOptions)
                {
                    string optionDisplay = option;
                    string optionValue = optionDisplay;
                    string optionPrefix = StringTable.Get(42367);

                    if (optionDisplay.Contains(StringTable.Get(42372)))
                    {
                        string prefixTag = ExtesionMethods.getStrBetweenTags(optionDisplay, StringTable.Get(42372), StringTable.Get(1963), false);
                        optionPrefix = prefixTag.Trim();
                        if (optionPrefix.Length == 1)
                        {
                            optionPrefix += StringTable.Get(8317);
                        }
                        optionDisplay = optionDisplay.Replace(StringTable.Get(42372) + prefixTag + StringTable.Get(1963), "");
                        optionValue = optionDisplay;
                    }

                    if (optionDisplay.Contains(StringTable.Get(42391)))
                    {
                        string listTag = ExtesionMethods.getStrBetweenTags(optionDisplay, StringTable.Get(42391), StringTable.Get(1963), false);
                        optionDisplay = optionDisplay.Replace(StringTable.Get(42391) + listTag + StringTable.Get(1963), "");
                        optionValue = StringTable.Get(42406) + ExtesionMethods.getStrBetweenTags(listTag, StringTable.Get(42411), StringTable.Get(42418), false).Trim()
                                    + StringTable.Get(42425) + ExtesionMethods.getStrBetweenTags(listTag, StringTable.Get(42418), "", false).Trim();
                        optionPrefix = "";
                    }

                    if (optionDisplay.Contains(StringTable.Get(42432)))
                    {
                        optionValue = ExtesionMethods.getStrBetweenTags(optionDisplay, StringTable.Get(42432), StringTable.Get(1963), false);
                        optionDisplay = optionDisplay.Replace(StringTable.Get(42432) + optionValue + StringTable.Get(1963), "");
                    }

                    result = result + StringTable.Get(42449) + optionPrefix + optionValue.Trim() + StringTable.Get(42502)
                                        + theTable.Name + StringTable.Get(1347) + this.Name + StringTable.Get(42529)
                                        + optionPrefix + optionValue.Trim() + StringTable.Get(42654) + optionDisplay + StringTable.Get(42683);
                }
                result = result + StringTable.Get(42702);
                //' close the select
            }
            else
            {
                result = result + StringTable.Get(42735)
                                                + theTable.Name
                                                + StringTable.Get(42820)
                                                + this.Name
                                                + StringTable.Get(42861);
            }
            return result;
        }

        public string createJSFromListTableSingleQuoteRequried(dbTable theTable, string detailPage, string successPageFileName)
        {
            string result = StringTable.Get(39766) + this.Name + StringTable.Get(41832);//' initialize form objects
            if (!String.IsNullOrEmpty(this.listList))
            {

                string[] theOptions = this.listList.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                // open the select, required or not
                {
                    result = result + StringTable.Get(41845) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                    + StringTable.Get(40627) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                    + StringTable.Get(40644) + theTable.Name + StringTable.Get(1347) + this.Name
                                                                    + StringTable.Get(39308) + detailPage + StringTable.Get(1347) + this.Parent.tableWrapperDivID
                                                                    + StringTable.Get(39321) + this.Parent.tableWrapperDivID
                                                                    + StringTable.Get(39354) + successPageFileName + StringTable.Get(42292);
                }
                foreach (string option in theOptions)
                {
                    string optionValue = option;
                    string optionDisplay = optionValue;
                    if (optionValue.Contains(StringTable.Get(42432)))
                    {
                        optionDisplay = ExtesionMethods.getStrBetweenTags(optionValue, StringTable.Get(42432), StringTable.Get(1963), false);
                    }
                    result = result + StringTable.Get(42449) + optionDisplay.Trim() + StringTable.Get(42502)
                                                    + theTable.Name + StringTable.Get(1347) + this.Name + StringTable.Get(42876)
                                                    + optionDisplay.Trim() + StringTable.Get(42654) + optionValue.Replace(StringTable.Get(42432) + optionDisplay + StringTable.Get(1963), "").Trim() + StringTable.Get(42683);
                }
                result = result + StringTable.Get(42989);
                //'close the select
            }
            else
            {
                result = result + StringTable.Get(42735)
                                                + theTable.Name
                                                + StringTable.Get(42820)
                                                + this.Name
                                                + StringTable.Get(42861);
            }
            return result;
        }
        public string getCss()
        {
            string result = "";
            if (!(String.IsNullOrEmpty(this.columnWidth)))
            {
                if (String.IsNullOrEmpty(this.columnWidthScale))
                {
                    this.columnWidthScale = StringTable.Get(12766);
                }
                result = result + StringTable.Get(43022) + this.columnWidth + this.columnWidthScale + StringTable.Get(43037);
            }
            if (!String.IsNullOrEmpty(this.columnFontWeight))
            {
                if (this.columnFontWeight != StringTable.Get(12766))
                {
                    result = result + StringTable.Get(43042) + this.columnFontWeight + StringTable.Get(43037);
                }
            }
            if (!(String.IsNullOrEmpty(this.columnFontStyle)))
            {
                result = result + StringTable.Get(43069) + this.columnFontStyle + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnFontVariant)))
            {
                result = result + StringTable.Get(43094) + this.columnFontVariant + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnBackGColour)))
            {

                result = result + StringTable.Get(43123) + this.columnBackGColour + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnForeGColour)))
            {
                result = result + StringTable.Get(43162) + this.columnForeGColour + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnTextAlign)))
            {
                result = result + StringTable.Get(43179) + this.columnTextAlign + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnTextDecoration)))
            {
                result = result + StringTable.Get(43204) + this.columnTextDecoration + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnTextTransform)))
            {
                result = result + StringTable.Get(43239) + this.columnTextTransform + StringTable.Get(43037);
            }
            if (!(String.IsNullOrEmpty(this.columnAdditionalCSS)))
            {
                result = result + this.columnAdditionalCSS;
            }
            return result;
        }

        public string PrepareForNumericColumn(string SortClause)
        {
            string result = StringTable.Get(6413) + VarName + StringTable.Get(43272) + SortClause + StringTable.Get(19949) + VarName + StringTable.Get(43281);
            if ((!(this.dbColumn.dataType == null)) && (this.dbColType==true)) //'needs to be decimal type
            {
                dbTable sourceTable = Parent.theProject.dbTables.Find(t => t.GUID == Parent.sourceGUID);
                dataSetClass theDataSet = sourceTable.tableDataSetList.Find(d => d.Name == this.Name);
                string theDataType = this.dbColumn.dataType;

                if (theDataType == StringTable.Get(43288) || theDataType == StringTable.Get(43311) || theDataType == StringTable.Get(43336)
                    || theDataType == StringTable.Get(43361) || theDataType == StringTable.Get(43386))
                {
                    var theSettingsFile = logger.loadXML(helpers_extensions.fileDirIO.settingsDir
                                                                + StringTable.Get(43496));
                    var theNumberPlacesElements = theSettingsFile.Elements(StringTable.Get(43535));
                    var theNumberPlaces = theNumberPlacesElements.Where(s => (string)s.Element(StringTable.Get(71993)) == theDataSet.digitGrouping).FirstOrDefault();
                    if (theNumberPlaces != null)
                    {
                        {
                            result = StringTable.Get(6413) + VarName + StringTable.Get(43548) + SortClause
                                                                   + StringTable.Get(19949) + VarName
                                                                   + StringTable.Get(43585) + theDataSet.decimalPlaces
                                                                   + StringTable.Get(43588) + (string)theNumberPlaces.Element(StringTable.Get(43593))
                                                                   + StringTable.Get(43628) + (string)theNumberPlaces.Element(StringTable.Get(43635))
                                                                   + StringTable.Get(43672);
                        }
                    }
                    else
                    {
                        {
                            result = StringTable.Get(6413) + VarName + StringTable.Get(43548) + SortClause
                                                                  + StringTable.Get(19949) + VarName + StringTable.Get(43585)
                                                                  + theDataSet.decimalPlaces + StringTable.Get(43685);
                        }
                    }
                    if (theDataSet.negativeNumberFormat == StringTable.Get(43696))
                    {
                        result = result + StringTable.Get(43707)
                                                               + VarName + StringTable.Get(43730) + VarName + StringTable.Get(43763) + VarName + StringTable.Get(43812);
                    }
                }
                else if (theDataType == StringTable.Get(43411) || theDataType == StringTable.Get(43438))
                {
                    var theSettingsFile = logger.loadXML(helpers_extensions.fileDirIO.settingsDir
                                                                + StringTable.Get(43496));
                    var theNumberPlacesElements = theSettingsFile.Elements(StringTable.Get(43535));
                    var theNumberPlaces = theNumberPlacesElements.Where(s => (string)s.Element(StringTable.Get(71993)) == theDataSet.digitGrouping).FirstOrDefault();
                    if (theNumberPlaces != null)
                    {
                        {
                            result = StringTable.Get(6413) + VarName + StringTable.Get(43548) + SortClause
                                                                   + StringTable.Get(19949) + VarName
                                    + StringTable.Get(43585) + theDataSet.decimalPlaces + StringTable.Get(43588) 
                                    + (string)theNumberPlaces.Element(StringTable.Get(43593))
                                                                   + StringTable.Get(43628) 
                                                                   + (string)theNumberPlaces.Element(StringTable.Get(43635))
                                                                   + StringTable.Get(43672);
                        }
                    }
                    else
                    {
                        {
                            result = StringTable.Get(6413) + VarName + StringTable.Get(43548) + SortClause
                                                                   + StringTable.Get(19949) + VarName + StringTable.Get(43585)
                                                                   + theDataSet.decimalPlaces + StringTable.Get(43685);
                        }
                    }
                    if ((theDataSet.negativeNumberFormat == StringTable.Get(43696)))
                    {
                        result = result + StringTable.Get(43707)
                                                               + VarName + StringTable.Get(43730) + VarName
                                                               + StringTable.Get(43763) + VarName + StringTable.Get(43812);
                    }
                }
                else if (theDataType == StringTable.Get(43465))
                {
                    result = StringTable.Get(6413) + VarName + StringTable.Get(43833)
                                                           + theDataSet.dateTimeFormat
                                                           + StringTable.Get(43852)
                                                           + SortClause + StringTable.Get(19949)
                                                           + VarName +
                                                           StringTable.Get(30884);
                }
            }
            return result;
        }

        // PHP the generator puts into a box for this item: $VarName for the row's value ("value"), the variable name ("foreColor": $name', "userVariableName": ?name?)
        public string getOutputField(string what)
        {
            if (what == "value")
            {
                return getPhpVariable();
            }
            if (what == "userVariableName")    // the row's variable, its name between ? and ? for ItemFieldText
            {
                return "$" + VarName + " = $row['" + Name + "']; // ?" + VarName + "?\r\n";
            }
            return "$" + VarName + "'";
        }

        // PHP that sets the item's variable for the current row
        public string getPhpVariable()
        {
            if (isUserItem)
            {
                return "$" + VarName + " = " + sitePage.parseExpression(userExpression, "php") + ";\r\n";
            }
            if (!dbColType)
            {
                return "";
            }
            return "$" + VarName + " = $row['" + Name + "'];\r\n";
        }

        // label cell of the item in add/edit forms
        public string getLabelCell()
        {
            return "<td class='label'>" + displayName + "</td>";
        }

        // what the item fields in Items/ read; nothing in this product fills them
        public string pk { get; set; }
        public List<ItemOption> options = new List<ItemOption>();
        public string displayAs { get; set; }
        public string additionalData { get; set; }
    }
}
namespace mainAppWindow
{
    // an option of an item that offers several values (qsItem.options)
    public class ItemOption
    {
        public int displayOrder { get; set; }
        public string Value { get; set; }
    }
}
