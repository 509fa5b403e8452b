using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemPlugIn.xaml
    /// </summary>
    public partial class treeItemPlugIn : UserControl
    {
        public treeItemPlugIn(qsPlugIn plugIn)
        {
            this.InitializeComponent();
            this.DataContext = plugIn;
        }
    }
}
