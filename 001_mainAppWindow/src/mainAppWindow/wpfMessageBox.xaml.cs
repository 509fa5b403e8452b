namespace mainAppWindow
{
    public partial class wpfMessageBox : System.Windows.Window
    {
        public bool result;
        public wpfMessageBox(string type, wpfMessageBoxImage img, string message)
        {
            InitializeComponent();
            switch (type)
            {
                case "YESNO":
                    {
                        wpfbtnYes.Visibility = System.Windows.Visibility.Visible;
                        wpfbtnNo.Visibility = System.Windows.Visibility.Visible;
                        wpfbtnOK.Visibility = System.Windows.Visibility.Hidden;
                        break;
                    }
                case "OK":
                    {
                        wpfbtnYes.Visibility = System.Windows.Visibility.Hidden;
                        wpfbtnNo.Visibility = System.Windows.Visibility.Hidden;
                        wpfbtnOK.Visibility = System.Windows.Visibility.Visible;
                        break;
                    }
                default:
                    {
                        
                        break;
                    }
            }

            this.DataContext = new wpfMess(img, message);
        }
        #region Button Clicks

        private void _OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.result = true;
            this.Close();
        }

        private void _YES_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.result = true;
            this.Close();
        }

        private void _NO_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.result = false;
            this.Close();
        }


        #endregion


    }

}
