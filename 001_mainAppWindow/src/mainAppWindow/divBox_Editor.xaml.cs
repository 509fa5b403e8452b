using A;
using System;
using System.Windows;
using System.Windows.Controls;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for divBox-Editor.xaml
    /// </summary>
    public partial class divBox_Editor : Window
    {
        private pageDivBox pdb { get; set; }

        public divBox_Editor(pageDivBox p)
        {
            InitializeComponent();
            pdb = p;
            this.DataContext = p;
            if (!pdb.isSigninType)
                this._userDetailsTablenameSelector.Visibility = Visibility.Collapsed;
            if (pdb.box.BoxType == "Box download file with folder access")
                _fileDetailsTablename.Visibility = Visibility.Collapsed;
        }

        private void _divBoxEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("divBoxEditorVHelp");
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // prior to hamdling '&' - which wasnt being stored in memory
            pdb.additionalWhereClause = pdb.additionalWhereClause.Replace("'", "&apos;");
            this.DialogResult = true;
        }
    }
}
