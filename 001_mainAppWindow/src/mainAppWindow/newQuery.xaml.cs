using DBClassLibrary;
using System;
using System.Windows;
using System.Windows.Controls;
using helpers_extensions;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for newQuery.xaml
    /// </summary>
    public partial class newQuery : Window
    {
        public newQuery(qsProject p) {
            theProject = p;
            InitializeComponent();
            _btnAddQuery.Content = StringTable.Get(55615);
            editing = false;
        }
        private qsProject _theProject;
        private qsProject theProject {
            get { return _theProject; }
            set { _theProject = value; }
        }

        private bool _editing;
        private bool editing {
            get { return _editing; }
            set { _editing = value; }
        }

        public void setUp(qsQuery query) {
            DataContext = query;
            _btnAddQuery.Content = StringTable.Get(54469);
            this._txtBoxName.IsEnabled = false;
            editing = true;
        }

        private void _QueryBoxEditorVHelp_Click(object sender, RoutedEventArgs e) {
            help.setShowVideo(StringTable.Get(54494));
        }

        private void _btnAddQuery_Click(object sender, RoutedEventArgs e) {
            var name = _txtBoxName.Text;

            if (!name.compageRegex(theProject.validQueryNameRegex) || string.IsNullOrEmpty(name)) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54523) + theProject.validQueryNameRegex + StringTable.Get(288));
                testDb.ShowDialog();
                return;
            }
            qsQuery result = theProject.dbQueries.Find(item => item.Name == name);
            if (result != null) {
                if (!editing) {
                    wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54590));
                    testDb.ShowDialog();
                    return;
                }
            }

            var query = _QueryBoxMultiline.Text.Replace(StringTable.Get(5016), StringTable.Get(8317));

            if (query.IndexOf(StringTable.Get(54027), StringComparison.OrdinalIgnoreCase) == -1) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54661));
                testDb.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(54042), StringComparison.OrdinalIgnoreCase) == -1) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54744));
                bool? e2 = testDb.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(22011)) != -1) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54823));
                testDb.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(54963), StringComparison.OrdinalIgnoreCase) != -1) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54978));
                testDb.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(55140), StringComparison.OrdinalIgnoreCase) != -1) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(55155));
                bool? e2 = testDb.ShowDialog();
                return;
            }
            if (editing) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Question, StringTable.Get(55256));
                bool? e2 = testDb.ShowDialog();

                if (testDb.result == false) {
                    return;
                }
            }

            if (!this.theProject.projectDb.runQuery(this.theProject.dbName, query)) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, this.theProject.projectDb.queryBackMsg);
                bool? e2 = testDb.ShowDialog();
                return;
            }
            this.DialogResult = true;
        }

        private void _btntestQuery_Click(object sender, RoutedEventArgs e) {
            string query = _QueryBoxMultiline.Text;
            if (theProject.projectDb.runQuery(theProject.dbName, query)) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Information, this.theProject.projectDb.queryBackMsg);
                bool? e2 = testDb.ShowDialog();
                return;
            }
            wpfMessageBox testDb1 = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, this.theProject.projectDb.queryBackMsg);
            bool? e1 = testDb1.ShowDialog();
        }
    }
}
