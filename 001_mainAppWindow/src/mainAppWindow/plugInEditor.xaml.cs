/*
 * WPF dialog that binds a qsPlugIn as its data context and closes with a true result when the
 * add-item button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for plugInEditor.xaml
    /// </summary>
    public partial class plugInEditor : Window
    {
        public plugInEditor()
        {
            InitializeComponent();
        }

        public void setup(qsPlugIn plug)
        {
            this.DataContext = plug;
        }

        private void _btnAddItem_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, making that call return
            // true.
            this.DialogResult=true;
        }
    }
}
