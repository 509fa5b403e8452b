/*
 * Drives a WPF dialog that either creates a new user item inside a qsBox or edits an existing
 * qsItem. The constructor fills the type list, and the caller must then call setUpNew or
 * setUpEdit, which bind the controls, fill the column lists from the box and set itemLoaded so
 * that type changes take effect. The type picked enables exactly one of three tabs (text, PayPal,
 * Google); each tab appends column references to its own text field through the shared
 * selectedColumn. On confirm, an edit writes three text fields back to the item, while a new item
 * is built as XML and handed to theBox.addItem.
 */
using A;
using DBClassLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    public partial class newUserItem : Window
    {
        /// <summary>
        /// Key assigned to the TF instance in the constructor before OC and QG are called.
        /// </summary>
        private string settingsKey = StringTable.Get(1185);
        /// <summary>
        /// Order matters: the first entry is the default type given to setUpNew and is the only one
        /// left when QG returns true in the constructor.
        /// </summary>
        private List<string> itemTypes = new List<string>() { StringTable.Get(126), StringTable.Get(997), StringTable.Get(1020) };
        /// <summary>
        /// One value shared by the text, PayPal and Google lists: whichever list was clicked last
        /// decides what any of the three add buttons appends.
        /// </summary>
        private string selectedColumn = "";

        public newUserItem()
        {
            InitializeComponent();
            cmbItemTypeList.ItemsSource = itemTypes;
            // Sets OG and GG, calls OC, checks QG, then calls CC; when QG is true, itemTypes is
            // cut down to its first type only.
            TF store = new TF();
            store.OG = settingsKey;
            store.GG = PF.C;
            store.OC();
            if (store.QG())
            {
                itemTypes.Clear();
                itemTypes.Add(StringTable.Get(126));
            }
            store.CC();
        }

        private qsBox theBox { get; set; }

        private qsItem theItem { get; set; }

        private bool isEditing { get; set; }

        private bool itemLoaded { get; set; }

        public void setUpNew(qsBox box)
        {
            // Kept false until every binding below is in place, so selection events raised during
            // setup do not reach ChangeItemType.
            itemLoaded = false;
            theBox = box;
            // A temporary item with an empty name and the default type; it only holds settings and
            // cart options until _btnAddItem_Click builds the real XML.
            theItem = new qsItem(createItemXml("", StringTable.Get(126)), theBox);
            gridItem.DataContext = theItem;
            // Each entry is a prefix, the column's VarName and a suffix; only database-typed
            // columns that are not user items are listed.
            lstItems.ItemsSource = box.items
                .Where(x => x.dbColType && !x.isUserItem)
                .Select(x => StringTable.Get(1168) + x.VarName + StringTable.Get(1171))
                .ToList();
            txtPayPalBox.DataContext = theBox;
            // The same list instance backs every list and combo here, so they all show the same
            // entries.
            lstPayPalItems.ItemsSource = lstItems.ItemsSource;
            cmbPayPalColumn.ItemsSource = lstItems.ItemsSource;
            lstGoogleItems.ItemsSource = lstItems.ItemsSource;
            cmbGoogleColumn.ItemsSource = lstItems.ItemsSource;
            // Narrower than lstItems: only the columns whose itemType matches the one string also
            // pass.
            cmbGoogleImage.ItemsSource = box.items
                .Where(x => x.dbColType && !x.isUserItem && x.itemType == StringTable.Get(1174))
                .Select(x => StringTable.Get(1168) + x.VarName + StringTable.Get(1171))
                .ToList();
            isEditing = false;
            cmbItemTypeList.DataContext = theItem;
            showItemTypeTab(StringTable.Get(126));
            itemLoaded = true;
        }

        public void setUpEdit(qsItem item)
        {
            itemLoaded = false;
            // The existing item is bound directly, with no copy made, so changes made through the
            // bindings or the option dialogs land on it straight away.
            theItem = item;
            gridItem.DataContext = theItem;
            theBox = item.Parent;
            lstItems.ItemsSource = theBox.items
                .Where(x => x.dbColType && !x.isUserItem)
                .Select(x => StringTable.Get(1168) + x.VarName + StringTable.Get(1171))
                .ToList();
            txtPayPalBox.DataContext = theBox;
            lstPayPalItems.ItemsSource = lstItems.ItemsSource;
            cmbPayPalColumn.ItemsSource = lstItems.ItemsSource;
            cmbOptions.ItemsSource = theItem.cartOptions.Select(x => x.cartOptionName).ToList();
            // The option controls stay in their XAML state when the item has no options; otherwise
            // the first option is preselected.
            if (theItem.cartOptions.Count > 0)
            {
                cmbOptions.IsEnabled = true;
                cmbOptions.SelectedIndex = 0;
                btnEditOption.IsEnabled = true;
                btnDeleteOption.IsEnabled = true;
            }
            lstGoogleItems.ItemsSource = lstItems.ItemsSource;
            cmbGoogleColumn.ItemsSource = lstItems.ItemsSource;
            cmbGoogleImage.ItemsSource = theBox.items
                .Where(x => x.dbColType && !x.isUserItem && x.itemType == StringTable.Get(1174))
                .Select(x => StringTable.Get(1168) + x.VarName + StringTable.Get(1171))
                .ToList();
            // cmbGOptions lists the same theItem.cartOptions as cmbOptions, for the Google tab.
            cmbGOptions.ItemsSource = theItem.cartOptions.Select(x => x.cartOptionName).ToList();
            if (theItem.cartOptions.Count > 0)
            {
                cmbGOptions.IsEnabled = true;
                cmbGOptions.SelectedIndex = 0;
                btnGEditOption.IsEnabled = true;
                btnGDeleteOption.IsEnabled = true;
            }
            txtItemName.Text = theItem.Name;
            txtUserExpression.Text = item.userExpression;
            txtPayPalName.Text = item.paypalName;
            txtGoogleName.Text = item.googleName;
            // The name cannot be changed while editing; for that reason _btnAddItem_Click never
            // writes the name back.
            txtItemName.IsEnabled = false;
            isEditing = true;
            cmbItemTypeList.DataContext = theItem;
            showItemTypeTab(item.itemType);
            itemLoaded = true;
        }

        private void _textUserItemVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(StringTable.Get(135));
        }

        private void _paypalUserItemVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(StringTable.Get(160));
        }

        private void _googleUserItemVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo(StringTable.Get(189));
        }

        private void _btnAddItem_Click(object sender, RoutedEventArgs e)
        {
            string itemName = txtItemName.Text;
            // The regex check runs first, then the empty check; either failure shows the project's
            // pattern in the message and keeps the dialog open.
            if (!ExtesionMethods.compageRegex(itemName, theBox.theProject.validNewItemNameRegex) || string.IsNullOrEmpty(itemName))
            {
                wpfMessageBox invalidName = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(223) + theBox.theProject.validNewItemNameRegex + StringTable.Get(288));
                invalidName.ShowDialog();
                return;
            }
            // The comparison ignores case through ToLower, so "Total" and "total" count as the
            // same name.
            qsItem existing = theBox.items.Find(x => x.Name.ToLower() == itemName.ToLower());
            // The duplicate check is skipped when editing, because the edited item would otherwise
            // match its own name.
            if (existing != null && !isEditing)
            {
                wpfMessageBox duplicateName = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(311));
                duplicateName.ShowDialog();
                return;
            }
            if (isEditing)
            {
                // Only these three text fields are copied here; anything else on the item must
                // already be set on theItem itself.
                theItem.userExpression = txtUserExpression.Text;
                theItem.paypalName = txtPayPalName.Text;
                theItem.googleName = txtGoogleName.Text;
            }
            else
            {
                // A new XML is built here, so it gets a new Guid; the temporary item from setUpNew
                // only lends its type and its PayPal, Google and option values.
                XElement itemXml = createItemXml(itemName, theItem.itemType);
                itemXml.Add(
                    new XElement(StringTable.Get(382), theItem.paypalCurrency),
                    new XElement(StringTable.Get(411), txtPayPalName.Text),
                    new XElement(StringTable.Get(432), theItem.paypalAmount),
                    new XElement(StringTable.Get(457), theItem.paypalUnits),
                    new XElement(StringTable.Get(480), txtGoogleName.Text),
                    new XElement(StringTable.Get(501), theItem.googleImage),
                    new XElement(StringTable.Get(524), theItem.googleAmount),
                    new XElement(StringTable.Get(549), txtUserExpression.Text));
                // Each cart option added through the dialog while creating the item is serialized
                // into the new item's XML.
                foreach (CartOption option in theItem.cartOptions)
                {
                    itemXml.Add(option.optionToXML());
                }
                theBox.addItem(itemXml);
            }
            // Setting DialogResult closes the window and reports success to the ShowDialog caller.
            this.DialogResult = true;
        }

        private XElement createItemXml(string name, string type)
        {
            // The root carries the type as an attribute; the name fills three child elements, a
            // fresh Guid string fills another, and two nested groups hold fixed default values.
            return new XElement(StringTable.Get(578),
                new XAttribute(StringTable.Get(587), type),
                new XElement(StringTable.Get(596), name),
                new XElement(StringTable.Get(605), Guid.NewGuid().ToString()),
                new XElement(StringTable.Get(614), name),
                new XElement(StringTable.Get(637), name),
                new XElement(StringTable.Get(652), 0),
                new XElement(StringTable.Get(663), true),
                new XElement(StringTable.Get(682), true),
                new XElement(StringTable.Get(703), false),
                new XElement(StringTable.Get(718), true),
                new XElement(StringTable.Get(731), new XCData("")),
                new XElement(StringTable.Get(750), false),
                new XElement(StringTable.Get(775), false),
                new XElement(StringTable.Get(804), ""),
                new XElement(StringTable.Get(839),
                    new XElement(StringTable.Get(848), false),
                    new XElement(StringTable.Get(861), false),
                    new XElement(StringTable.Get(886), ""),
                    new XElement(StringTable.Get(901), "")),
                new XElement(StringTable.Get(928),
                    new XElement(StringTable.Get(945), 0),
                    new XElement(StringTable.Get(956), StringTable.Get(965)),
                    new XElement(StringTable.Get(976), false)));
        }

        private void _btnAddItemColumn_Click(object sender, RoutedEventArgs e)
        {
            // Appends the reference with no separator, so two clicks add it twice in a row.
            txtUserExpression.Text = txtUserExpression.Text + selectedColumn;
        }

        private void _lstItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox list = sender as ListBox;
            // A null selection leaves both the button state and selectedColumn unchanged.
            if (list.SelectedItem != null)
            {
                btnAddItemColumn.IsEnabled = true;
                selectedColumn = (string)list.SelectedItem;
            }
        }

        private void _lstpaypalItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox list = sender as ListBox;
            if (list.SelectedItem != null)
            {
                btnAddPayPalItem.IsEnabled = true;
                // Overwrites the value set by the other lists; see selectedColumn.
                selectedColumn = (string)list.SelectedItem;
            }
        }

        private void _btnAddPayPalItem_Click(object sender, RoutedEventArgs e)
        {
            txtPayPalName.Text = txtPayPalName.Text + selectedColumn;
        }

        private void _btnAddOption_Click(object sender, RoutedEventArgs e)
        {
            // A fresh option is passed to the dialog; the combo is rebuilt from
            // theItem.cartOptions only when the dialog returns true.
            CartOption option = new CartOption();
            AdditionalOption dialog = new AdditionalOption();
            dialog.setUp(theItem, theBox, option);
            if (dialog.ShowDialog() == true)
            {
                cmbOptions.ItemsSource = theItem.cartOptions.Select(x => x.cartOptionName).ToList();
                cmbOptions.IsEnabled = true;
                // After a rebuild the first option is selected, not the one just added.
                cmbOptions.SelectedIndex = 0;
                btnEditOption.IsEnabled = true;
                btnDeleteOption.IsEnabled = true;
            }
        }

        private void _btnEditOption_Click(object sender, RoutedEventArgs e)
        {
            AdditionalOption dialog = new AdditionalOption();
            // Options are matched by cartOptionName against the combo's selected entry, so the
            // first option carrying that name is used.
            CartOption option = theItem.cartOptions.Find(x => x.cartOptionName == cmbOptions.SelectedItem);
            if (option != null)
            {
                dialog.setUpEditing(theItem, theBox, option);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Removes the matching option, rebuilds the combo and, once the list is empty, turns off
        /// the combo and both option buttons.
        /// </summary>
        private void _btnDeleteOption_Click(object sender, RoutedEventArgs e)
        {
            CartOption option = theItem.cartOptions.Find(x => x.cartOptionName == cmbOptions.SelectedItem);
            theItem.cartOptions.Remove(option);
            cmbOptions.ItemsSource = theItem.cartOptions.Select(x => x.cartOptionName).ToList();
            if (theItem.cartOptions.Count == 0)
            {
                cmbOptions.IsEnabled = false;
                btnEditOption.IsEnabled = false;
                btnDeleteOption.IsEnabled = false;
                return;
            }
            // At least one option is left here, so index 0 is valid.
            cmbOptions.SelectedIndex = 0;
        }

        private void _lstGoogleItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox list = sender as ListBox;
            if (list.SelectedItem != null)
            {
                // The Google tab's list; it shares selectedColumn with the other two.
                btnAddGoogleItem.IsEnabled = true;
                selectedColumn = (string)list.SelectedItem;
            }
        }

        private void _btnAddGoogleItem_Click(object sender, RoutedEventArgs e)
        {
            txtGoogleName.Text = txtGoogleName.Text + selectedColumn;
        }

        /// <summary>
        /// Same flow as _btnAddOption_Click, but refreshes the Google tab's controls.
        /// </summary>
        private void _btnGAddOption_Click(object sender, RoutedEventArgs e)
        {
            CartOption option = new CartOption();
            AdditionalOption dialog = new AdditionalOption();
            dialog.setUp(theItem, theBox, option);
            if (dialog.ShowDialog() == true)
            {
                cmbGOptions.ItemsSource = theItem.cartOptions.Select(x => x.cartOptionName).ToList();
                cmbGOptions.IsEnabled = true;
                cmbGOptions.SelectedIndex = 0;
                btnGEditOption.IsEnabled = true;
                btnGDeleteOption.IsEnabled = true;
            }
        }

        private void _btnGEditOption_Click(object sender, RoutedEventArgs e)
        {
            AdditionalOption dialog = new AdditionalOption();
            // Same lookup as _btnEditOption_Click, against cmbGOptions.
            CartOption option = theItem.cartOptions.Find(x => x.cartOptionName == cmbGOptions.SelectedItem);
            if (option != null)
            {
                dialog.setUpEditing(theItem, theBox, option);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Same removal as _btnDeleteOption_Click; it edits the same cartOptions list that
        /// cmbOptions shows.
        /// </summary>
        private void _btnGDeleteOption_Click(object sender, RoutedEventArgs e)
        {
            CartOption option = theItem.cartOptions.Find(x => x.cartOptionName == cmbGOptions.SelectedItem);
            theItem.cartOptions.Remove(option);
            cmbGOptions.ItemsSource = theItem.cartOptions.Select(x => x.cartOptionName).ToList();
            if (theItem.cartOptions.Count == 0)
            {
                cmbGOptions.IsEnabled = false;
                btnGEditOption.IsEnabled = false;
                btnGDeleteOption.IsEnabled = false;
                return;
            }
            cmbGOptions.SelectedIndex = 0;
        }

        private void _cmbItemTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while setUpNew or setUpEdit are still binding, because those steps can raise
            // this event.
            if (itemLoaded)
            {
                // Hands the item's current itemType to ChangeItemType and then enables the
                // matching tab.
                theItem.ChangeItemType(theItem.itemType);
                showItemTypeTab(theItem.itemType);
            }
        }

        private void showItemTypeTab(string type)
        {
            // Every tab starts disabled, so a null or unknown type leaves all three off.
            tabText.IsEnabled = false;
            tabPayPal.IsEnabled = false;
            tabGoogle.IsEnabled = false;
            if (type == null)
            {
                return;
            }
            // Exactly one tab is enabled and selected: for example, the second itemTypes entry
            // enables and selects tabPayPal only.
            if (type == StringTable.Get(126))
            {
                tabText.IsEnabled = true;
                tabText.IsSelected = true;
            }
            else if (type == StringTable.Get(997))
            {
                tabPayPal.IsEnabled = true;
                tabPayPal.IsSelected = true;
            }
            else if (type == StringTable.Get(1020))
            {
                tabGoogle.IsEnabled = true;
                tabGoogle.IsSelected = true;
            }
        }
    }
}
