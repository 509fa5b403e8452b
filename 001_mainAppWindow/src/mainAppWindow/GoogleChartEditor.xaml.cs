using System.Windows;

using DBClassLibrary;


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
