using System.Windows;
using System.Windows.Controls;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for treeItemPlugIns.xaml
    /// </summary>
    public partial class treeItemPlugIns : UserControl
    {
        public treeItemPlugIns()
        {
            // Loads the XAML markup; without this call the control stays empty.
            this.InitializeComponent();
        }
    }
}
