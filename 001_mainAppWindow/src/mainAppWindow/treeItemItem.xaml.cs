using A;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using helpers_extensions;

using DBClassLibrary;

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

            var thisTreeItemItem = (DataContext as qsItem);
            var thePageItem = thisTreeItemItem.Parent;
            TreeViewItem parentNode = (generalHelpers.getParentOfType(this, typeof(TreeViewItem).Name) as TreeViewItem);
            TreeViewItem parentParentNode = (parentNode.Parent as TreeViewItem);

            parentParentNode.Items.Remove(parentNode);

            qsGroup g = thisTreeItemItem.Parent.theProject.groups.Find(x => x.Name == Constants.GROUP_WEBSITE);

            // remove the item from the underlying collections
            foreach (var pageItem in g.PageList)
            {
                foreach (var webpageItems in pageItem.divs)
                {
                    pageDivBox pageDivBoxItem = webpageItems.divBoxes.Find(x => x.box.GUID == thePageItem.GUID);
                    
                    if (pageDivBoxItem != null)
                    {

                        pageDivBoxItem thePageDivBoxItem = pageDivBoxItem.pageDivBoxItemList.Find(x => x.Name == thisTreeItemItem.Name);
                        
                        if (thePageDivBoxItem != null)
                        {
                            bool removedItem = pageDivBoxItem.pageDivBoxItemList.Remove(thePageDivBoxItem);

                            thePageDivBoxItem.parentNode.Items.Remove(thePageDivBoxItem.thisNode);
                        }
                    }
                }
            }
            bool removedUser = (DataContext as qsItem).Parent.items.Remove(thisTreeItemItem);
        }

        private void _cmnuEdit_Click(object sender, RoutedEventArgs e)
        {
            var thisTreeItemItem = (DataContext as qsItem);
            newUserItem f = new newUserItem();
            f.Title = "Edit " + thisTreeItemItem.Name;
            f.setUpEdit(thisTreeItemItem);
            bool? dr = f.ShowDialog();
        }
    }
}
