using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemViewItem.xaml
    /// </summary>
    public partial class treeItemViewItem : UserControl
    {
        public treeItemViewItem()
        {
            InitializeComponent();
        }
        private XElement _savedItem;
        private XElement savedItem { get { return _savedItem; } set { _savedItem = value; } }
        private void editMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // make sure that the right info is being edited
            MenuItem _sender = sender as MenuItem;
            qsItem _item = (qsItem)_sender.DataContext;
            // instantiate edit box
            EditItemDataBox _eib = new EditItemDataBox();
            // set data context for edit box
            _eib.DataContext = _item;
            // set content based on item
            _eib.setUpEditorBox(_item);
            
            // set saved item
            savedItem = _item.getItemXML();

            // show it where the main window shows an item's editor
            mainProject appWindow = _item.Parent.theProject.appWindow;
            appWindow.itemEditorTab.IsEnabled = true;
            appWindow.itemEditorTab.IsSelected = true;
            appWindow.itemEditorGrid.Children.Clear();
            appWindow.itemEditorGrid.Children.Add(_eib);
        }
    }
}
