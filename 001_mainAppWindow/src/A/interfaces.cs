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
    void saveLayouts(string pageName, pageDivBox divBox);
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
