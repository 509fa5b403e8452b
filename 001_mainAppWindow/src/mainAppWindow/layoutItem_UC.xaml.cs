/*
 * Keeps a box's item-to-layout mapping in step with a combo box. Choosing an item name assigns
 * that item to the layout keyed by _cardLayout1's Tag, after removing that layout from every item
 * that held it.
 */
using System.Collections.Generic;
using System.Linq;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for layoutItem_UC.xaml
    /// </summary>
    public partial class layoutItem_UC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Box passed in at construction; the selection handler edits its items' mappings in place.
        /// </summary>
        qsBox boxData;

        public layoutItem_UC(qsBox box)
        {
            InitializeComponent();
            this.boxData = box;
        }

        void _itemNameList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
                // Without a Tag there is no layout key, so the selection is ignored.
                if (this._cardLayout1.Tag != null)
                {
                    System.Windows.Controls.ComboBox comboBox = sender as System.Windows.Controls.ComboBox;

                    string itemName = comboBox.SelectedItem as string;

                    //check to see if any item is already mapped to this layout
                    qsItem mappedItem = this.boxData.items.FirstOrDefault(p => p.cardLayoutMapping == (string) this._cardLayout1.Tag);
                    if(mappedItem != null)
                    {

                        //clear every previous mapping to this layout
                        List<qsItem> mappedItems = this.boxData.items.Where(p => p.cardLayoutMapping == (string) this._cardLayout1.Tag).ToList();
                        foreach (qsItem item in mappedItems)
                            item.cardLayoutMapping = "";
                    }

                    // If no item's Name equals the selected text, the layout stays unmapped after
                    // the clearing above.
                    qsItem itemToMap = this.boxData.items.Find(p=>p.Name == itemName);
                    if(itemToMap!=null)
                        itemToMap.cardLayoutMapping = (string) this._cardLayout1.Tag;
                }
        }
    }
}
