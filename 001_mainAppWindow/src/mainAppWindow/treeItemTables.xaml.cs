namespace mainAppWindow
{
	/// <summary>
	/// Interaction logic for treeItemTables.xaml
	/// </summary>
	public partial class treeItemTables : System.Windows.Controls.UserControl
	{
		public treeItemTables()
		{
			// The XAML-declared content and named fields exist only after InitializeComponent
			// runs.
			InitializeComponent();
		}
	}
}
