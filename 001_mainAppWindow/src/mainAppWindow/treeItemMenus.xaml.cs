using A;
using System.Windows;
using System.Windows.Controls;
namespace mainAppWindow
{
    public partial class treeItemMenus : UserControl
    {
        private mainProject _mainP;
        private qsProject _theProject;
        private TreeViewItem _treeNode;
        private mainProject mainP
        {
            get
            {
                return this._mainP;
            }
            set
            {
                this._mainP = value;
            }
        }
        private qsProject theProject
        {
            get
            {
                return this._theProject;
            }
            set
            {
                this._theProject = value;
            }
        }
        public TreeViewItem treeNode
        {
            get
            {
                return this._treeNode;
            }
            set
            {
                this._treeNode = value;
            }
        }
        public treeItemMenus(qsProject project, mainProject appWindow)
        {
            this.theProject = project;
            this.mainP = appWindow;
            this.InitializeComponent();
        }
        private void _cmnuNewMenu_Click(object sender, RoutedEventArgs e)
        {
            newMenu menuDialog = new newMenu(this.theProject);
            if (menuDialog.ShowDialog() == true)
            {
                MenuBox menuBox = new MenuBox(createProject.createBox(Constants.BOX_TYPE_MENU, menuDialog._txtBoxName.Text), this.theProject);
                this.theProject.boxes.Add(menuBox);
                TreeViewItem menuNode = new TreeViewItem();
                menuNode.Header = new treeItemBox(menuBox);
                menuNode.Tag = menuBox.GUID;
                menuNode.Selected += new RoutedEventHandler(this.mainP.trvBox_Selected);
                this.treeNode.Items.Add(menuNode);
            }
        }
    }
}
