namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for blankUC.xaml
    /// </summary>
    public partial class blankUC
    {
        public blankUC()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
