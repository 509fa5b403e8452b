/*
 * Tree header control for one qsBox, which is also its DataContext for XAML bindings. The
 * constructor uses the box type to choose the label, the name shown and which context-menu entries
 * become visible. The handlers either add a tree node for a newly created item or delete the box.
 * Deletion removes the box from the project's box list, from the tree, and from every website page
 * div that holds it, keeping all three in step.
 */
using A;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using helpers_extensions;

namespace mainAppWindow
{
    public partial class treeItemBox : UserControl
    {

        /// <summary>
        /// Backing store for the private theBox property, set once in the constructor.
        /// </summary>
        private qsBox _theBox;
        public treeItemBox(qsBox box)
        {
            InitializeComponent();
            theBox = box;
            this.DataContext = box;
            // Data, view data, detail, add and edit boxes make the new-item entry visible, menu
            // and signin boxes make the delete entry visible, and query and unknown types change
            // neither. Data, detail and query boxes show tableName, while the others show
            // localName.
            switch (box.BoxType)
            {
                case PHPConstants.z_dataViewBoxType:    // a view's data box (qsProject.loadInterfaces)
                case Constants.BOX_TYPE_DATA :
                    txt_localname.Text = builderLabels.builderBoxType;
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_tablename.Text = box.tableName;
                    break;
                case Constants.BOX_TYPE_DETAIL:
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_localname.Text = builderLabels.builderBoxField;
                    txt_tablename.Text = box.tableName;
                    break;
                case Constants.BOX_TYPE_ADD :
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_localname.Text = builderLabels.builderBoxInputField;
                    txt_tablename.Text = box.localName;
                    break;
                case Constants.BOX_TYPE_MENU:
                    cmnuDeleteBox.Visibility = Visibility.Visible;
                    txt_localname.Text = builderLabels.builderBoxMenu;
                    txt_tablename.Text = box.localName;
                    break;
                case Constants.BOX_TYPE_SIGNIN:
                    cmnuDeleteBox.Visibility = Visibility.Visible;
                    txt_localname.Text = builderLabels.builderBoxSignin;
                    txt_tablename.Text = box.localName;
                    break;
                case Constants.BOX_TYPE_EDIT:
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_localname.Text = builderLabels.builderBoxEditRecord;
                    txt_tablename.Text = box.localName;
                    break;
                case Constants.BOX_TYPE_QUERY :
                case Constants.BOX_TYPE_QUERYDETAIL :
                    txt_localname.Text = builderLabels.builderBoxQuery;
                    txt_tablename.Text = box.tableName;
                    break;

                default :
                    txt_localname.Text = builderLabels.builderBoxUnknown;
                    txt_tablename.Text = box.localName;
                    break;

            }
            // When the project is open the whole context menu is collapsed, overriding the
            // per-type choices made above.
            if (box.theProject.isOpen)
            {
                treeContextMenu.Visibility = Visibility.Collapsed;
            }

        }
        private qsBox theBox
        {
            get { return _theBox; }
            set { _theBox = value; }
        }

        private void _cmnuNewItem_Click(object sender, RoutedEventArgs e)
        {
            newUserItem itemDialog = new newUserItem();
            itemDialog.setUpNew(theBox);
            // The new node is built from items.Last(), so it depends on the dialog having appended
            // the new item at the end of the box's items. If boxNode is null, no node is added.
            if (itemDialog.ShowDialog() == true && theBox.boxNode != null)
            {
                // the item newUserItem added to the box gets its node under the box
                treeItemItem itemHeader = new treeItemItem();
                itemHeader.DataContext = theBox.items.Last();
                TreeViewItem itemNode = new TreeViewItem();
                itemNode.Header = itemHeader;
                itemNode.Selected += new RoutedEventHandler(theBox.theProject.appWindow.trvItem_Selected);
                theBox.boxNode.Items.Add(itemNode);
            }
        }

        private void _cmnuDeleteBox_Click(object sender, RoutedEventArgs e)
        {
            // Delete this box from main collection
            TreeViewItem boxNode = generalHelpers.getParentOfType(this, "TreeViewItem") as TreeViewItem;
            TreeViewItem parentNode = boxNode.Parent as TreeViewItem;

            theBox.theProject.boxes.Remove(theBox);
            parentNode.Items.Remove(boxNode);
            // remove from page boxlist
            qsGroup theGroup = theBox.theProject.groups.First(g => g.Name == Constants.GROUP_WEBSITE);
            foreach (qsPage thePage in theGroup.PageList)
            {
                foreach (pageDiv div in thePage.divs)
                {

                    // Each div is matched by GUID and at most one entry per div is removed, along
                    // with its tree node under that div's node.
                    pageDivBox divBox = div.divBoxes.FirstOrDefault(d => d.box.GUID == theBox.GUID);
                    if (divBox != null)
                    {
                        div.divBoxes.Remove(divBox);
                        TreeViewItem divNode = divBox.thisNode.Parent as TreeViewItem;
                        divNode.Items.Remove(divBox.thisNode);
                    }
                }
            }

        }

    }
}
