using System.Windows;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for newImageFolder.xaml: asks a folder name (image folders; the main window's Save As asks the
    /// new project name with it). The caller checks the name and reads txtFolderName.
    /// </summary>
    public partial class newImageFolder : Window
    {
        public newImageFolder(string prompt)
        {
            InitializeComponent();
            _txtPrompt.Text = prompt;
            txtFolderName.Focus();
        }

        private void _btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
