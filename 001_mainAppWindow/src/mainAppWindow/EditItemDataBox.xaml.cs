using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for EditItemDataBox.xaml: how an item of a data, query, query detail or detail box is shown
    /// (bound to the item); a database column is shown as text or as an image (qsItem.ChangeItemType).
    /// </summary>
    public partial class EditItemDataBox : System.Windows.Controls.UserControl
    {
        private bool inProgress = false;
        public List<string> itemTypeList = new List<string> { Constants.ITEM_TYPE_TEXT, Constants.ITEM_TYPE_IMAGE };
        public List<string> conditionTypeList = new List<string> { Constants.ITEM_COMPARISON_TYPE_LT, Constants.ITEM_COMPARISON_TYPE_LE,
            Constants.ITEM_COMPARISON_TYPE_EQ, Constants.ITEM_COMPARISON_TYPE_NE, Constants.ITEM_COMPARISON_TYPE_GE, Constants.ITEM_COMPARISON_TYPE_GT };
        public List<string> conditionClassList = new List<string> { Constants.ITEM_CONDITIONAL_CLASS_1, Constants.ITEM_CONDITIONAL_CLASS_2,
            Constants.ITEM_CONDITIONAL_CLASS_3 };

        public qsItem theItem { get; set; }

        public EditItemDataBox()
        {
            InitializeComponent();
            _itemTypeList.ItemsSource = itemTypeList;
            _cmbConditionType.ItemsSource = conditionTypeList;
            _cmbConditionClass.ItemsSource = conditionClassList;
        }

        public void setUpEditorBox(qsItem item)
        {
            inProgress = false;
            theItem = item;
            this.DataContext = null;
            _cmbSecurityBox.ItemsSource = item.Parent.theProject.boxes.Where(b => b.BoxType == Constants.BOX_TYPE_SIGNIN).ToList();
            this.DataContext = theItem;
            _itemTypeList.SelectedItem = theItem.itemType;
            _itemTypeList.IsEnabled = theItem.dbColType;
            _imagePanel.IsEnabled = theItem.itemType == Constants.ITEM_TYPE_IMAGE;
            inProgress = true;
        }

        private void _itemTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (inProgress && e.AddedItems.Count > 0)
            {
                string newType = (string)e.AddedItems[0];
                if (newType != theItem.itemType)
                {
                    theItem.ChangeItemType(newType);
                    _imagePanel.IsEnabled = theItem.itemType == Constants.ITEM_TYPE_IMAGE;
                }
            }
        }
    }
}
