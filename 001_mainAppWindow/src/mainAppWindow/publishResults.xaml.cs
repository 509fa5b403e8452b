/*
 * Dialog window whose add-item button closes it with a true result, and whose help button passes a
 * video path to help.setShowVideo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Dynamic;

 
namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for publishResults.xaml
    /// </summary>
    public partial class publishResults : Window
    {

        public publishResults()
        {
            InitializeComponent();
        }

         

        private void _btnAddItem_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, and ShowDialog then
            // returns true to its caller.
            this.DialogResult = true;
        }

        private void _publishVHelp_Click(object sender, RoutedEventArgs e)
        {
            
            help.setShowVideo("videos/publishWebsite.mp4");
        }
    }
}
