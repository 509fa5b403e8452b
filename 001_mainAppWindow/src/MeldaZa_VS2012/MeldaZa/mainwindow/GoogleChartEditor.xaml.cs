using System.Windows;

using dbClassLibrary;
using helpers;
using classes;


namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for GoogleChartEditor.xaml
    /// </summary>
    public partial class GoogleChartEditor : Window
    {
        public GoogleChartEditor()
        {
            InitializeComponent();
        }
    }
}
