using System.Windows;
using A;

namespace mainAppWindow
{
	/// <summary>
	/// Interaction logic for treeItemDatabase.xaml
	/// </summary>
	public partial class treeItemDatabase : System.Windows.Controls.UserControl
	{
		private mainProject mainP;

		public treeItemDatabase(mainProject appWindow)
		{
			mainP = appWindow;
			InitializeComponent();
		}

		// the tables of the tree come from the database when the project loads (qsProject.loadTables adds new ones):
		// save the project and load it again to show the database as it is now
		private void _cmnuRefreshDatabase_Click(object sender, RoutedEventArgs e)
		{
			qsProject theProject = DataContext as qsProject;
			mainP.saveProjectCommand();
			mainP.loadProject(theProject.Name);
		}
	}
}
