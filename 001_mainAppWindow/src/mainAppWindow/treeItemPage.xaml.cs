using A;
using DBClassLibrary;
using System;
using System.Collections.Generic;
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
            wpfMessageBox wpfMsg = new wpfMessageBox(StringTable.Get(11654),
                wpfMessageBoxImage.Question, builderLabels.builderDeletePageQuestion1);
            bool? result = wpfMsg.ShowDialog();
            if (wpfMsg.result == true)
            {
                TreeViewItem tvi = generalHelpers.getParentOfType(this, "TreeViewItem") as TreeViewItem;
                qsGroup theGroup = thePage.theProject.groups.First(g => g.Name == Constants.GROUP_WEBSITE);
                theGroup.treeNode.Items.Remove(tvi);
                bool d = theGroup.PageList.Remove(thePage);
            }
        }


        private void makeBrowserMenu()
        {
            contextMenu1.Items.Clear();
            MenuItem browser;
            MenuItem previewInBrowserMenuItem = new MenuItem();
            previewInBrowserMenuItem.Header = builderLabels.builderBrowserPreview;
            browser = previewInBrowserMenuItem;
            browser.Click += new RoutedEventHandler(previewInBrowserMenuItem_Click);
            contextMenu1.Items.Add(browser);
            int i = contextMenu1.Items.Add(new Separator());
            foreach (Browser b in thePage.theProject.appWindow.browserList)
            {
                previewInBrowserMenuItem = new MenuItem();
                previewInBrowserMenuItem.Header = b.Name;
                previewInBrowserMenuItem.Tag = b.ExePath;
                browser = previewInBrowserMenuItem;
                browser.Click += new RoutedEventHandler(selectedBrowser_Click);
                int c = contextMenu1.Items.Add(browser);
            }
            contextMenu1.Items.Add(new Separator());
            previewInBrowserMenuItem = new MenuItem();
            previewInBrowserMenuItem.Header = builderLabels.builderBrowserAdd;
            browser = previewInBrowserMenuItem;
            browser.Click += new RoutedEventHandler(newBrowser_Click);
            int y = contextMenu1.Items.Add(browser);
        }

        void selectedBrowser_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mnu = sender as MenuItem;
            qsPage thePage = (qsPage)mnu.DataContext;
            if (File.Exists((string)mnu.Tag))
            {
                if (thePage.theProject.pageUri != null)
                {
                  Process p = new Process();
                  p.StartInfo.FileName = (string)mnu.Tag;
                  string tempstr = thePage.theProject.pageUri.AbsoluteUri;
                  p.StartInfo.Arguments = tempstr;
                  bool p1 = p.Start();
                }
            }
          }

        void previewMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Generate the preview page
            MenuItem mnu = sender as MenuItem;
            qsPage thePage = (qsPage)mnu.DataContext;

            thePage.buildPage(false);
        }


        void newBrowser_Click(object sender, RoutedEventArgs e)
        {
            thePage.theProject.appWindow.browserList = IBChecker.getNewBrowser();
            makeBrowserMenu();
        }


        void previewInBrowserMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mnu = sender as MenuItem;
            qsPage thePage = (qsPage)mnu.DataContext;
            if (thePage.theProject.pageUri != null)
            {
                string tempstr = thePage.theProject.pageUri.AbsoluteUri;
                try
                {
                    ProcessStartInfo p = new ProcessStartInfo(tempstr);
                    Process p1 = Process.Start(p);
                }
                catch (Exception ex)
                {
                    if (ex.GetType().ToString() != 	"System.AccessViolationException")
                    {
                        try
                        {
                            ProcessStartInfo pr = new ProcessStartInfo("IExplore.exe", tempstr);
                            Process pr1 = Process.Start(pr);
                            pr = null;
                        }
                        catch (Exception ex2)
                        {
                            logger.logError("The page could not be shown in a browser: " + ex2.Message);
                        }
                    }
                }
            }
        }

    }
}
