/*
 * Dialog that accepts a new menu name only if it matches the project's menu name pattern, is
 * non-empty and differs from every existing box name. Each failure shows an error and keeps the
 * dialog open. Success sets DialogResult to true, which closes the modal window.
 */
using DBClassLibrary;
using System.Windows;
using helpers_extensions;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for newMenu.xaml
    /// </summary>
    public partial class newMenu : Window
    {
        public newMenu(qsProject project) {
            theProject = project;
            InitializeComponent();
        }
        private qsProject _theProject;
        private qsProject theProject {
            get { return _theProject; }
            set { _theProject = value; }
        }

        private void _btnAddMenu_Click(object sender, RoutedEventArgs e) {
            var name = _txtBoxName.Text;

            if (!name.compageRegex(theProject.validMenuNameRegex) || string.IsNullOrEmpty(name)) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(27694) + theProject.validMenuNameRegex + StringTable.Get(288));
                bool? e2 = errorMessage.ShowDialog();
                return;
            }

            // Uniqueness is checked against all project boxes with exact, case-sensitive equality.
            qsBox existing = theProject.boxes.Find(item => item.Name == name);
            if (existing != null) {
                wpfMessageBox errorMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54229));
                bool? e2 = errorMessage.ShowDialog();
                return;
            }
            DialogResult = true;
        }
    }
}
