namespace mainAppWindow
{
	/// <summary>
	/// Interaction logic for treeItemProject.xaml
	/// </summary>
	public partial class treeItemProject : System.Windows.Controls.UserControl
	{
		public treeItemProject()
		{
			// InitializeComponent builds the child elements declared in the XAML; without it the
			// control shows nothing.
			InitializeComponent();
		}
	}
}
