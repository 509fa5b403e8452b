/*
 * Dialog that configures a CartOption for a qsItem, binding the window to the option and filling
 * combo boxes from the project's database tables. Callers use setUp for a new option or
 * setUpEditing for an existing one; both then call the private setUp to fill the lists. The
 * _itemLoaded flag keeps the checked and selection handlers from writing into the option while the
 * dialog is being filled. addNewOption_Click validates the name, adds the option to the item's
 * cartOptions only when not editing, and closes with DialogResult true.
 */
using A;
using DBClassLibrary;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
	public partial class AdditionalOption : Window
	{
		private qsItem _theItem;

		private qsBox _theBox;

		private CartOption _theOption;

		/// <summary>
		/// Each Checked handler and the table-selection handler skip their work until this is true.
		/// </summary>
		private bool _itemLoaded;

		private bool _editing;

		public qsBox theBox
		{
			get
			{
				return this._theBox;
			}
			set
			{
				this._theBox = value;
			}
		}

		public qsItem theItem
		{
			get
			{
				return this._theItem;
			}
			set
			{
				this._theItem = value;
			}
		}

		public CartOption theOption
		{
			get
			{
				return this._theOption;
			}
			set
			{
				this._theOption = value;
			}
		}
		public AdditionalOption()
		{
			this._itemLoaded = false;
			this.InitializeComponent();
		}

		public void setUp(qsItem item, qsBox box, CartOption option)
		{
			this._itemLoaded = false;
			this._editing = false;
			this.theItem = item;
			this.theBox = box;
			this.theOption = option;
			base.DataContext = this.theOption;
			this.setUp();
			this._itemLoaded = true;
		}

		public void setUpEditing(qsItem item, qsBox box, CartOption option)
		{
			// Unlike the other setUp overload, this leaves _itemLoaded false; the table-selection
			// handler sets it true at its end, so the first table selection change after editing
			// starts keeps the stored columns. A null option leaves the controls and DataContext
			// untouched.
			this._itemLoaded = false;
			this._editing = true;
			this.theItem = item;
			this.theBox = box;
			this.theOption = option;
			if (option != null)
			{
				this._cmbOptionSelectedField.SelectedItem = this.theOption.cartOptionSelectedColumn;
				this._cmbOptionDisplayField.SelectedItem = this.theOption.cartOptionDisplayColumn;
				this._cmbOptionOrderByColumn.SelectedItem = this.theOption.cartOptionOrderbyColumn;
				// The name box is disabled while editing; addNewOption_Click also skips the
				// duplicate check in that mode.
				this._txtOptionName.IsEnabled = false;
				base.DataContext = this.theOption;
				this.setUp();
			}
		}

		private void setUp()
		{
			this._stackTableType.DataContext = this.theOption;
			List<string> tableNames = new List<string>();
			// Entry 9807 heads the table list only when the option already holds that value.
			if (this.theOption.cartOptionSelectedTable == StringTable.Get(9807))
			{
				tableNames.Add(StringTable.Get(9807));
			}
			tableNames.AddRange(
				from table in this.theBox.theProject.projectDb.genericDb.dataBaseTables
				select table.Name);
			this._cmbOptionTableList.ItemsSource = tableNames;
			dataBaseTable selectedTable = this.theBox.theProject.projectDb.genericDb.dataBaseTables.Find(table => table.Name == this.theOption.cartOptionSelectedTable);
			// Display and order-by lists start with entry 9836; the selected-field list does not.
			// For a table with columns Id and Name, selected-field gets [Id, Name] and the other
			// two get [9836 entry, Id, Name].
			List<string> columnList = new List<string>()
			{
				StringTable.Get(9836)
			};
			if (selectedTable != null)
			{
				columnList.AddRange(
					from column in selectedTable.dataBaseColumns
					select column.Name);
				this._cmbOptionSelectedField.ItemsSource = (
					from column in selectedTable.dataBaseColumns
					select column.Name).ToList();
				this._cmbOptionDisplayField.ItemsSource = columnList;
				this._cmbOptionOrderByColumn.ItemsSource = columnList;
				return;
			}
			// With no matching table, all three combos share the list holding only entry 9836.
			this._cmbOptionSelectedField.ItemsSource = columnList;
			this._cmbOptionDisplayField.ItemsSource = columnList;
			this._cmbOptionOrderByColumn.ItemsSource = columnList;
		}

		private void _optionAsRadio_Checked(object sender, RoutedEventArgs e)
		{
			if (this._itemLoaded)
			{
				this.theOption.cartOptionradioType = true;
			}
		}

		private void _optionAsList_Checked(object sender, RoutedEventArgs e)
		{
			if (this._itemLoaded)
			{
				this.theOption.cartOptionradioType = false;
			}
		}

		private void _optionListType_Checked(object sender, RoutedEventArgs e)
		{
			if (this._itemLoaded)
			{
				this.theOption.cartOptionListType = true;
			}
		}

		private void _optionTableType_Checked(object sender, RoutedEventArgs e)
		{
			if (this._itemLoaded)
			{
				this.theOption.cartOptionListType = false;
			}
		}

		private void _cmbOptionTableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this._itemLoaded)
			{
				dataBaseTable selectedTable = this.theBox.theProject.projectDb.genericDb.dataBaseTables.Find(table => table.Name == (string)e.AddedItems[0]);
				List<string> columnList = new List<string>()
				{
					StringTable.Get(9836)
				};
				if (selectedTable != null)
				{
					columnList.AddRange(
						from column in selectedTable.dataBaseColumns
						select column.Name);
					this._cmbOptionSelectedField.ItemsSource = (
						from column in selectedTable.dataBaseColumns
						select column.Name).ToList();
					// A new table resets the selected column to the table's first column, and the
					// display and order-by columns to entry 9836.
					this.theOption.cartOptionSelectedColumn = this._cmbOptionSelectedField.Items[0].ToString();
					this._cmbOptionSelectedField.SelectedItem = this.theOption.cartOptionSelectedColumn;
					this._cmbOptionDisplayField.ItemsSource = columnList;
					this.theOption.cartOptionDisplayColumn = StringTable.Get(9836);
					this._cmbOptionDisplayField.SelectedItem = this.theOption.cartOptionDisplayColumn;
					this._cmbOptionOrderByColumn.ItemsSource = columnList;
					this.theOption.cartOptionOrderbyColumn = StringTable.Get(9836);
					this._cmbOptionOrderByColumn.SelectedItem = this.theOption.cartOptionOrderbyColumn;
				}
				else
				{
					// For an unknown table name the three columns reset to entry 9836, while the
					// combo lists keep their old items.
					this.theOption.cartOptionSelectedColumn = StringTable.Get(9836);
					this.theOption.cartOptionDisplayColumn = StringTable.Get(9836);
					this.theOption.cartOptionOrderbyColumn = StringTable.Get(9836);
				}
			}
			// Runs even when the handler skipped its work, which is how editing mode turns the
			// handlers on.
			this._itemLoaded = true;
		}

		private void addNewOption_Click(object sender, RoutedEventArgs e)
		{
			string optionName = this._txtOptionName.Text;
			if (helpers_extensions.ExtesionMethods.compageRegex(optionName, this.theBox.theProject.validNewItemNameRegex) && !string.IsNullOrEmpty(optionName))
			{
				// Names compare case-insensitively, so "Size" matches an existing "size".
				CartOption existing = this.theItem.cartOptions.Find(option => option.cartOptionName.ToLower() == optionName.ToLower());
				if (existing != null && !this._editing)
				{
					wpfMessageBox duplicateName = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(74295));
					duplicateName.ShowDialog();
					return;
				}
				// Editing skips both the duplicate check and the add; only a new option is
				// appended to cartOptions.
				if (!this._editing)
				{
					this.theItem.cartOptions.Add(this.theOption);
				}
				this.DialogResult = true;
			}
			else
			{
				// The error text includes the project's validNewItemNameRegex.
				wpfMessageBox invalidName = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(74226) + this.theBox.theProject.validNewItemNameRegex + StringTable.Get(288));
				invalidName.ShowDialog();
				return;
			}
		}
	}
}
