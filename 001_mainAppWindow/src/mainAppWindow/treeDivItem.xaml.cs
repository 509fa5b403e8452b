using DBClassLibrary;
using A;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace mainAppWindow
{
    public partial class treeDivItem : UserControl
    {
        public treeDivItem(pageDivBoxItem divItem)
        {
            this.InitializeComponent();
            this.DataContext = divItem;
            qsItem item = divItem.parent.box.items.First(boxItem => boxItem.GUID == divItem.GUID);
            if (item.dbColType && item.itemType == StringTable.Get(1174) || !item.dbColType && item.Name != StringTable.Get(2528))
            {
                this._cmDivItem.Visibility = Visibility.Collapsed;
            }
        }
        private void _mnuEditDivItem_Click(object sender, RoutedEventArgs e)
        {
            pageDivBoxItem divItem = this.DataContext as pageDivBoxItem;
            divBoxItem_Editor divBoxItemEditor = new divBoxItem_Editor(divItem);
            divBoxItemEditor.ShowDialog();
        }
    }
}
