using DBClassLibrary;
using System.Windows;
using System.Windows.Controls;
using A;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeDivPlugin.xaml: a plug-in placed in a page div
    /// </summary>
    public partial class treeDivPlugin : UserControl
    {
        public treeDivPlugin(pageDivPlugin divPlugIn)
        {
            this.InitializeComponent();
            this.divPlugIn = divPlugIn;
            this.DataContext = divPlugIn;
        }

        public pageDivPlugin divPlugIn { get; set; }

        // the plug-in's own editor edits the settings kept for this place; OK returns its getXML()
        private void _mnuEditDivPlugin_Click(object sender, RoutedEventArgs e)
        {
            divPlugIn.plugIn.openEditor(divPlugIn.response);
            divPlugIn.response = divPlugIn.plugIn.dllResponse;
        }

        private void _mnuRemoveDivPlugin_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem plugInNode = generalHelpers.getParentOfType(this, StringTable.Get(2115)) as TreeViewItem;
            TreeViewItem divNode = plugInNode.Parent as TreeViewItem;
            pageDiv div = (pageDiv)((treeItemDiv)divNode.Header).DataContext;
            div.divPlugIns.Remove(divPlugIn);
            divNode.Items.Remove(plugInNode);
        }
    }
}
