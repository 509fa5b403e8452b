using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
	/// <summary>
	/// Interaction logic for treeItemTable.xaml
	/// </summary>
	public partial class treeItemTable : UserControl
	{
		public treeItemTable()
		{
			InitializeComponent();
		}

		// one entry per column of the table (DataContext = dbTable): its dataset properties
		private void _treeItemTable_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			dbTable table = DataContext as dbTable;
			_cmnuColumns.Items.Clear();
			foreach (dataSetClass dataSet in table.tableDataSetList)
			{
				MenuItem columnItem = new MenuItem();
				columnItem.Header = dataSet.Name;
				columnItem.Tag = dataSet;
				columnItem.Click += new RoutedEventHandler(columnItem_Click);
				_cmnuColumns.Items.Add(columnItem);
			}
		}

		private void columnItem_Click(object sender, RoutedEventArgs e)
		{
			MenuItem columnItem = sender as MenuItem;
			dataSetProperties properties = new dataSetProperties();
			properties.setUP((dataSetClass)columnItem.Tag);
			properties.ShowDialog();
		}
	}
}
