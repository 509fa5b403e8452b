using A;
namespace mainAppWindow
{
    using helpers_extensions;
    using DBClassLibrary;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public partial class newSignin : Window
    {
        public bool canceled = true;

        public newSignin(qsProject p)
        {
            this.theProject = p;
            this.InitializeComponent();
            this._cmbDBTables.ItemsSource = this.theProject.projectDb.dataBaseList.First().dataBaseTables;

            List<string> minPages = new List<string> { "NONE" };

            qsGroup qsHomePage = this.theProject.groups.First();

            foreach (qsPage mP in qsHomePage.PageList)
            {
                minPages.Add(mP.Name);
            }

            this._cmbDestQS.ItemsSource = minPages;
            this._cbx_Pages2.ItemsSource = minPages;
        }

        private qsProject theProject { get; set; }

        private void _signinBoxEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("SigninBox");
        }

        private void _btnAddMenu_Click(object sender, RoutedEventArgs e)
        {
            string name = this._txtMPName.Text;
            if (name.compageRegex(this.theProject.validMenuNameRegex) == false ||
                string.IsNullOrEmpty(name))
            {
                wpfMessageBox mError1 = new wpfMessageBox("Error", wpfMessageBoxImage.Error, "Names can't contain any unnaccepted characters and Regex: " + this.theProject.validMenuNameRegex + "");
                mError1.ShowDialog();
                return;
            }

            qsBox menPage = this.theProject.boxes.Find(m => m.Name == name);

            if (menPage != null) // make sure the page name doesn't already exxist
            {
                wpfMessageBox mError1 = new wpfMessageBox("Error", wpfMessageBoxImage.Error, "A page with this name already exists!");
                mError1.ShowDialog();
                return;
            }

            if (this._cmbDBColumns.SelectedIndex == -1 || this._cmbPWColumn.SelectedIndex == -1 || this._cmbMatchColumn.SelectedIndex == -1)
            {
                wpfMessageBox mError1 = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Please select a User Database Table, a source item for the username/password and an item for the security level.");
                mError1.ShowDialog();
                return;
            }

            if (this._cmbDestQS.SelectedIndex == -1 || this._cbx_Pages2.SelectedIndex == -1)
            {
                wpfMessageBox mError1 = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Please select a sign-in page and a sign-out page");
                mError1.ShowDialog();
                return;
            }

            this.DialogResult = true;
        }

        private void _cmbDBTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DBClassLibrary.dataBaseTable selTab = (DBClassLibrary.dataBaseTable)e.AddedItems[0];
            this._cmbDBColumns.ItemsSource = selTab.dataBaseColumns;
        }
    }
}
