/*
 * Code-behind for a tree entry whose context menu removes or edits the item bound as its
 * DataContext. Removal drops the item's tree node, then walks every page and div of the website
 * group to drop matching entries and their nodes, and finally removes the item from its parent's
 * list.
 */
using A;
using System.Windows;
using System.Windows.Controls;

using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemItem.xaml
    /// </summary>
    public partial class treeItemItem : System.Windows.Controls.UserControl
    {

        public treeItemItem()
        {
            this.InitializeComponent();
        }

        private void _cmnuRemove_Click(object sender, RoutedEventArgs e)
        {

            var item = (DataContext as qsItem);
            var box = item.Parent;
            // Walks up the visual tree to the enclosing TreeViewItem; that node's parent is the
            // box node.
            TreeViewItem itemNode = (generalHelpers.getParentOfType(this, typeof(TreeViewItem).Name) as TreeViewItem);
            TreeViewItem boxNode = (itemNode.Parent as TreeViewItem);

            boxNode.Items.Remove(itemNode);

            qsGroup websiteGroup = item.Parent.theProject.groups.Find(x => x.Name == Constants.GROUP_WEBSITE);

            // remove the item from the underlying collections
            foreach (var page in websiteGroup.PageList)
            {
                foreach (var div in page.divs)
                {
                    pageDivBox divBox = div.divBoxes.Find(x => x.box.GUID == box.GUID);
                    
                    if (divBox != null)
                    {

                        // Boxes match by GUID but items only by Name, and Find returns the first
                        // match, so at most one same-named entry is removed per box.
                        pageDivBoxItem divItem = divBox.pageDivBoxItemList.Find(x => x.Name == item.Name);
                        
                        if (divItem != null)
                        {
                            divBox.pageDivBoxItemList.Remove(divItem);

                            // Removing the entry's tree node too keeps the tree in step with the
                            // list.
                            divItem.parentNode.Items.Remove(divItem.thisNode);
                        }
                    }
                }
            }
            item.Parent.items.Remove(item);
        }

        private void _cmnuEdit_Click(object sender, RoutedEventArgs e)
        {
            var item = (DataContext as qsItem);
            newUserItem itemDialog = new newUserItem();
            itemDialog.Title = "Edit " + item.Name;
            itemDialog.setUpEdit(item);
            // ShowDialog blocks until the dialog closes; its result is not read here.
            itemDialog.ShowDialog();
        }
    }
}
