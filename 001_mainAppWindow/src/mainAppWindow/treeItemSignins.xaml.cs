/*
 * Tree header control for the sign-in section, plus the settings record that its menu command
 * fills. The new sign-in menu item opens newSignin. If that dialog returns true, its selections
 * are copied into a signinSetup and a sign-in box element is created from the entered name. The
 * element is wrapped in a SigninBox and given the setup. The box is then added to the project's
 * boxes and shown as a new child node under treeNode.
 */
using DBClassLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemSignins.xaml
    /// </summary>
    public partial class treeItemSignins : UserControl
    {
        /// <summary>
        /// treeNode is not set here. The owner must assign it before the menu command runs, since
        /// new box nodes are added under it.
        /// </summary>
        public treeItemSignins(qsProject project,mainProject appWindow)
        {
            InitializeComponent();
            theProject = project;
            mainP = appWindow;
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
            newSignin signinDialog = new newSignin(theProject);

            // ShowDialog returns a nullable bool, so a false or null result creates nothing.
            if (signinDialog.ShowDialog() == true) {
                var setup = new signinSetup();
                // Table and column names come from the combo boxes' displayed selections, while
                // the two page values come from SelectedValue.
                setup.table = signinDialog._cmbDBTables.SelectionBoxItem.ToString();
                setup.userCol = signinDialog._cmbDBColumns.SelectionBoxItem.ToString();
                setup.passCol = signinDialog._cmbPWColumn.SelectionBoxItem.ToString();
                setup.secureCol = signinDialog._cmbMatchColumn.SelectionBoxItem.ToString();
                setup.MD5encoded = signinDialog._cbx_passMD5.IsChecked.Value;
                setup.signinPage = (string)signinDialog._cmbDestQS.SelectedValue;
                setup.signoutPage = (string)signinDialog._cbx_Pages2.SelectedValue;

                XElement newSigninBox = createProject.createBox(StringTable.Get(2692), signinDialog._txtMPName.Text);
                SigninBox signinBox = new SigninBox(newSigninBox, theProject);
                // The setup is applied before the box is added to the project's boxes.
                signinBox.applySetup(setup);
                theProject.boxes.Add(signinBox);

                var boxHeader = new treeItemBox(signinBox);
                var boxNode = new TreeViewItem();
                boxNode.Header = boxHeader;
                boxNode.Tag = signinBox.GUID;
                // Only the box selection handler is attached, and no item child nodes are created
                // here.
                boxNode.Selected += mainP.trvBox_Selected;
                treeNode.Items.Add(boxNode);
            }
        }
    }
    /// <summary>
    /// Plain settings record passed from the dialog to SigninBox.applySetup: the table and column
    /// names, whether passwords are MD5-encoded, and the sign-in and sign-out page values.
    /// </summary>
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
