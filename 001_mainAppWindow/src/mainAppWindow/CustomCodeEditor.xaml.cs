/*
 * Code-behind for a WPF window with no logic beyond loading its XAML markup.
 */
namespace mainAppWindow {
    using System.Windows;

    public partial class CustomCodeEditor : Window {
        public CustomCodeEditor() {
            InitializeComponent();
        }
    }
}
