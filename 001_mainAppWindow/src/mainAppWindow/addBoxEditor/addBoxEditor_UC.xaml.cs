/*
 * Edits the style of a box. setUp binds the box, lists the style folders under templateEditDir,
 * and moves the project's shared genBrowser into _imagesGrid. It then loads the style's
 * properties.xml into the editable property list and renders a preview. A style change, Refresh,
 * or return from the external designer reruns parts of that path. The loaded flag keeps
 * SelectionChanged from acting while code fills the list, and genBrowserPage attaches the one-shot
 * LoadCompleted handler once per page change.
 */
using A;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.IO;
using System.Xml.Linq;
using System.Diagnostics;
using helpers_extensions;
using DBClassLibrary;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for addBoxEditor_UC.xaml
    /// </summary>
    public partial class addBoxEditor_UC : UserControl
    {
        private qsBox boxData { get; set; }

        /// <summary>
        /// False during setUp and list refills, so selections made by code do not reset the box's
        /// values.
        /// </summary>
        bool loaded; // loaded window

        /// <summary>
        /// True means the next refresh attaches the LoadCompleted handler.
        /// </summary>
        bool genBrowserPage = true;

        public addBoxEditor_UC()
        {
            loaded = false;
            InitializeComponent();
            _boxStyleSelectList.SelectionChanged += new SelectionChangedEventHandler(_boxStyleSelectList_SelectionChanged);
        }

        public void setUp(qsBox box)
        {
            loaded = false;
            boxData = box;
            genBrowserPage = true;
            layout.DataContext = boxData;
            // A box without a layout starts on lists/layout0, which must then exist in the style
            // list for the selection to show.
            if (string.IsNullOrEmpty(boxData.newTableLayout))
                boxData.newTableLayout = "lists/layout0";
            _boxStyleSelectList.ItemsSource = getStyleList();
            _boxStyleSelectList.SelectedItem = box.newTableLayout;
            _optionalAdditionalWhereClause.DataContext = boxData;
            if (boxData.theProject.genBrowser.Parent != null)
            {
                Grid parentGrid = generalHelpers.getParentOfType(boxData.theProject.genBrowser, StringTable.Get(20874)) as Grid; // need to remove the gen browser from its current parent before adding it to the addbox
                parentGrid.Children.Remove(boxData.theProject.genBrowser);
            }
            _imagesGrid.Children.Add(boxData.theProject.genBrowser);
            setData();
            refresh_GenBrowser();

            loaded = true;
        }

        private void _addBoxEditorVHelp_Click(object sender, RoutedEventArgs e)
        {
            help.setShowVideo("addStyleBox");
        }

        private void setData()
        {
            // Each property element becomes one XML_ItemProperty built with the box's
            // formViewValues.
            XElement xpropertiesList = logger.loadXML(fileDirIO.templateEditDir + boxData.newTableLayout + @"\properties.xml");
            boxData.formViewProps = xpropertiesList.Descendants("property").Select(c => new XML_ItemProperty(c, boxData.formViewValues)).ToList();
            _xmlPropertiesEditor.ItemsSource = boxData.formViewProps; // list of properties from xml for user edit
        }

        private void _boxStyleSelectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (loaded)
            {
                ListBox list = sender as ListBox;
                string selectedFolder = list.SelectedItem as string;
                boxData.newTableLayout = selectedFolder;
                genBrowserPage = true;
                // Values are cleared on a style change so the old style's entries do not carry
                // into the new property set.
                boxData.formViewValues.Clear();
                setData();
                refresh_GenBrowser();
            }
        }

        private void _btnChangeImage_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            XML_ItemProperty property = (XML_ItemProperty)button.DataContext;
            string fileName = fileDirIO.openFileDialogImage();
            if (!string.IsNullOrEmpty(fileName))
            {
                FileInfo fileInf = new FileInfo(fileName);
                property.newValue = fileName; // just store the path of selected file, different for template case
            }
        }

        private void _btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            genBrowserPage = true;
            refresh_GenBrowser();
        }

        private void refresh_GenBrowser()
        {          
            // sitePage is reset before the box writes its layouts, and its CSS and HTML are then
            // written as amazonStyle.html for the browser.
            sitePage.resetSitePage();
            boxData.saveLayouts(@"genBrowser", new pageDivBox());
            fileDirIO.writeFileStream(fileDirIO.templateEditDir + @"amazonStyle.html", "<style>" + sitePage.CSS + "</style>" + sitePage.HTML);
            Uri uri = new Uri(fileDirIO.templateEditDir + @"amazonStyle.html", UriKind.Absolute); // the template page used to generate the styled box
            boxData.theProject.genBrowser.Navigate(uri);
            
            // Attaching only while genBrowserPage is true keeps repeated refreshes from stacking
            // handlers.
            if (genBrowserPage)
            {
                boxData.theProject.genBrowser.LoadCompleted += new LoadCompletedEventHandler(genBrowser_LoadCompleted);
                genBrowserPage = false;
            }
        }

        private void genBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            boxData.theProject.genBrowser.LoadCompleted -= new LoadCompletedEventHandler(genBrowser_LoadCompleted); // will be called again when we change gen browser pages
            // The handler is removed first, so the LoadCompleted raised by this uncached reload
            // does not run it again.
            boxData.theProject.genBrowser.Refresh(true);
        }

        private void _boxTableCSSedit_Click(object sender, RoutedEventArgs e)
        {
            // These settings reach the designer only through lastBoxEditedDetails.xml, so the file
            // must be saved before the process starts.
            XElement xmlWrapDivSettings = new XElement("designTableDetails",
                    new XElement("templatePath", "amazonStyle"),
                    new XElement("directoryPath", boxData.newTableLayout),
                     new XElement("siteNode", "baseNode"),
                    new XElement("editDivID", boxData.tableWrapperDivID),
                    new XElement("htmlpath", ExtesionMethods.URLencode(boxData.newTableLayout) + @"/amazonStyle.css?taskID=currentFolder"));

            string saveFileName = fileDirIO.templatesDir + "/lastBoxEditedDetails.xml";
            xmlWrapDivSettings.Save(saveFileName); // save file name into xml for designer to use

            // call designer app
            Process extProcess = new Process();
            string programDir = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            extProcess.StartInfo.FileName = programDir + @"\designViewer.exe";
            extProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            bool started = extProcess.Start();
            // Blocks this thread until the designer closes.
            extProcess.WaitForExit();
            int result = extProcess.ExitCode;
            extProcess.Close();
            // Re-read after the designer exits, so folders it created are listed.
            List<string> dirs = getStyleList();
            loaded = false; // the refilled list must not change the box's style
            _boxStyleSelectList.ItemsSource = dirs;
            _boxStyleSelectList.SelectedItem = boxData.newTableLayout;
            loaded = true;
        }

        // the add-form styles: each folder below templateEditDir with a layout.xml, named as the generator reads newTableLayout (lists/layout0)
        private List<string> getStyleList()
        {
            // Assumes templateEditDir ends with a separator. For example, a file at
            // lists\layout0\layout.xml below it gives "lists/layout0".
            return Directory.GetFiles(fileDirIO.templateEditDir, "layout.xml", SearchOption.AllDirectories).Select(f => System.IO.Path.GetDirectoryName(f).Substring(fileDirIO.templateEditDir.Length).Replace(@"\", "/")).OrderBy(n => n).ToList();
        }
    }
}
