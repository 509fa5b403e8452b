using DBClassLibrary;
using System.Windows;
using System.Windows.Controls;
using helpers_extensions;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for newMenu.xaml
    /// </summary>
    public partial class newMenu : Window
    {
        public newMenu(qsProject p) {
            theProject = p;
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
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(27694) + theProject.validMenuNameRegex + StringTable.Get(288));
                bool? e2 = testDb.ShowDialog();
                return;
            }

            qsBox result = theProject.boxes.Find(item => item.Name == name);
            if (result != null) {
                wpfMessageBox testDb = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(54229));
                bool? e2 = testDb.ShowDialog();
                return;
            }
            DialogResult = true;
        }
    }
}
