using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace mainAppWindow
{
    /// <summary>
    /// The colour of a layout property in addBoxEditor_UC's list (local:ColorPicker): a swatch that opens the Windows
    /// colour dialog; SelectedColor binds two-way.
    /// </summary>
    public class ColorPicker : UserControl
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.Transparent, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(selectedColorChanged)));

        private Button swatch = new Button();

        public ColorPicker()
        {
            swatch.MinHeight = 16;
            swatch.Background = new SolidColorBrush(Colors.Transparent);
            swatch.Click += new RoutedEventHandler(swatch_Click);
            this.Content = swatch;
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        private static void selectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            picker.swatch.Background = new SolidColorBrush((Color)e.NewValue);
        }

        private void swatch_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog();
            Color current = SelectedColor;
            dialog.Color = System.Drawing.Color.FromArgb(current.A, current.R, current.G, current.B);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SelectedColor = Color.FromArgb(dialog.Color.A, dialog.Color.R, dialog.Color.G, dialog.Color.B);
            }
            dialog.Dispose();
        }
    }
}
