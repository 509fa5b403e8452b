using System.Windows.Controls;
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for pageEditor_UC.xaml: the page's files and divs, and whether publishing keeps it out of
    /// robots.txt (robotsDisallow, which the main window's publish reads).
    /// </summary>
    public partial class pageEditor_UC : UserControl
    {
        public pageEditor_UC()
        {
            InitializeComponent();
        }

        public void setUp(qsPage page)
        {
            this.DataContext = page;
            _divList.ItemsSource = page.divs;
        }
    }
}
