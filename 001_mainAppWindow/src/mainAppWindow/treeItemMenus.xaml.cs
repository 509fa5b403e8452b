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
        public treeItemMenus(qsProject p, mainProject m)
        {
            this.theProject = p;
            this.mainP = m;
            this.InitializeComponent();
        }
        private void _cmnuNewMenu_Click(object sender, RoutedEventArgs e)
        {
            newMenu newMenu1 = new newMenu(this.theProject);
            bool? nullable = newMenu1.ShowDialog();
            if (nullable.GetValueOrDefault() & nullable.HasValue)
            {
                MenuBox nD = new MenuBox(createProject.createBox(Constants.BOX_TYPE_MENU, newMenu1._txtBoxName.Text), this.theProject);
                this.theProject.boxes.Add(nD);
                TreeViewItem menuNode = new TreeViewItem();
                menuNode.Header = new treeItemBox(nD);
                menuNode.Tag = nD.GUID;
                menuNode.Selected += new RoutedEventHandler(this.mainP.trvBox_Selected);
                this.treeNode.Items.Add(menuNode);
            }
        }
    }
}
