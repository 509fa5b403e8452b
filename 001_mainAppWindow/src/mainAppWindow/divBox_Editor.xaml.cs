/*
 * Dialog using a pageDivBox as its data context. The user-details selector is hidden unless the
 * box is a sign-in type, and the file-details field is hidden for the folder-access download type.
 * OK encodes apostrophes in the additional where clause as &apos; before closing with DialogResult
 * true.
 */
using System.Windows;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for divBox_Editor.xaml
    /// </summary>
    public partial class divBox_Editor : Window
    {
        private pageDivBox theDivBox { get; set; }

        public divBox_Editor(pageDivBox divBox)
        {
            InitializeComponent();
            theDivBox = divBox;
            this.DataContext = divBox;
            if (!theDivBox.isSigninType)
                this._userDetailsTablenameSelector.Visibility = Visibility.Collapsed;
            if (theDivBox.box.BoxType == "Box download file with folder access")
                _fileDetailsTablename.Visibility = Visibility.Collapsed;
        }

        private void _divBoxEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("divBoxEditorVHelp");
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // prior to hamdling '&' - which wasnt being stored in memory
            theDivBox.additionalWhereClause = theDivBox.additionalWhereClause.Replace("'", "&apos;");
            this.DialogResult = true;
        }
    }
}
