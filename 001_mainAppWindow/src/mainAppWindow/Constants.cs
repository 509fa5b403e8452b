namespace mainAppWindow {
  public static class Constants {
    public const string meldaza_version = "1.0.0",
                        MYSQL_DB_TYPE = "MySQL",
                        GROUP_WEBSITE = "Website";
    public const System.Int32 MAX_SAVED_PROJECTS = 8,
                              LINK_PAGE_NONE = 0,
                              LINK_PAGE_MASTER = 1,
                              LINK_MAP_DISPLAY = 2,
                              LINK_TO_PAGE = 3,
                              LINK_IMAGE = 4,
                              LINK_EMAIL = 5,
                              LINK_FILE_DOWNLOAD = 6,
                              LINK_FTP_SERVER = 7,
                              LINK_DETAIL_OVERLAY = 0,
                              LINK_DETAIL_INPAGE = 1,
                              LINK_DETAIL_PAGE = 2,
                              LINK_DETAIL_INLINE = 3;
    public const string BOX_TYPE_DATA = "Data",
                        BOX_TYPE_ADD = "Add",
                        BOX_TYPE_EDIT = "Edit",
                        BOX_TYPE_DELETE = "Delete",
                        BOX_TYPE_DETAIL = "Detail",
                        BOX_TYPE_QUERY = "Query",
                        BOX_TYPE_QUERYDETAIL = "QueryDetail",
                        BOX_TYPE_MENU = "Menu",
                        BOX_TYPE_SIGNIN = "Signin",
                        BOX_TYPE_EXPORT_CSV = "Export_CSV",
                        BOX_TYPE_EXPORT_XML = "Export_XML";
    public const string ITEM_COMPARISON_TYPE_LT = "<  Less than",
                        ITEM_COMPARISON_TYPE_LE = "<= Less than or Equal too",
                        ITEM_COMPARISON_TYPE_EQ = "== Equal too",
                        ITEM_COMPARISON_TYPE_NE = "!= Not Equal too",
                        ITEM_COMPARISON_TYPE_GE = ">= Greater than or Equal too",
                        ITEM_COMPARISON_TYPE_GT = ">  Greater than",
                        ITEM_CONDITIONAL_CLASS_1 = "condition_1",
                        ITEM_CONDITIONAL_CLASS_2 = "condition_2",
                        ITEM_CONDITIONAL_CLASS_3 = "condition_3";
    public const string ITEM_TYPE_TEXT = "Text",
                        ITEM_TYPE_TEXTBOX = "TextBox",
                        ITEM_TYPE_RADIOBUTTON = "RadioButton",
                        ITEM_TYPE_LISTMENU = "ListMenu",
                        ITEM_TYPE_DATE = "Date",
                        ITEM_TYPE_CHECKBOX = "CheckBox",
                        ITEM_TYPE_FILEUPLOAD = "FileUpload",
                        ITEM_TYPE_READONLY = "ReadOnly",
                        ITEM_TYPE_PASSWORD = "Password",
                        ITEM_TYPE_IMAGE = "Image",
                        ITEM_TYPE_EMAIL = "Email",
                        ITEM_TYPE_LINK = "Link",
                        ITEM_TYPE_DETAIL_LINK = "DetailLink",
                        ITEM_TYPE_PAYPAL_CART_ITEM = "PayPal Cart",
                        ITEM_TYPE_GOOGLE_CART_ITEM = "Google Cart";
    public const string CC_EVENT_OnWriteTags = "OnWriteTags",
                        CC_EVENT_OnFocus = "OnFocus",
                        CC_EVENT_OnBlur = "OnBlur",
                        CC_EVENT_OnClick = "OnClick",
                        CC_EVENT_OnDoubleClick = "OnDoubleClick",
                        CC_EVENT_OnKeyDown = "OnKeyDown",
                        CC_EVENT_OnKeyPress = "OnKeyPress",
                        CC_EVENT_OnKeyUp = "OnKeyUp",
                        CC_EVENT_OnChange = "OnChange",
                        CC_EVENT_OnMouseDown = "OnMouseDown",
                        CC_EVENT_OnMouveMove = "OnMouveMove",
                        CC_EVENT_OnMouseOut = "OnMouseOut",
                        CC_EVENT_OnMouseOver = "OnMouseOver",
                        CC_EVENT_OnMouseUp = "OnMouseUp",
                        CC_EVENT_OnSelect = "OnSelect";
    public const int this_version = 2;
    public enum MyFeatures {
      Printing = 1,
      Professional = 2,
    }
    public enum filterType {
      FILTER_BY_TEXT,
      FILTER_BY_LIST,
      FILTER_BY_TABLE,
    }
  }
  public enum wpfMessageBoxImage {
    Information,
    Question,
    Error,
    OK,
    Alert,
    Default,
  }
}
