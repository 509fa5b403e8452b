using DBClassLibrary;
using System.Windows;
using System.Windows.Controls;
using A;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeDivBox.xaml: a box placed in a page div (DataContext = pageDivBox)
    /// </summary>
    public partial class treeDivBox : UserControl
    {
        public treeDivBox(pageDivBox divBox)
        {
            this.InitializeComponent();
            this.DataContext = divBox;
        }

        private void _mnuEditDivBox_Click(object sender, RoutedEventArgs e)
        {
            pageDivBox divBox = this.DataContext as pageDivBox;
            divBox_Editor divBoxEditor = new divBox_Editor(divBox);
            divBoxEditor.ShowDialog();
        }

        // take the box off its div: the div node's header holds the pageDiv
        private void _mnuRemoveDivBox_Click(object sender, RoutedEventArgs e)
        {
            pageDivBox divBox = this.DataContext as pageDivBox;
            TreeViewItem boxNode = generalHelpers.getParentOfType(this, StringTable.Get(2115)) as TreeViewItem;
            TreeViewItem divNode = boxNode.Parent as TreeViewItem;
            pageDiv div = (pageDiv)((treeItemDiv)divNode.Header).DataContext;
            div.divBoxes.Remove(divBox);
            divNode.Items.Remove(boxNode);
        }
    }
}
