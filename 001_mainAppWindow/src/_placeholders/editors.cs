// Placeholder declarations until issue 7 (001 windows, tree nodes and editors) lands: only the signatures the
// callers use (notes 04 §4, 01 §4.3); every body throws NotImplementedException.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using A;

namespace mainAppWindow
{
    public class dataBoxEditor_UC : UserControl
    {
        public void setUp(M box) { throw new NotImplementedException(); }
    }

    public class EditItemDataBox : UserControl
    {
        public void setUpEditorBox(AC item) { throw new NotImplementedException(); }
        public void setUpEditorBox(TIVI_Item_ItemDetails item) { throw new NotImplementedException(); }
    }

    public class TIVI_Item_ItemDetails
    {
        public XElement computeArchetype() { throw new NotImplementedException(); }
    }

    public enum WRDF_enumWRDFContextType { E }

    public class clsAddBoxHelper
    {
        public string dbFile { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public WRDF_enumWRDFContextType WRDF_Context { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public bool loadTextItem() { throw new NotImplementedException(); }
        public bool checkPhotoOnly() { throw new NotImplementedException(); }
        public void CloseCIWDF() { throw new NotImplementedException(); }
    }

    internal static class lb
    {
        public static string builderBoxAddRecord { get { throw new NotImplementedException(); } }
        public static string builderBoxDeleteRecord { get { throw new NotImplementedException(); } }
        public static string builderBoxEditRecord { get { throw new NotImplementedException(); } }
        public static string builderBoxField { get { throw new NotImplementedException(); } }
        public static string builderBoxInputField { get { throw new NotImplementedException(); } }
        public static string builderBoxQuery { get { throw new NotImplementedException(); } }
        public static string builderBoxType { get { throw new NotImplementedException(); } }
        public static string builderBoxUnknown { get { throw new NotImplementedException(); } }
        public static string builderBrowserAdd { get { throw new NotImplementedException(); } }
        public static string builderBrowserPreview { get { throw new NotImplementedException(); } }
        public static string builderDeletePage { get { throw new NotImplementedException(); } }
        public static string builderDeletePageQuestion { get { throw new NotImplementedException(); } }
        public static string builderDeletePageQuestion1 { get { throw new NotImplementedException(); } }
    }

    public partial class treeItemImage
    {
        public TextBlock _imageFileName { get { throw new NotImplementedException(); } }
        public MenuItem _removeImage { get { throw new NotImplementedException(); } }
    }

    public class menuBoxEditor_UC : UserControl
    {
        public void setUp(M box) { throw new NotImplementedException(); }
    }

    public class pageEditor_UC : UserControl
    {
        public void setUp(qsPage page) { throw new NotImplementedException(); }
    }

    public class newProject : Window
    {
        public I theProject { get { throw new NotImplementedException(); } }
        public XElement projectXML { get { throw new NotImplementedException(); } }
    }

    public class newImageFolder : Window
    {
        public newImageFolder(string title) { throw new NotImplementedException(); }
        public TextBox txtFolderName { get { throw new NotImplementedException(); } }
        public TextBox _newFolder { get { throw new NotImplementedException(); } }
    }

    public class projectProperties : Window
    {
        public projectProperties(I project) { throw new NotImplementedException(); }
    }

    public class createNewPage : Window
    {
        public createNewPage(qsGroup group, I project) { throw new NotImplementedException(); }
        public string newPageName { get { throw new NotImplementedException(); } }
        public string existPageName { get { throw new NotImplementedException(); } }
        public string templatePageName { get { throw new NotImplementedException(); } }
        public bool advanceEdit { get { throw new NotImplementedException(); } }
    }

    public class divBoxItem_Editor : Window
    {
        public divBoxItem_Editor(pageDivBoxItem item) { throw new NotImplementedException(); }
    }

    public class dataSetDateTime : UserControl
    {
        public dataSetDateTime(dataSetClass dataSet) { throw new NotImplementedException(); }
        public TextBox pnlDateFormat { get { throw new NotImplementedException(); } }
    }

    public class dataSetNumber : UserControl
    {
        public dataSetNumber(dataSetClass dataSet) { throw new NotImplementedException(); }
    }

    public class treeItemDatabase : UserControl
    {
        public treeItemDatabase(mainProject main) { throw new NotImplementedException(); }
    }

    public class treeItemTable : UserControl
    {
    }

    public class treeItemQuery : UserControl
    {
        public treeItemQuery(I project, mainProject main) { throw new NotImplementedException(); }
        public TreeViewItem treeNode { get; set; }
    }

    public class treeItemQueryBox : UserControl
    {
        public treeItemQueryBox(I project, mainProject main) { throw new NotImplementedException(); }
    }

    public class treeItemQueryDetailBox : UserControl
    {
        public treeItemQueryDetailBox(I project, mainProject main) { throw new NotImplementedException(); }
    }

    public class treeItemPlugIn : UserControl
    {
        public treeItemPlugIn(qsPlugIn plugIn) { throw new NotImplementedException(); }
    }

    public class treeItemDiv : UserControl
    {
    }

    public class treeDivBox : UserControl
    {
        public treeDivBox(pageDivBox divBox) { throw new NotImplementedException(); }
    }

    public class treeDivPlugin : UserControl
    {
        public treeDivPlugin(pageDivPlugin divPlugIn) { throw new NotImplementedException(); }
        public pageDivPlugin pagedivp;
    }

    public class ColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(System.Windows.Media.Color), typeof(ColorPicker));
        public System.Windows.Media.Color SelectedColor { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    public partial class mainProject
    {
        public WebBrowser _theEditor { get { throw new NotImplementedException(); } }
    }

    public partial class publishResults
    {
        public TextBlock txtPublishDir { get { throw new NotImplementedException(); } }
        public TextBlock txtPages { get { throw new NotImplementedException(); } }
        public TextBlock txtConnection { get { throw new NotImplementedException(); } }
        public TextBlock txtEmail { get { throw new NotImplementedException(); } }
        public TextBlock txtScripts { get { throw new NotImplementedException(); } }
        public TextBlock txtCss { get { throw new NotImplementedException(); } }
    }

    public partial class treeItemImageFolder
    {
        public ContextMenu folderActions { get { throw new NotImplementedException(); } }
        public TextBlock folderName { get { throw new NotImplementedException(); } }
        public TextBlock _imageFolderFN { get { throw new NotImplementedException(); } }
        public MenuItem _removeFolder { get { throw new NotImplementedException(); } }
    }

    public partial class plugInEditor
    {
        public Panel ppgBorder { get { throw new NotImplementedException(); } }
    }

    public partial class newSignin
    {
        public ComboBox _cbx_Tables { get { throw new NotImplementedException(); } }
        public ComboBox _cbx_userCol { get { throw new NotImplementedException(); } }
        public ComboBox _cbx_passCol { get { throw new NotImplementedException(); } }
        public ComboBox _cbx_secure { get { throw new NotImplementedException(); } }
        public CheckBox _cbx_passMD5 { get { throw new NotImplementedException(); } }
        public ComboBox _cbx_Pages { get { throw new NotImplementedException(); } }
        public ComboBox _cbx_Pages2 { get { throw new NotImplementedException(); } }
        public TextBox _txtSigninName { get { throw new NotImplementedException(); } }
    }
}

namespace AppData
{
    public class appData
    {
        public List<_cat2case_dataE> _cat2case_data { get { throw new NotImplementedException(); } }
        public class _cat2case_dataE
        {
            public string Name { get { throw new NotImplementedException(); } }
            public string cardLayoutMapping { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        }
    }
}
