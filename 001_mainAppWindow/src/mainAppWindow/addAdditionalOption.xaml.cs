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

		public void setUp(qsItem I, qsBox B, CartOption co)
		{
			this._itemLoaded = false;
			this._editing = false;
			this.theItem = I;
			this.theBox = B;
			this.theOption = co;
			base.DataContext = this.theOption;
			this.setUp();
			this._itemLoaded = true;
		}

		public void setUpEditing(qsItem I, qsBox B, CartOption co)
		{
			this._itemLoaded = false;
			this._editing = true;
			this.theItem = I;
			this.theBox = B;
			this.theOption = co;
			if (co != null)
			{
				this._cmbOptionSelectedField.SelectedItem = this.theOption.cartOptionSelectedColumn;
				this._cmbOptionDisplayField.SelectedItem = this.theOption.cartOptionDisplayColumn;
				this._cmbOptionOrderByColumn.SelectedItem = this.theOption.cartOptionOrderbyColumn;
				this._txtOptionName.IsEnabled = false;
				base.DataContext = this.theOption;
				this.setUp();
			}
		}

		private void setUp()
		{
			this._stackTableType.DataContext = this.theOption;
			List<string> strs = new List<string>();
			if (this.theOption.cartOptionSelectedTable == StringTable.Get(9807))
			{
				strs.Add(StringTable.Get(9807));
			}
			strs.AddRange(
				from dataBaseTable table in this.theBox.theProject.projectDb.genericDb.dataBaseTables
				select table.Name);
			this._cmbOptionTableList.ItemsSource = strs;
			dataBaseTable dataBaseTable = this.theBox.theProject.projectDb.genericDb.dataBaseTables.Find((dataBaseTable table) => table.Name == this.theOption.cartOptionSelectedTable);
			List<string> strs1 = new List<string>()
			{
				StringTable.Get(9836)
			};
			List<string> strs2 = strs1;
			if (dataBaseTable != null)
			{
				strs2.AddRange(
					from dataBaseColumn column in dataBaseTable.dataBaseColumns
					select column.Name);
				this._cmbOptionSelectedField.ItemsSource = (
					from dataBaseColumn column in dataBaseTable.dataBaseColumns
					select column.Name).ToList<string>();
				this._cmbOptionDisplayField.ItemsSource = strs2;
				this._cmbOptionOrderByColumn.ItemsSource = strs2;
				return;
			}
			this._cmbOptionSelectedField.ItemsSource = strs2;
			this._cmbOptionDisplayField.ItemsSource = strs2;
			this._cmbOptionOrderByColumn.ItemsSource = strs2;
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
				dataBaseTable dataBaseTable = this.theBox.theProject.projectDb.genericDb.dataBaseTables.Find((dataBaseTable table) => table.Name == (string)e.AddedItems[0]);
				List<string> strs = new List<string>()
				{
					StringTable.Get(9836)
				};
				if (dataBaseTable != null)
				{
					strs.AddRange(
						from dataBaseColumn column in dataBaseTable.dataBaseColumns
						select column.Name);
					this._cmbOptionSelectedField.ItemsSource = (
						from dataBaseColumn column in dataBaseTable.dataBaseColumns
						select column.Name).ToList<string>();
					this.theOption.cartOptionSelectedColumn = this._cmbOptionSelectedField.Items[0].ToString();
					this._cmbOptionSelectedField.SelectedItem = this.theOption.cartOptionSelectedColumn;
					this._cmbOptionDisplayField.ItemsSource = strs;
					this.theOption.cartOptionDisplayColumn = StringTable.Get(9836);
					this._cmbOptionDisplayField.SelectedItem = this.theOption.cartOptionDisplayColumn;
					this._cmbOptionOrderByColumn.ItemsSource = strs;
					this.theOption.cartOptionOrderbyColumn = StringTable.Get(9836);
					this._cmbOptionOrderByColumn.SelectedItem = this.theOption.cartOptionOrderbyColumn;
				}
				else
				{
					this.theOption.cartOptionSelectedColumn = StringTable.Get(9836);
					this.theOption.cartOptionDisplayColumn = StringTable.Get(9836);
					this.theOption.cartOptionOrderbyColumn = StringTable.Get(9836);
				}
			}
			this._itemLoaded = true;
		}

		private void addNewOption_Click(object sender, RoutedEventArgs e)
		{
			string text = this._txtOptionName.Text;
			if (helpers_extensions.ExtesionMethods.compageRegex(text, this.theBox.theProject.validNewItemNameRegex) && !string.IsNullOrEmpty(text))
			{
				CartOption cartOption = this.theItem.cartOptions.Find((CartOption option) => option.cartOptionName.ToLower() == text.ToLower());
				if (cartOption != null && !this._editing)
				{
					wpfMessageBox wpfMessageBox = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(74295));
					wpfMessageBox.ShowDialog();
					return;
				}
				if (!this._editing)
				{
					this.theItem.cartOptions.Add(this.theOption);
				}
				base.DialogResult = new bool?(true);
			}
			else
			{
				wpfMessageBox wpfMessageBox1 = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, string.Concat(new string[] { StringTable.Get(74226), this.theBox.theProject.validNewItemNameRegex, StringTable.Get(288) }));
				wpfMessageBox1.ShowDialog();
				return;
			}
		}
	}
}
