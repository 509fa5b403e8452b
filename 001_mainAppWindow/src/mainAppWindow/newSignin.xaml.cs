/*
 * Dialog that collects the settings for a sign-in box: a name, a user table with its columns, a
 * sign-in page and a sign-out page. The constructor fills the combo boxes from the project's first
 * database and first group. Choosing a table refills the column list. The add button closes the
 * dialog with DialogResult true only after all checks pass.
 */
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

        /// <summary>
        /// First() throws InvalidOperationException when the project has no database or no group,
        /// so both must exist before the dialog opens. NONE is placed first, so index 0 in both
        /// page lists means no page.
        /// </summary>
        public newSignin(qsProject project)
        {
            this.theProject = project;
            this.InitializeComponent();
            this._cmbDBTables.ItemsSource = this.theProject.projectDb.dataBaseList.First().dataBaseTables;

            List<string> pageNames = new List<string> { "NONE" };

            qsGroup homeGroup = this.theProject.groups.First();

            foreach (qsPage page in homeGroup.PageList)
            {
                pageNames.Add(page.Name);
            }

            this._cmbDestQS.ItemsSource = pageNames;
            this._cbx_Pages2.ItemsSource = pageNames;
        }

        private qsProject theProject { get; set; }

        private void _signinBoxEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("SigninBox");
        }

        private void _btnAddMenu_Click(object sender, RoutedEventArgs e)
        {
            string name = this._txtMPName.Text;
            // If any check fails, a message is shown and the method returns, which leaves the
            // dialog open so the user can correct the input.
            if (name.compageRegex(this.theProject.validMenuNameRegex) == false ||
                string.IsNullOrEmpty(name))
            {
                wpfMessageBox errorMessage = new wpfMessageBox("Error", wpfMessageBoxImage.Error, "Names can't contain any unnaccepted characters and Regex: " + this.theProject.validMenuNameRegex + "");
                errorMessage.ShowDialog();
                return;
            }

            // The name must be unique among all project boxes, compared case-sensitively with ==.
            qsBox existingBox = this.theProject.boxes.Find(m => m.Name == name);

            if (existingBox != null) // make sure the page name doesn't already exxist
            {
                wpfMessageBox errorMessage = new wpfMessageBox("Error", wpfMessageBoxImage.Error, "A page with this name already exists!");
                errorMessage.ShowDialog();
                return;
            }

            if (this._cmbDBColumns.SelectedIndex == -1 || this._cmbPWColumn.SelectedIndex == -1 || this._cmbMatchColumn.SelectedIndex == -1)
            {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Please select a User Database Table, a source item for the username/password and an item for the security level.");
                errorMessage.ShowDialog();
                return;
            }

            if (this._cmbDestQS.SelectedIndex == -1 || this._cbx_Pages2.SelectedIndex == -1)
            {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Please select a sign-in page and a sign-out page");
                errorMessage.ShowDialog();
                return;
            }

            // Setting DialogResult closes a window opened with ShowDialog, and only this path sets
            // it.
            this.DialogResult = true;
        }

        private void _cmbDBTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected table is used, and its columns become the choices in
            // _cmbDBColumns.
            DBClassLibrary.dataBaseTable table = (DBClassLibrary.dataBaseTable)e.AddedItems[0];
            this._cmbDBColumns.ItemsSource = table.dataBaseColumns;
        }
    }
}
