using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    public partial class treeItemBox : UserControl
    {

        private pageBox _theBox;
        public treeItemBox(pageBox b)
        {
            InitializeComponent();
            theBox = b;
            this.DataContext = b;
            switch (b.BoxType)
            {
                case "csvList" :
                    txt_localname.Text = lb.builderBoxType;
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_tablename.Text = b.tableName;
                    break;
                case "singleField":
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_localname.Text = lb.builderBoxField;
                    txt_tablename.Text = b.tableName;
                    break;
                case "formField" :
                    cmnuNewTB.Visibility = Visibility.Visible;
                    txt_localname.Text = lb.builderBoxInputField;
                    txt_tablename.Text = b.localName;
                    break;
                case "addRecord":
                    cmnuDeleteBox.Visibility = Visibility.Visible;
                    txt_localname.Text = lb.builderBoxAddRecord;
                    txt_tablename.Text = b.localName;
                    break;
                case "updateRecord":
                    cmnuDeleteBox.Visibility = Visibility.Visible;
                    txt_localname.Text = lb.builderBoxEditRecord;
                    txt_tablename.Text = b.localName;
                    break;
                case "deleteRecord":
                    cmnuDeleteBox.Visibility = Visibility.Visible;
                    txt_localname.Text = lb.builderBoxDeleteRecord;
                    txt_tablename.Text = b.localName;
                    break;
                case "crossTable" :
                case "pagedGridQuery" :
                    txt_localname.Text = lb.builderBoxQuery;
                    txt_tablename.Text = b.tableName;
                    break;

                default :
                    txt_localname.Text = lb.builderBoxUnknown;
                    txt_tablename.Text = b.localName;
                    break;

            }
            if (b.theProject.isOpen)
            {
                treeContextMenu.Visibility = Visibility.Collapsed;
            }

        }
        private pageBox theBox
        {
            get { return _theBox; }
            set { _theBox = value; }
        }

        private void _cmnuNewItem_Click(object sender, RoutedEventArgs e)
        {
            newUserItem p = new newUserItem();
            p.setUpNew(theBox);
            bool? x = p.ShowDialog();
        }

        private void _cmnuDeleteBox_Click(object sender, RoutedEventArgs e)
        {
            // Delete this box from main collection
            TreeViewItem tvi = generalHelpers.getParentOfType(this, "TreeViewItem") as TreeViewItem;
            TreeViewItem theParent = tvi.Parent as TreeViewItem;

            bool x = theBox.theProject.thePageBoxList.Remove(theBox);
            theParent.Items.Remove(tvi);
            // remove from page boxlist
            qsGroup theGroup = theBox.theProject.qsGroups.First(g => g.Name == "Site");
            foreach (qsPage thePage in theGroup.PageList)
            {
                foreach (sitePage theSitePage in thePage.sitePages)
                {

                    pageDivBox theBox1 = theSitePage.pageDivBoxes.FirstOrDefault(d => d.box.GUID == theBox.GUID);
                    if (theBox1 != null)
                    {
                        bool c = theSitePage.pageDivBoxes.Remove(theBox1);
                        TreeViewItem t = theBox1.thisNode.Parent as TreeViewItem;
                        t.Items.Remove(theBox1.thisNode);
                    }
                }
            }

        }

    }
}
