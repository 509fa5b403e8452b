using DBClassLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using A;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemSignins.xaml
    /// </summary>
    public partial class treeItemSignins : UserControl
    {
        public treeItemSignins(qsProject p,mainProject m)
        {
            InitializeComponent();
            theProject = p;
            mainP = m;
            InitializeComponent();
        }
        private mainProject _mainP;
        private mainProject mainP {
            get { return _mainP; }
            set { _mainP = value; }
        }

        private qsProject _theProject;
        private qsProject theProject {
            get { return _theProject; }
            set { _theProject = value; }
        }

        private TreeViewItem _treeNode;
        public TreeViewItem treeNode {
            get { return _treeNode; }
            set { _treeNode = value; }
        }

        private void _cmnuNewSignin_Click(object sender, RoutedEventArgs e) {
            newSignin newS = new newSignin(theProject);

            if (newS.ShowDialog() == true) {
                var setup = new signinSetup();
                setup.table = newS._cmbDBTables.SelectionBoxItem.ToString();
                setup.userCol = newS._cmbDBColumns.SelectionBoxItem.ToString();
                setup.passCol = newS._cmbPWColumn.SelectionBoxItem.ToString();
                setup.secureCol = newS._cmbMatchColumn.SelectionBoxItem.ToString();
                setup.MD5encoded = newS._cbx_passMD5.IsChecked.Value;
                setup.signinPage = (string)newS._cmbDestQS.SelectedValue;
                setup.signoutPage = (string)newS._cbx_Pages2.SelectedValue;

                signinSetup retS = setup;
                XElement newSigninBox = createProject.createBox(StringTable.Get(2692), newS._txtMPName.Text);
                SigninBox Signin = new SigninBox(newSigninBox, theProject);
                Signin.applySetup(retS);
                theProject.boxes.Add(Signin);

                var treeItemItem = new treeItemBox(Signin);
                var newItem = new TreeViewItem();
                newItem.Header = treeItemItem;
                newItem.Tag = Signin.GUID;
                TreeViewItem treeNode = newItem;
                treeNode.Selected += mainP.trvBox_Selected;
                int index = this.treeNode.Items.Add(treeNode);
            }
        }
    }
    public class signinSetup
    {
        public signinSetup() {
        }

        private string _table;
        public string table {
            get { return _table; }
            set { _table = value; }
        }

        private string _userCol;
        public string userCol {
            get { return _userCol; }
            set { _userCol = value; }
        }

        private string _passCol;
        public string passCol {
            get { return _passCol; }
            set { _passCol = value; }
        }

        private string _secureCol;
        public string secureCol {
            get { return _secureCol; }
            set { _secureCol = value; }
        }

        private bool _MD5encoded;
        public bool MD5encoded {
            get { return _MD5encoded; }
            set { _MD5encoded = value; }
        }

        private string _signinPage;
        public string signinPage {
            get { return _signinPage; }
            set { _signinPage = value; }
        }

        private string _signoutPage;
        public string signoutPage {
            get { return _signoutPage; }
            set { _signoutPage = value; }
        }
    }
}
