namespace A {
  using System;
  using System.Collections.Generic;
  using System.Xml.Linq;
  using mainAppWindow;
  internal interface ILanguageOutput {
    void getdbCardDataBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void getdbTableDataBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void getdbTableChildDataBox(qsBox box, string pageName);
    void getdbQueryDataBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void getdbQueryCardDataBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void getAddEditBox(qsBox box);
    void generateEditorConfigBox(qsBox box);
    void getDeleteBox(qsBox box);
    void getDetailBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void getQueryDetailBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void generateConfigFile(XElement conn, string outPHPfile, bool withEditor);
    void getMenuBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
    void getSigninBox(qsBox box, string pageName, mainAppWindow.pageDivBox divBox);
  }
  internal delegate void CH(IntPtr lpParameter, int TimerOrWaitFired);
  internal class FF {
    internal static Dictionary<string, int> A;
    internal static Dictionary<string, int> B;
    internal static Dictionary<string, int> C;
    internal static Dictionary<string, int> D;
    internal static Dictionary<string, int> E;
    internal static Dictionary<string, int> F;
    internal static Dictionary<string, int> G;
    internal static Dictionary<string, int> H;
    internal static Dictionary<string, int> I;
    internal static Dictionary<string, int> J;
    internal static Dictionary<string, int> K;
  }
  internal interface IItemField {
    string Display(int index);
    string getAdditionalItem();
    string addInputCell(bool forEdit);
    string getPostVar();
  }
  internal enum KF : int {
    A = 0,
    B = 0b_0001,
    C = 0b_0010,
  }
  internal enum LF : int {
    A,
    B,
    C,
  }
  [Flags]
  internal enum MF : int {
    A = 0,
    B = 0b_0000_0000_0000_0000_0000_0000_000_1,
    C = 0b_0000_0000_0000_0000_0000_0000_00_10,
    D = 0b_0000_0000_0000_0000_0000_0000_0_100,
    E = 6,
    F = 0b_0000_0000_0000_0000_0000_0000_0100_0,
    G = 16,
    H = 32,
    I = 64,
    J = 128,
    K = 256,
    L = 512,
    M = 1024,
    N = 2048,
    O = 4096,
    P = 8192,
    Q = 16384,
    R = 32768,
    S = 65536,
    T = 131072,
    U = 262144,
    V = 524288,
    W = 1048576,
    X = 2097152,
    Y = 4194304,
    Z = 8388608,
    AB = 16777216,
    BB = 33554432,
    CB = 67108864,
    DB = 134217728,
    EB = 268435456,
    FB = 536870912,
    GB = 36352,
    HB = 302182720,
    IB = 641728512,
    JB = 33685760,
  }
  internal interface IBoxLayout {
    void saveLayouts(string tab, pageDivBox divBox);
    void returnLayoutXML(XElement element);
  }
  [Flags]
  internal enum NF : int {
    A,
    B = 0b1,
    C = 0b10,
    D = 0b100,
    E = 0b1000,
    F = 0b1_0000,
    G = 0b10_0000,
    H = 0b100_0000,
    I = A|B|C|D|E|F|G|H,
  }
  internal enum OF : int {
    A,
    B = 0b0000_0000_0000_0000_0000_0000_0000_0001,
    C = 0b0000_0000_0000_0000_0000_0000_0000_0010,
    D = 0b0000_0000_0000_0000_0000_0000_0000_0100,
    E = 0b0000_0000_0000_0000_0000_0000_0000_1000,
    F = 0b0000_0000_0000_0000_0000_0000_0001_0000,
    G = 0b0000_0000_0000_0000_0000_0000_0010_0000,
    H = 0b0000_0000_0000_0000_0000_0000_0100_0000,
    I = 0b0000_0000_0000_0000_0000_0000_1000_0000,
    J = 0b0000_0000_0000_0000_0000_0001_0000_0000,
    K = 0b0000_0000_0000_0000_0000_0010_0000_0000,
    L = 0b0000_0000_0000_0000_0000_0100_0000_0000,
    M = 0b0000_0000_0000_0000_0000_1000_0000_0000,
    N = 0b0000_0000_0000_0000_0001_0000_0000_0000,
    O = 0b0000_0000_0000_0000_0010_0000_0000_0000,
    P = 0b0000_0000_0000_0000_0100_0000_0000_0000,
    Q = 0b0000_0000_0000_0000_1000_0000_0000_0000,
    R = 0b0000_0000_0000_0001_0000_0000_0000_0000,
    S = 0b0000_0000_0000_0010_0000_0000_0000_0000,
    T = 0b0000_0000_0000_0100_0000_0000_0000_0000,
    U = 0b0000_0000_0000_1000_0000_0000_0000_0000,
    V = 0b0000_0000_0001_0000_0000_0000_0000_0000,
    W = 0b0000_0000_0010_0000_0000_0000_0000_0000,
    X = 0b0000_0000_0100_0000_0000_0000_0000_0000,
    Y = 0b0000_0000_1000_0000_0000_0000_0000_0000,
    Z = 0b0000_0001_0000_0000_0000_0000_0000_0000,
    AB = 0b0000_0010_0000_0000_0000_0000_0000_0000,
    BB = 0b0000_0100_0000_0000_0000_0000_0000_0000,
    CB = 0b0000_1000_0000_0000_0000_0000_0000_0000,
    DB = 0b0001_0000_0000_0000_0000_0000_0000_0000,
    EB = 0b0010_0000_0000_0000_0000_0000_0000_0000,
    FB = 0b0100_0000_0000_0000_0000_0000_0000_0000,
  }
  internal enum PF : int {
    A = 0,
    B = 1,
    C = 2,
    D = 3,
  }
  internal enum QF : int {
    A = 1,
    B = 2,
    C = 4,
    D = 8,
  }
  [Flags]
  internal enum RF : int {
    A,
    B = 0b1,
    C = 0b10,
    D = 0b100,
    E = 0b0000_0000_1000,
    F = 0b0000_0001_0000,
    G = 0b0000_0010_0000,
    H = 0b0000_0100_0000,
    I = 0b0000_1000_0000,
    J = 0b0001_0000_0000,
    K = 0b0010_0000_0000,
    L = 0b0100_0000_0000,
    M = 0b1000_0000_0000,
    N = 0b0001_0000_0000_0000,
    O = 0b0010_0000_0000_0000,
    P = 0b0100_0000_0000_0000,
    Q = 0b1000_0000_0000_0000,
    R = 0b0001_0000_0000_0000_0000,
    S = 0b0010_0000_0000_0000_0000,
    T = 0b0100_0000_0000_0000_0000,
    U = 0b1000_0000_0000_0000_0000,
    V = 0b0001_0000_0000_0000_0000_0000,
    W = 0b0010_0000_0000_0000_0000_0000,
    X = 0b0100_0000_0000_0000_0000_0000,
    Y = 0b1000_0000_0000_0000_0000_0000,
    Z = 16777213,
    AB = 0b0110_0111_1000_0000,
  }
  internal enum SF : int {
    A,
    B = 0b1,
    C = 0b10,
  }
  internal enum UF : int {
    A = 0,
    B = 1,
  }
  internal delegate void WF(object sender, ItemEventArgs e);
}
namespace mainAppWindow {
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Threading;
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
