/*
 * Tree header control for one qsPage, offering page deletion after confirmation and a browser
 * submenu. makeBrowserMenu fills that submenu from the app window's browserList: a default preview
 * entry, one entry per browser whose Tag holds its executable path, and an entry for adding
 * browsers. Adding browsers replaces the list and rebuilds the menu. Both preview paths open the
 * project's pageUri rather than an address specific to this page.
 */
using A;
using DBClassLibrary;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using helpers_extensions;
using System.IO;
using System.Diagnostics;



namespace mainAppWindow
{
    public partial class treeItemPage : UserControl
    {
        public treeItemPage(qsPage page)
        {
            InitializeComponent();
            thePage = page;
            makeBrowserMenu();
        }

        private qsPage thePage;
        private void _cmnDeletePage_Click(object sender, RoutedEventArgs e)
        {
            // Only a confirmed answer (result true) removes the page node from the website group's
            // tree node and the page from its PageList. First throws if the project has no
            // GROUP_WEBSITE group.
            wpfMessageBox wpfMsg = new wpfMessageBox(StringTable.Get(11654),
                wpfMessageBoxImage.Question, builderLabels.builderDeletePageQuestion1);
            wpfMsg.ShowDialog();
            if (wpfMsg.result)
            {
                TreeViewItem pageNode = generalHelpers.getParentOfType(this, "TreeViewItem") as TreeViewItem;
                qsGroup theGroup = thePage.theProject.groups.First(g => g.Name == Constants.GROUP_WEBSITE);
                theGroup.treeNode.Items.Remove(pageNode);
                theGroup.PageList.Remove(thePage);
            }
        }


        private void makeBrowserMenu()
        {
            // Clearing first lets the menu be rebuilt after the browser list changes without
            // duplicating entries.
            browserMenu.Items.Clear();
            MenuItem menuItem = new MenuItem();
            menuItem.Header = builderLabels.builderBrowserPreview;
            menuItem.Click += new RoutedEventHandler(previewInBrowserMenuItem_Click);
            browserMenu.Items.Add(menuItem);
            browserMenu.Items.Add(new Separator());
            foreach (Browser browser in thePage.theProject.appWindow.browserList)
            {
                menuItem = new MenuItem();
                menuItem.Header = browser.Name;
                menuItem.Tag = browser.ExePath;
                menuItem.Click += new RoutedEventHandler(selectedBrowser_Click);
                browserMenu.Items.Add(menuItem);
            }
            browserMenu.Items.Add(new Separator());
            menuItem = new MenuItem();
            menuItem.Header = builderLabels.builderBrowserAdd;
            menuItem.Click += new RoutedEventHandler(newBrowser_Click);
            browserMenu.Items.Add(menuItem);
        }

        /// <summary>
        /// The page is taken from the menu item's DataContext, not from the thePage field. The
        /// browser starts only if its executable exists and pageUri is set, with AbsoluteUri as its
        /// argument; otherwise the click silently does nothing.
        /// </summary>
        void selectedBrowser_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            qsPage thePage = (qsPage)menuItem.DataContext;
            if (File.Exists((string)menuItem.Tag))
            {
                if (thePage.theProject.pageUri != null)
                {
                  Process process = new Process();
                  process.StartInfo.FileName = (string)menuItem.Tag;
                  process.StartInfo.Arguments = thePage.theProject.pageUri.AbsoluteUri;
                  process.Start();
                }
            }
          }

        void previewMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Generate the preview page
            MenuItem menuItem = sender as MenuItem;
            qsPage thePage = (qsPage)menuItem.DataContext;

            // This only builds the page; it opens nothing in a browser.
            thePage.buildPage(false);
        }


        void newBrowser_Click(object sender, RoutedEventArgs e)
        {
            // Whatever getNewBrowser returns replaces the whole list, and the rebuild makes the
            // new entries appear.
            thePage.theProject.appWindow.browserList = IBChecker.getNewBrowser();
            makeBrowserMenu();
        }


        /// <summary>
        /// First the URL itself is started as the process file name. Any exception except
        /// AccessViolationException, checked by comparing type names, leads to a retry with
        /// IExplore.exe and the URL as its argument. If the retry fails, the error is logged rather
        /// than rethrown.
        /// </summary>
        void previewInBrowserMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            qsPage thePage = (qsPage)menuItem.DataContext;
            if (thePage.theProject.pageUri != null)
            {
                string pageUrl = thePage.theProject.pageUri.AbsoluteUri;
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(pageUrl);
                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    if (ex.GetType().ToString() != 	"System.AccessViolationException")
                    {
                        try
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe", pageUrl);
                            Process.Start(startInfo);
                        }
                        catch (Exception startError)
                        {
                            logger.logError("The page could not be shown in a browser: " + startError.Message);
                        }
                    }
                }
            }
        }

    }
}
