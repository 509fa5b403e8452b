using DBClassLibrary;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using A;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for createNewPage.xaml: the new page's name, the page it copies (or "-Blank File-") and, for a
    /// blank page, the template of templatePagesDir it is made from; treeItemGroup makes the page.
    /// </summary>
    public partial class createNewPage : Window
    {
        private const string blankFile = "-Blank File-";

        public createNewPage(qsGroup group, qsProject project)
        {
            theGroup = group;
            theProject = project;
            InitializeComponent();
            List<string> pages = new List<string> { blankFile };
            foreach (qsPage page in group.PageList)
            {
                pages.Add(page.Name);
            }
            _cmbExistPage.ItemsSource = pages;
            _cmbExistPage.SelectedIndex = 0;
            _cmbTemplate.ItemsSource = fileDirIO.getDirectoriesList(fileDirIO.templatePagesDir);
            _cmbTemplate.SelectedIndex = 0;
        }

        private qsGroup theGroup { get; set; }
        private qsProject theProject { get; set; }

        public string newPageName { get; set; }
        public string existPageName { get; set; }
        public string templatePageName { get; set; }
        public bool advanceEdit { get; set; }

        // a copy takes the template of the page it copies
        private void _cmbExistPage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _cmbTemplate.IsEnabled = (string)_cmbExistPage.SelectedItem == blankFile;
            _chkAdvanceEdit.IsEnabled = _cmbTemplate.IsEnabled;
        }

        private void _btnAddPage_Click(object sender, RoutedEventArgs e)
        {
            string name = _txtPageName.Text;
            if (string.IsNullOrEmpty(name) || !name.compageRegex(theProject.validPageNameRegex))
            {
                wpfMessageBox mError = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Page names can't contain any unaccepted characters and Regex: " + theProject.validPageNameRegex);
                mError.ShowDialog();
                return;
            }
            if (theGroup.PageList.Find(p => p.Name == name) != null)
            {
                wpfMessageBox mError = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "A page with this name already exists!");
                mError.ShowDialog();
                return;
            }
            existPageName = (string)_cmbExistPage.SelectedItem;
            templatePageName = (string)_cmbTemplate.SelectedItem;
            if (existPageName != blankFile)
            {
                templatePageName = theGroup.PageList.Find(p => p.Name == existPageName).templateFileName;
            }
            else if (string.IsNullOrEmpty(templatePageName))
            {
                wpfMessageBox mError = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Please select a page template.");
                mError.ShowDialog();
                return;
            }
            newPageName = name;
            advanceEdit = _chkAdvanceEdit.IsChecked == true;
            this.DialogResult = true;
        }
    }
}
