namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemDiv.xaml: a div of a page (DataContext = pageDiv), where boxes and plug-ins are dropped
    /// </summary>
    public partial class treeItemDiv : System.Windows.Controls.UserControl
    {
        public treeItemDiv()
        {
            InitializeComponent();
        }
    }
}
