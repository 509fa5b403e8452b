namespace mainAppWindow
{
    using System.Windows;
    using System.Windows.Controls;
	using DBClassLibrary;
	using helpers_extensions;

    /// <summary>
    /// Interaction logic for menuEditor.xaml
    /// </summary>
    public partial class menuEditor : UserControl
    {
        public menuEditor()
        {
            this.InitializeComponent();
        }

        private void _cmnuNewMenu_Click(object sender, RoutedEventArgs e)
        {
			
        }
    }

}
