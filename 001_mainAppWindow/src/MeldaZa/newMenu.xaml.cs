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
        public newMenu(I p) {
            theProject = p;
            InitializeComponent();
        }
        private I _theProject;
        private I theProject {
            get { return _theProject; }
            set { _theProject = value; }
        }

        private void _btnAddMenu_Click(object sender, RoutedEventArgs e) {
            var name = _txtBoxName.Text;

            if (!name.compageRegex(theProject.validMenuNameRegex) || string.IsNullOrEmpty(name)) {
                wpfMessageBox testDb = new wpfMessageBox(UJ.B(218), wpfMessageBoxImage.Error, UJ.B(27694) + theProject.validMenuNameRegex + UJ.B(288));
                bool? e2 = testDb.ShowDialog();
                return;
            }

            M result = theProject.C.Find(item => item.Name == name);
            if (result != null) {
                wpfMessageBox testDb = new wpfMessageBox(UJ.B(218), wpfMessageBoxImage.Error, UJ.B(54229));
                bool? e2 = testDb.ShowDialog();
                return;
            }
            DialogResult = true;
        }
    }
}
