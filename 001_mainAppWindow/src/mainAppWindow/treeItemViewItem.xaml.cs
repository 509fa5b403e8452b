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
            MenuItem menuItem = sender as MenuItem;
            qsItem item = (qsItem)menuItem.DataContext;
            // instantiate edit box
            EditItemDataBox itemEditor = new EditItemDataBox();
            // set data context for edit box
            itemEditor.DataContext = item;
            // set content based on item
            itemEditor.setUpEditorBox(item);
            
            // set saved item
            savedItem = item.getItemXML();

            // show it where the main window shows an item's editor
            mainProject appWindow = item.Parent.theProject.appWindow;
            appWindow.itemEditorTab.IsEnabled = true;
            appWindow.itemEditorTab.IsSelected = true;
            appWindow.itemEditorGrid.Children.Clear();
            appWindow.itemEditorGrid.Children.Add(itemEditor);
        }
    }
}
