using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for divBoxItem_Editor.xaml: the link settings of an item of a box placed in a page div
    /// (pageDivBoxItem), bound to it; the generator reads them (linkType, linkKey, linkPage, master*/map* GUIDs).
    /// </summary>
    public partial class divBoxItem_Editor : Window
    {
        private static readonly List<KeyValuePair<int, string>> linkTypes = new List<KeyValuePair<int, string>>
        {
            new KeyValuePair<int, string>(Constants.LINK_PAGE_NONE, "None"),
            new KeyValuePair<int, string>(Constants.LINK_PAGE_MASTER, "Master table"),
            new KeyValuePair<int, string>(Constants.LINK_MAP_DISPLAY, "Map display"),
            new KeyValuePair<int, string>(Constants.LINK_TO_PAGE, "To page"),
            new KeyValuePair<int, string>(Constants.LINK_IMAGE, "Image"),
            new KeyValuePair<int, string>(Constants.LINK_EMAIL, "E-mail"),
            new KeyValuePair<int, string>(Constants.LINK_FILE_DOWNLOAD, "File download"),
            new KeyValuePair<int, string>(Constants.LINK_FTP_SERVER, "FTP server")
        };

        private pageDivBoxItem theDivBoxItem { get; set; }

        public divBoxItem_Editor(pageDivBoxItem divBoxItem)
        {
            InitializeComponent();
            theDivBoxItem = divBoxItem;
            qsProject project = divBoxItem.parent.box.theProject;
            _cmbLinkType.ItemsSource = linkTypes;
            _cmbLinkKey.ItemsSource = divBoxItem.parent.box.items.Select(item => item.Name).ToList();
            List<string> pages = new List<string> { "" };
            pages.AddRange(project.groups[0].PageList.Select(page => page.Name));
            _cmbLinkPage.ItemsSource = pages;
            _cmbMasterTable.ItemsSource = project.dbTables;
            _cmbMapTable.ItemsSource = project.dbTables;
            _cmbMasterItem.ItemsSource = tableItems(divBoxItem.masterTableGUID);
            _cmbMasterDisplayItem.ItemsSource = _cmbMasterItem.ItemsSource;
            _cmbMapItem.ItemsSource = tableItems(divBoxItem.mapDisplayTableGUID);
            _cmbMapToItem.ItemsSource = _cmbMapItem.ItemsSource;
            this.DataContext = divBoxItem;
        }

        // the items of a table are those of its data box
        private List<qsItem> tableItems(string tableGUID)
        {
            qsBox dataBox = theDivBoxItem.parent.box.theProject.boxes.Find(b => b.sourceGUID == tableGUID && b.BoxType == Constants.BOX_TYPE_DATA);
            return dataBox == null ? new List<qsItem>() : dataBox.items;
        }

        private void _cmbMasterTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _cmbMasterItem.ItemsSource = tableItems((string)_cmbMasterTable.SelectedValue);
            _cmbMasterDisplayItem.ItemsSource = _cmbMasterItem.ItemsSource;
        }

        private void _cmbMapTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _cmbMapItem.ItemsSource = tableItems((string)_cmbMapTable.SelectedValue);
            _cmbMapToItem.ItemsSource = _cmbMapItem.ItemsSource;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
