/*
 * Dialog for adding a new query or, once setUp has been called, editing an existing one. The add
 * button checks the name against the project pattern and existing queries, then normalizes the
 * text. It requires two markers, rejects three others, and asks for confirmation when editing. It
 * then runs the query on the project database and closes with DialogResult true only if that run
 * succeeds. The test button runs the text as typed and reports the database message either way.
 */
using DBClassLibrary;
using System;
using System.Windows;
using helpers_extensions;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for newQuery.xaml
    /// </summary>
    public partial class newQuery : Window
    {
        /// <summary>
        /// The dialog starts in add mode. setUp must be called after construction and before the
        /// dialog is shown to switch it to edit mode.
        /// </summary>
        public newQuery(qsProject project) {
            theProject = project;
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

        /// <summary>
        /// Binds the existing query, relabels the button and locks the name box, so an edited query
        /// keeps its name.
        /// </summary>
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
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54523) + theProject.validQueryNameRegex + StringTable.Get(288));
                errorMessage.ShowDialog();
                return;
            }
            // In edit mode a query with this name is expected, since the name box is locked, so
            // the duplicate check applies only when adding.
            qsQuery existing = theProject.dbQueries.Find(item => item.Name == name);
            if (existing != null) {
                if (!editing) {
                    wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54590));
                    errorMessage.ShowDialog();
                    return;
                }
            }

            // The checks below run on the text after this replacement, and this same text is what
            // gets executed.
            var query = _QueryBoxMultiline.Text.Replace(StringTable.Get(5016), StringTable.Get(8317));

            // These first two markers must appear, ignoring case. The third check is
            // case-sensitive, and the last two ignore case; those three reject the query if their
            // marker is found.
            if (query.IndexOf(StringTable.Get(54027), StringComparison.OrdinalIgnoreCase) == -1) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54661));
                errorMessage.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(54042), StringComparison.OrdinalIgnoreCase) == -1) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54744));
                bool? e2 = errorMessage.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(22011)) != -1) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54823));
                errorMessage.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(54963), StringComparison.OrdinalIgnoreCase) != -1) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54978));
                errorMessage.ShowDialog();
                return;
            }
            if (query.IndexOf(StringTable.Get(55140), StringComparison.OrdinalIgnoreCase) != -1) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(55155));
                bool? e2 = errorMessage.ShowDialog();
                return;
            }
            // Edit mode asks for confirmation first, and a false result returns without running or
            // closing.
            if (editing) {
                wpfMessageBox confirmMessage = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Question, StringTable.Get(55256));
                bool? e2 = confirmMessage.ShowDialog();

                if (confirmMessage.result == false) {
                    return;
                }
            }

            // The query is executed here. If it fails, queryBackMsg is shown and the dialog stays
            // open.
            if (!this.theProject.projectDb.runQuery(this.theProject.dbName, query)) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, this.theProject.projectDb.queryBackMsg);
                bool? e2 = errorMessage.ShowDialog();
                return;
            }
            this.DialogResult = true;
        }

        /// <summary>
        /// Runs the raw textbox text without the add button's replacement or checks. It shows
        /// queryBackMsg as information on success and as an error on failure.
        /// </summary>
        private void _btntestQuery_Click(object sender, RoutedEventArgs e) {
            string query = _QueryBoxMultiline.Text;
            if (theProject.projectDb.runQuery(theProject.dbName, query)) {
                wpfMessageBox resultMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Information, this.theProject.projectDb.queryBackMsg);
                bool? e2 = resultMessage.ShowDialog();
                return;
            }
            wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, this.theProject.projectDb.queryBackMsg);
            bool? e1 = errorMessage.ShowDialog();
        }
    }
}
