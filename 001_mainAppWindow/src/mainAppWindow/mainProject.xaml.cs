using A;
using DBClassLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    public partial class mainProject : Window
    {
        public List<Browser> browserList;
        private bool projectLoaded;
        private Utils.RelayCommand _cmdCloseCommand;

        private Dictionary<string, bool> tabStates = new Dictionary<string, bool>()
        {
            { StringTable.Get(64278), false },
            { StringTable.Get(64297), false },
            { StringTable.Get(29301), false }
        };

        public string previewEXT = StringTable.Get(28990);
        private string licenseFile = StringTable.Get(1185);
        private loading loadingWindow = new loading();
        private string publishConnectionError = StringTable.Get(4800);

        public mainProject()
        {
            loadingWindow.Show();
            InitializeComponent();
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);
            Console.Out.NewLine = StringTable.Get(66619);
            fileDirIO.setDirectories(StringTable.Get(27375));
            logger.logInfo(StringTable.Get(66628));
            extractDefaultFiles();
            QSProject = new qsProject();
            QSProject.appWindow = this;
            logger.logInfo(StringTable.Get(66665));
            IBChecker.BrowserDeserialization(out browserList);
            logger.logInfo(StringTable.Get(66694));
            loadRecentProjects();
            logger.logInfo(StringTable.Get(66747));
            logger.logInfo(StringTable.Get(66784) + fileDirIO.appDir);
            dataBoxEditor = new dataBoxEditor_UC();
            logger.logInfo(StringTable.Get(66829) + fileDirIO.appDir);
            addBoxEditor = new addBoxEditor_UC();
            logger.logInfo(StringTable.Get(66872) + fileDirIO.appDir);
            itemAddBoxEditor = new EditItemAddBox();
            logger.logInfo(StringTable.Get(66913) + fileDirIO.appDir);
            itemDataBoxEditor = new EditItemDataBox();
            logger.logInfo(StringTable.Get(66956) + fileDirIO.appDir);
            menuBoxEditor = new menuEditor();
            menuEditorGrid.Children.Add(menuBoxEditor);
            logger.logInfo(StringTable.Get(67001) + fileDirIO.appDir);
            signinBoxEditor = new signinBoxEditor_UC();
            signinEditorGrid.Children.Add(signinBoxEditor);
            logger.logInfo(StringTable.Get(67050) + fileDirIO.appDir);
            pageEditor = new pageEditor_UC();
            pageEditorGrid.Children.Add(pageEditor);
            help.loadHelpXML();
            secureLevelCombo.ItemsSource = secureLevelsList;
            this.DataContext = this;
            Closing += new CancelEventHandler(mainProject_Closing);
            this.Loaded += new RoutedEventHandler(mainProject_Loaded);
            checkLicense();
            mainWindow.Visibility = Visibility.Visible;

            CommandBinding helpBinding = new CommandBinding(ApplicationCommands.Help, new ExecutedRoutedEventHandler(helpCommand_Executed));
            mainWindow.CommandBindings.Add(helpBinding);
            CommandBinding newBinding = new CommandBinding(ApplicationCommands.New, new ExecutedRoutedEventHandler(newCommand_Executed));
            mainWindow.CommandBindings.Add(newBinding);
            CommandBinding openBinding = new CommandBinding(ApplicationCommands.Open, new ExecutedRoutedEventHandler(openCommand_Executed));
            mainWindow.CommandBindings.Add(openBinding);
            CommandBinding saveBinding = new CommandBinding(ApplicationCommands.Save, new ExecutedRoutedEventHandler(saveCommand_Executed), new CanExecuteRoutedEventHandler(saveCommand_CanExecuteHandler));
            mainWindow.CommandBindings.Add(saveBinding);
            CommandBinding saveAsBinding = new CommandBinding(ApplicationCommands.SaveAs, new ExecutedRoutedEventHandler(saveAsCommand_Executed), new CanExecuteRoutedEventHandler(saveAsCommand_CanExecuteHandler));
            mainWindow.CommandBindings.Add(saveAsBinding);
            CommandBinding closeBinding = new CommandBinding(ApplicationCommands.Close, new ExecutedRoutedEventHandler(closeCommand_Executed));
            mainWindow.CommandBindings.Add(closeBinding);
        }

        public static List<string> secureLevelsList = new List<string>()
        {
            StringTable.Get(6410), StringTable.Get(6198), StringTable.Get(67089), StringTable.Get(27608),
            StringTable.Get(67092), StringTable.Get(27482), StringTable.Get(67095), StringTable.Get(58856),
            StringTable.Get(22415), StringTable.Get(58859), StringTable.Get(27506), StringTable.Get(58862),
            StringTable.Get(67098), StringTable.Get(67103), StringTable.Get(67108), StringTable.Get(67113),
            StringTable.Get(67118), StringTable.Get(67123), StringTable.Get(67128), StringTable.Get(67133),
            StringTable.Get(43917)
        };

        public string projectName { get; set; }

        public qsProject QSProject { get; set; }

        private TreeView projectTree { get; set; }

        private TreeView imageTree { get; set; }

        private imageManagerUC imageManager { get; set; }

        private dataBoxEditor_UC dataBoxEditor { get; set; }

        private addBoxEditor_UC addBoxEditor { get; set; }

        private EditItemAddBox itemAddBoxEditor { get; set; }

        private EditItemDataBox itemDataBoxEditor { get; set; }

        private menuEditor menuBoxEditor { get; set; }

        private signinBoxEditor_UC signinBoxEditor { get; set; }

        private pageEditor_UC pageEditor { get; set; }

        private bool isOpen { get; set; }

        private static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception ex = (Exception)args.ExceptionObject;
            logger.logError(ex.Message);
            wpfMessageBox question = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Question, ex.Message + StringTable.Get(59401));
            question.ShowDialog();
            if (question.result)
            {
                logger.getEnv();
                logger.sendErrors();
            }
        }

        public bool isOnline { get; set; }

        private void _getPrivoTecSite_Click(object sender, RoutedEventArgs e)
        {
            checkOnline();
            if (isOnline)
            {
                Uri siteUri = new Uri(StringTable.Get(59663), UriKind.Absolute);
                if (isOpen)
                {
                    siteUri = new Uri(StringTable.Get(59738), UriKind.Absolute);
                }
                WebBrowser browser = new WebBrowser();
                siteDockPanel.Children.Clear();
                siteDockPanel.Children.Add(browser);
                browser.Navigate(siteUri);
            }
        }

        private void checkOnline()
        {
            if (IsConnected())
            {
                logger.logInfo(StringTable.Get(59823));
                isOnline = true;
                return;
            }
            logger.logInfo(StringTable.Get(59860));
            btnGetSite.Width = 230d;
            btnGetSite.Content = StringTable.Get(59911);
            isOnline = false;
            btnRetrySite.Visibility = Visibility.Visible;
        }

        public static bool IsConnected()
        {
            Uri checkUri = new Uri(StringTable.Get(59663));
            WebRequest request = WebRequest.Create(checkUri);
            try
            {
                WebResponse response = request.GetResponse();
                response.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void checkLicense()
        {
            isOpen = false;
            A.TF license = new A.TF();
            license.OG = licenseFile;
            license.GG = A.PF.C;
            if (!license.OC())
            {
                license.WC = StringTable.Get(60035);
                license.save();
            }
            license.YC = StringTable.Get(60205);
            licenseRequest request = new licenseRequest(license);
            request.productId = StringTable.Get(60318);
            request.serviceUrl = StringTable.Get(60367);
            if (!license.validate(request))
            {
                MessageBox.Show(StringTable.Get(60446));
                exitApp();
            }
            else if (license.QG())
            {
                isOpen = true;
            }
            else if (license.JC == A.QC.A)
            {
                license.save();
            }
            license.CC();
        }

        private void extractDefaultFiles()
        {
            if (!fileDirIO.checkDirExists(fileDirIO.baseDir + StringTable.Get(60590)))
            {
                using (ZipStorer zip = ZipStorer.Open(Path.Combine(fileDirIO.appDir, StringTable.Get(60609), StringTable.Get(60630))))
                {
                    foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                    {
                        zip.ExtractFile(entry, Path.Combine(fileDirIO.baseDir, entry.FilenameInZip));
                    }
                }
            }
            if (!fileDirIO.checkDirExists(fileDirIO.baseDir + StringTable.Get(60655)))
            {
                using (ZipStorer zip = ZipStorer.Open(Path.Combine(fileDirIO.appDir, StringTable.Get(60609), StringTable.Get(60674))))
                {
                    foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                    {
                        zip.ExtractFile(entry, Path.Combine(fileDirIO.baseDir, entry.FilenameInZip));
                    }
                }
            }
            if (!fileDirIO.checkDirExists(fileDirIO.baseDir + StringTable.Get(60699)))
            {
                using (ZipStorer zip = ZipStorer.Open(Path.Combine(fileDirIO.appDir, StringTable.Get(60609), StringTable.Get(60720))))
                {
                    foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                    {
                        zip.ExtractFile(entry, Path.Combine(fileDirIO.baseDir, entry.FilenameInZip));
                    }
                }
            }
        }

        private void mainProject_Loaded(object sender, RoutedEventArgs e)
        {
            loadingWindow.Close();
            checkFirstRun();
        }

        private void checkFirstRun()
        {
            XElement settings = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(2846));
            bool firstRun = (bool)settings.Element(StringTable.Get(60747));
            if (firstRun)
            {
                if (fileDirIO.checkDirExists(fileDirIO.baseDir + StringTable.Get(60764)))
                {
                    System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                    folderDialog.Description = StringTable.Get(60797);
                    folderDialog.ShowNewFolderButton = false;
                    if (fileDirIO.checkDirExists(StringTable.Get(60977)))
                    {
                        folderDialog.SelectedPath = StringTable.Get(60977);
                    }
                    if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string selectedPath = folderDialog.SelectedPath;
                        logger.logInfo(selectedPath);
                        fileDirIO.moveDir(fileDirIO.baseDir + StringTable.Get(60764), selectedPath + StringTable.Get(60764));
                        settings.Element(StringTable.Get(60747)).Value = StringTable.Get(23598);
                        XCData previewPath = new XCData(selectedPath + StringTable.Get(61008));
                        settings.Element(StringTable.Get(3455)).ReplaceWith(new XElement(StringTable.Get(3455), previewPath));
                        settings.Save(fileDirIO.settingsDir + StringTable.Get(2846));
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(61043));
                        logger.logInfo(StringTable.Get(61043));
                        Application.Current.Shutdown();
                    }
                }
            }
            logger.logInfo(StringTable.Get(61138));
        }

        private void helpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            help.helpMenu();
        }

        private void menuNewProject_Click(object sender, RoutedEventArgs e)
        {
            createNewProject();
        }

        private void newCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            createNewProject();
        }

        private void createNewProject()
        {
            newProject dialog = new newProject();
            if (dialog.ShowDialog() == true)
            {
                XElement settings = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(2846));
                QSProject.PreviewDirPath = (string)settings.Element(StringTable.Get(3455));
                if (fileDirIO.createDir(QSProject.PreviewDirPath + dialog.theProject.Name))
                {
                    DirectoryInfo sourceDir = new DirectoryInfo(fileDirIO.commonDir + StringTable.Get(61187));
                    fileDirIO.CopyAllFilesTo(sourceDir, QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61210), true);
                    sourceDir = new DirectoryInfo(fileDirIO.commonDir + StringTable.Get(61237));
                    fileDirIO.CopyAllFilesTo(sourceDir, QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61260), true);
                    sourceDir = new DirectoryInfo(fileDirIO.commonDir + StringTable.Get(61275));
                    fileDirIO.CopyAllFilesTo(sourceDir, QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61275), true);
                    sourceDir = new DirectoryInfo(fileDirIO.commonDir + StringTable.Get(61298));
                    fileDirIO.CopyAllFilesTo(sourceDir, QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61307), true);
                    fileDirIO.createDir(QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61324));
                    fileDirIO.createDir(QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61359));
                    fileDirIO.copyFileTo(fileDirIO.phpSnippetDir + StringTable.Get(61378), QSProject.PreviewDirPath + dialog.theProject.Name + StringTable.Get(61423));
                }
                else
                {
                    MessageBox.Show(StringTable.Get(61488) + QSProject.PreviewDirPath);
                }
                loadProject(dialog.projectXML);
                if (fileDirIO.createDir(QSProject.projectDirectory))
                {
                    fileDirIO.createDir(QSProject.projectDirectory + StringTable.Get(61549));
                    fileDirIO.createDir(QSProject.projectDirectory + StringTable.Get(61570));
                    QSProject.save();
                    XElement recentProjects = logger.loadXML(fileDirIO.projectsDir + StringTable.Get(61587));
                    recentProjects.AddFirst(new XElement(StringTable.Get(61614), QSProject.Name));
                    if (recentProjects.Elements(StringTable.Get(61614)).Count() > Constants.MAX_SAVED_PROJECTS)
                    {
                        recentProjects.LastNode.Remove();
                    }
                    recentProjects.Save(fileDirIO.projectsDir + StringTable.Get(61587));
                    loadRecentProjects();
                    return;
                }
                MessageBox.Show(StringTable.Get(61629) + QSProject.projectDirectory);
            }
        }

        private void openCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            string projectFile = fileDirIO.openFileDialog(StringTable.Get(61674), StringTable.Get(61691), StringTable.Get(61724), false, StringTable.Get(61731));
            if (!string.IsNullOrEmpty(projectFile))
            {
                projectFile = ExtesionMethods.ReplaceLast(projectFile, StringTable.Get(3647), "");
                loadProject(projectFile);
                XElement recentProjects = new XElement(StringTable.Get(61674));
                recentProjects.Add(new XElement(StringTable.Get(61614), projectFile));
                int count = 0;
                foreach (string name in projectsListBox.Items)
                {
                    count++;
                    if (name != projectFile && count < Constants.MAX_SAVED_PROJECTS)
                    {
                        recentProjects.Add(new XElement(StringTable.Get(61614), name));
                    }
                }
                recentProjects.Save(fileDirIO.projectsDir + StringTable.Get(61587));
                loadRecentProjects();
            }
        }

        private void saveCommand_CanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        private void saveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            saveProjectCommand();
        }

        public void saveProjectCommand()
        {
            this.Cursor = Cursors.Wait;
            QSProject.save();
            try
            {
                Thread.Sleep(2000);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void saveAsCommand_CanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        private void saveAsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            newImageFolder nameDialog = new newImageFolder(StringTable.Get(61756));
            nameDialog.Title = StringTable.Get(61801);
            if (nameDialog.ShowDialog() == true)
            {
                string newName = nameDialog.txtFolderName.Text;
                if (!ExtesionMethods.compageRegex(newName, QSProject.validFolderRegex))
                {
                    wpfMessageBox invalidName = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(61832) + QSProject.validFolderRegex + StringTable.Get(288));
                    invalidName.ShowDialog();
                    return;
                }
                XElement settings = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(2846));
                string previewRoot = (string)settings.Element(StringTable.Get(3455));
                if (fileDirIO.checkDirExists(Path.Combine(fileDirIO.projectsDir, newName)) || fileDirIO.checkDirExists(Path.Combine(previewRoot, newName)))
                {
                    wpfMessageBox nameExists = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(61901) + newName + StringTable.Get(61918));
                    nameExists.ShowDialog();
                    return;
                }
                startProgress();
                setProgress(StringTable.Get(61949), 0.2);
                DirectoryInfo sourceDir = new DirectoryInfo(fileDirIO.currentProjectDir);
                fileDirIO.CopyAllFilesTo(sourceDir, Path.Combine(fileDirIO.projectsDir, newName), true);
                setProgress(StringTable.Get(61988), 0.5);
                sourceDir = new DirectoryInfo(QSProject.PreviewDirPath);
                fileDirIO.CopyAllFilesTo(sourceDir, Path.Combine(previewRoot, newName), true);
                setProgress(StringTable.Get(62027), 0.8);
                string oldName = QSProject.Name;
                string oldDirectory = QSProject.projectDirectory;
                string oldFileName = QSProject.fileName;
                QSProject.Name = newName;
                QSProject.projectDirectory = Path.Combine(fileDirIO.projectsDir, newName);
                QSProject.fileName = newName + StringTable.Get(3647);
                QSProject.save();
                Thread.Sleep(2000);
                setProgress(StringTable.Get(62056), 0.9);
                fileDirIO.deleteFile(Path.Combine(fileDirIO.projectsDir, newName, oldName + StringTable.Get(3647)));
                stopProgress();
                QSProject.Name = oldName;
                QSProject.projectDirectory = oldDirectory;
                QSProject.fileName = oldFileName;
            }
        }

        private void closeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void _projectDelete_Click(object sender, RoutedEventArgs e)
        {
            string projectFile = fileDirIO.openFileDialog(StringTable.Get(61674), StringTable.Get(61691), StringTable.Get(61724), false, StringTable.Get(62083));
            if (string.IsNullOrEmpty(projectFile))
            {
                return;
            }
            projectFile = ExtesionMethods.ReplaceLast(projectFile, StringTable.Get(3647), "");
            if (QSProject.Name == projectFile)
            {
                wpfMessageBox projectOpen = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Information, StringTable.Get(62134));
                projectOpen.ShowDialog();
                return;
            }
            wpfMessageBox question = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Question, StringTable.Get(62205) + projectFile + StringTable.Get(62258));
            question.ShowDialog();
            if (question.result)
            {
                XElement settings = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(2846));
                fileDirIO.deleteDir(Path.Combine((string)settings.Element(StringTable.Get(3455)), projectFile));
                fileDirIO.deleteDir(Path.Combine(fileDirIO.projectsDir, projectFile));
                XElement recentProjects = new XElement(StringTable.Get(61674));
                foreach (string name in projectsListBox.Items)
                {
                    if (name != projectFile)
                    {
                        recentProjects.Add(new XElement(StringTable.Get(61614), name));
                    }
                }
                recentProjects.Save(fileDirIO.projectsDir + StringTable.Get(61587));
                loadRecentProjects();
            }
        }

        private void mainProject_Closing(object sender, CancelEventArgs e)
        {
            if (projectLoaded)
            {
                wpfMessageBox question = new wpfMessageBox(StringTable.Get(11654), wpfMessageBoxImage.Question, StringTable.Get(62277));
                question.ShowDialog();
                if (question.result)
                {
                    this.Cursor = Cursors.Wait;
                    QSProject.save();
                    try
                    {
                        Thread.Sleep(2000);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Arrow;
                    }
                }
            }
        }

        private void _btnPublishProject_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                return;
            }
            if (!QSProject.publishConnectionValid)
            {
                wpfMessageBox connectionError = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, publishConnectionError);
                connectionError.ShowDialog();
                return;
            }
            startProgress();
            setProgress(StringTable.Get(62334), 0.1);
            saveProjectCommand();
            QSProject.publishingSite = true;
            cleanProject();
            this.Cursor = Cursors.Wait;
            fileDirIO.deleteDir(QSProject.projectDirectory + StringTable.Get(61549));
            fileDirIO.createDir(QSProject.projectDirectory + StringTable.Get(61549));
            DirectoryInfo directory = new DirectoryInfo(QSProject.PreviewDirPath);
            fileDirIO.CopyAllFilesTo(directory, QSProject.projectDirectory + StringTable.Get(61549), true);
            List<string> publishFiles = fileDirIO.getAllFullPathFilenames(QSProject.projectDirectory + StringTable.Get(62365), StringTable.Get(22011));
            foreach (string file in publishFiles)
            {
                if (file.IndexOf(StringTable.Get(62412)) > -1)
                {
                    string content = fileDirIO.readFileStream(file);
                    content = ExtesionMethods.ReplaceFirst(content, StringTable.Get(23598), StringTable.Get(62435));
                    fileDirIO.writeFileStream(file, content);
                }
            }
            if (QSProject.compressCSSonPublish)
            {
                fileDirIO.deleteFile(QSProject.projectDirectory + StringTable.Get(62444));
                fileDirIO.deleteFile(QSProject.projectDirectory + StringTable.Get(62499));
                fileDirIO.deleteFile(QSProject.projectDirectory + StringTable.Get(62560));
            }
            QSProject.publishingSite = false;
            cleanProject();
            this.Cursor = Cursors.Wait;
            string disallowLines = "";
            List<string> hiddenPages = QSProject.groups[0].PageList.Where(pg => pg.robotsDisallow).Select(pg => pg.Name).ToList();
            foreach (string pageName in hiddenPages)
            {
                disallowLines = disallowLines + StringTable.Get(62623) + pageName + QSProject.publishEXT + StringTable.Get(5016);
            }
            string robots = fileDirIO.readFileStream(fileDirIO.settingsDir + StringTable.Get(62646));
            robots = ExtesionMethods.ReplaceFirst(robots, StringTable.Get(62669), disallowLines);
            robots = ExtesionMethods.ReplaceFirst(robots, StringTable.Get(62700), string.Format(StringTable.Get(62725), DateTime.Now));
            fileDirIO.writeFileStream(QSProject.projectDirectory + StringTable.Get(62736), robots);
            publishResults results = new publishResults();
            results.txtPublishDir.Text = StringTable.Get(62779) + QSProject.projectDirectory + StringTable.Get(62830);
            results.txtPages.Text = StringTable.Get(62855) + QSProject.groups.First().PageList.Count + StringTable.Get(62888) + QSProject.publishEXT;
            results.txtConnection.Text = StringTable.Get(62927) + (string)QSProject.publishConnectionXML.Element(StringTable.Get(26481))
                + StringTable.Get(63008) + (string)QSProject.publishConnectionXML.Element(StringTable.Get(26490))
                + StringTable.Get(63035) + (string)QSProject.publishConnectionXML.Element(StringTable.Get(10047))
                + StringTable.Get(63062) + (string)QSProject.publishConnectionXML.Element(StringTable.Get(26507))
                + StringTable.Get(63089) + (string)QSProject.publishConnectionXML.Element(StringTable.Get(4047))
                + StringTable.Get(5016);
            results.txtEmail.Text = StringTable.Get(63116) + QSProject.defaultEmailFrom + StringTable.Get(63177) + QSProject.defaultEmailTo + StringTable.Get(5016);
            string jQueryPath = !QSProject.jqueryPublishRemote ? QSProject.jQuerySiteLocal : QSProject.jQueryRemote;
            string jQueryToolsPath = !QSProject.jqueryToolsPublishRemote ? QSProject.jQueryToolsSiteLocal : QSProject.jQueryToolsRemote;
            results.txtScripts.Text = StringTable.Get(63206) + jQueryPath + StringTable.Get(63301) + jQueryToolsPath + StringTable.Get(5016);
            results.txtCss.Text = !QSProject.compressCSSonPublish ? StringTable.Get(63417) : StringTable.Get(63366);
            string indexContent = StringTable.Get(63464) + QSProject.projectDomain + StringTable.Get(63682);
            directory = new DirectoryInfo(QSProject.projectDirectory + StringTable.Get(61549));
            List<string> publishDirs = fileDirIO.getAllDirectories(directory);
            foreach (string dir in publishDirs)
            {
                fileDirIO.writeFileStream(dir + StringTable.Get(63779), indexContent);
            }
            this.Cursor = Cursors.Arrow;
            results.ShowDialog();
        }

        private void _btnCleanProject_Click(object sender, RoutedEventArgs e)
        {
            cleanProject();
        }

        private void cleanProject()
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                return;
            }
            this.Cursor = Cursors.Wait;
            startProgress();
            if (QSProject.publishingSite)
            {
                QSProject.language.generateConfigFile(QSProject.publishConnectionXML, StringTable.Get(3971), false);
            }
            else
            {
                QSProject.language.generateConfigFile(QSProject.localConnectionXML, StringTable.Get(4588), true);
            }
            qsGroup mainGroup = QSProject.groups[0];
            List<string> pageFiles = new List<string>();
            if (mainGroup != null)
            {
                foreach (qsPage page in mainGroup.PageList)
                {
                    pageFiles.Add(StringTable.Get(63800) + page.Name);
                }
                List<string> scriptFiles = fileDirIO.getDirectoriesList(fileDirIO.currentProjectDir + StringTable.Get(61570));
                foreach (string scriptFile in scriptFiles)
                {
                    string match = pageFiles.FirstOrDefault(pf => pf == StringTable.Get(63800) + scriptFile);
                    if (string.IsNullOrEmpty(match))
                    {
                        fileDirIO.deleteDir(fileDirIO.currentProjectDir + StringTable.Get(1484) + scriptFile);
                        fileDirIO.deleteDir(QSProject.PreviewDirPath + StringTable.Get(1484) + scriptFile);
                    }
                }
                setProgress(StringTable.Get(63839), 0.1);
                List<string> previewFiles = fileDirIO.getAllFullPathFilenames(QSProject.PreviewDirPath, StringTable.Get(22011));
                foreach (string file in previewFiles)
                {
                    fileDirIO.deleteFile(file);
                }
                List<string> generatedFiles = fileDirIO.getAllFullPathFilenames(QSProject.PreviewDirPath + StringTable.Get(61210), StringTable.Get(22011));
                foreach (string file in generatedFiles)
                {
                    if (file.IndexOf(StringTable.Get(63880)) > -1 || file.IndexOf(StringTable.Get(63905)) > -1)
                    {
                        fileDirIO.deleteFile(file);
                    }
                }
                fileDirIO.deleteDir(QSProject.PreviewDirPath + StringTable.Get(61307));
                DirectoryInfo sourceDir = new DirectoryInfo(fileDirIO.commonDir + StringTable.Get(61298));
                fileDirIO.CopyAllFilesTo(sourceDir, QSProject.PreviewDirPath + StringTable.Get(61307), true);
                setProgress(StringTable.Get(63928), 0.2);
                fileDirIO.deleteDir(QSProject.PreviewDirPath + StringTable.Get(61260));
                sourceDir = new DirectoryInfo(fileDirIO.commonDir + StringTable.Get(61237));
                fileDirIO.CopyAllFilesTo(sourceDir, QSProject.PreviewDirPath + StringTable.Get(61260), true);
                fileDirIO.deleteDir(QSProject.PreviewDirPath + StringTable.Get(61359));
                fileDirIO.createDir(QSProject.PreviewDirPath + StringTable.Get(61359));
                fileDirIO.copyFileTo(fileDirIO.phpSnippetDir + StringTable.Get(61378), QSProject.PreviewDirPath + StringTable.Get(61423));
                List<string> styleDirs = fileDirIO.getDirectoriesList(QSProject.PreviewDirPath + StringTable.Get(63969));
                foreach (qsBox box in QSProject.boxes)
                {
                    box.existingCardLayout = "";
                    box.existingTableLayout = "";
                    box.pagerStyleName = "";
                }
                double step = 0.3 / styleDirs.Count;
                double progress = 0.3;
                foreach (string styleDir in styleDirs)
                {
                    progress += step;
                    setProgress(StringTable.Get(64022) + styleDir + StringTable.Get(64049), progress);
                    fileDirIO.deleteDir(QSProject.PreviewDirPath + StringTable.Get(15496) + styleDir);
                }
                step = 0.3 / QSProject.groups[0].PageList.Count;
                foreach (qsPage page in mainGroup.PageList)
                {
                    string pageScript = fileDirIO.readFileStream(fileDirIO.phpSnippetDir + StringTable.Get(1503));
                    pageScript = pageScript.Replace(StringTable.Get(1534), page.Name);
                    fileDirIO.writeFileStream(QSProject.PreviewDirPath + StringTable.Get(1561) + page.Name + StringTable.Get(1590), pageScript);
                    progress += step;
                    setProgress(StringTable.Get(64056) + page.Name + StringTable.Get(64049), progress);
                    page.buildPage(true);
                }
            }
            stopProgress();
            if (lastPage != null)
            {
                lastPage.buildPage(false);
            }
            else
            {
                Uri previewUri = new Uri(StringTable.Get(19062) + QSProject.Name + StringTable.Get(8659), UriKind.Absolute);
                QSProject.appWindow.previewBrowser.Navigate(previewUri);
                QSProject.pageUri = previewUri;
                QSProject.appWindow.previewBrowser.Tag = StringTable.Get(7520);
                QSProject.appWindow.previewTab.IsSelected = true;
            }
            this.Cursor = Cursors.Arrow;
        }

        private void _btnRefreshWebsite_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                return;
            }
            startProgress();
            double step = 0.8 / QSProject.groups[0].PageList.Count;
            double progress = 0d;
            foreach (qsPage page in QSProject.groups[0].PageList)
            {
                progress += step;
                setProgress(StringTable.Get(64056) + page.Name + StringTable.Get(64049), progress);
                page.buildPage(true);
            }
            string pageFile = "";
            if (lastPage != null)
            {
                pageFile = lastPage.Name + QSProject.publishEXT;
            }
            setProgress(StringTable.Get(64085), 0.9);
            Uri previewUri = new Uri(StringTable.Get(19062) + QSProject.Name + StringTable.Get(8659) + pageFile, UriKind.Absolute);
            QSProject.appWindow.previewBrowser.Navigate(previewUri);
            QSProject.pageUri = previewUri;
            QSProject.appWindow.previewBrowser.Tag = StringTable.Get(7520);
            QSProject.appWindow.previewTab.IsSelected = true;
            stopProgress();
        }

        private void _btnPreviewSite_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                return;
            }
            startProgress();
            double step = 0.8 / QSProject.groups[0].PageList.Count;
            double progress = 0d;
            foreach (qsPage page in QSProject.groups[0].PageList)
            {
                progress += step;
                setProgress(StringTable.Get(64056) + page.Name + StringTable.Get(64049), progress);
                page.buildPage(true);
            }
            string siteUrl = StringTable.Get(19062) + QSProject.Name + StringTable.Get(8659);
            setProgress(StringTable.Get(64085), 0.9);
            try
            {
                Process.Start(siteUrl);
            }
            catch (Exception ex)
            {
                if (ex.GetType().ToString() != StringTable.Get(14820))
                {
                    try
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(StringTable.Get(14893), siteUrl);
                        Process.Start(startInfo);
                    }
                    catch (Exception startError)
                    {
                        logger.logError(StringTable.Get(64122) + startError.Message);
                    }
                }
            }
            stopProgress();
        }

        private void _btnBuildLastPage_Click(object sender, RoutedEventArgs e)
        {
            if (lastPage != null)
            {
                lastPage.buildPage(false);
            }
        }

        public void _trvProject_DragDropButtonDown(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem draggedNode = e.Source as TreeViewItem;
            DependencyObject hit = projectTree.InputHitTest(e.GetPosition(projectTree)) as DependencyObject;
            if (hit is TextBlock || hit is Image)
            {
                if (e.Source.GetType().Name != StringTable.Get(2115))
                {
                    draggedNode = (TreeViewItem)generalHelpers.getParentOfType((DependencyObject)e.Source, StringTable.Get(2115));
                }
                DragDrop.DoDragDrop(projectTree, draggedNode, DragDropEffects.Move);
            }
        }

        private void trvProject_Drop(object sender, DragEventArgs e)
        {
            string sourceType = e.Source.GetType().Name;
            if (sourceType != StringTable.Get(64217) && sourceType != StringTable.Get(64248))
            {
                TreeViewItem target = (TreeViewItem)generalHelpers.getParentOfType((DependencyObject)e.Source, StringTable.Get(2115));
                TreeViewItem dragged = e.Data.GetData(typeof(TreeViewItem)) as TreeViewItem;
                if (dragged != null && target != dragged)
                {
                    TreeViewItem targetParent = target.Parent as TreeViewItem;
                    TreeViewItem draggedParent = dragged.Parent as TreeViewItem;
                    if (targetParent == null || draggedParent == null)
                    {
                        e.Handled = true;
                        return;
                    }
                    int index = targetParent.Items.IndexOf(target);
                    if (dragged.Header is treeItemItem && draggedParent == targetParent)
                    {
                        draggedParent.Items.Remove(dragged);
                        targetParent.Items.Insert(index, dragged);
                        foreach (TreeViewItem node in targetParent.Items)
                        {
                            treeItemItem itemHeader = (treeItemItem)node.Header;
                            qsItem item = (qsItem)itemHeader.DataContext;
                            item.Index = targetParent.Items.IndexOf(node);
                        }
                    }
                    else if (dragged.Header is treeItemBox || dragged.Header is treeItemQueryBox || dragged.Header is treeItemQueryDetailBox)
                    {
                        if (target.Header is treeItemDiv || target.Header is treeDivBox)
                        {
                            if (target.Header is treeDivBox)
                            {
                                target = target.Parent as TreeViewItem;
                                targetParent = target.Parent as TreeViewItem;
                            }
                            else
                            {
                                index = 0;
                            }
                            TreeViewItem groupNode = targetParent.Parent as TreeViewItem;
                            qsGroup group = QSProject.groups.Find(grp => grp.GUID == (string)groupNode.Tag);
                            qsPage page = group.PageList.Find(pg => pg.GUID == (string)targetParent.Tag);
                            qsBox box = QSProject.boxes.Find(bx => bx.GUID == (string)dragged.Tag);
                            if (!page.containsBox(box.GUID) && box.allowedToDrop)
                            {
                                treeItemDiv divHeader = (treeItemDiv)target.Header;
                                pageDivBox divBox = page.addBox(box, (pageDiv)divHeader.DataContext);
                                treeDivBox boxHeader = new treeDivBox(divBox);
                                TreeViewItem boxNode = new TreeViewItem();
                                boxNode.Header = boxHeader;
                                boxNode.Tag = box.GUID;
                                boxNode.Selected += new RoutedEventHandler(trvStop_Selected);
                                divBox.thisNode = boxNode;
                                foreach (pageDivBoxItem divItem in divBox.pageDivBoxItemList)
                                {
                                    treeDivItem itemHeader = new treeDivItem(divItem);
                                    TreeViewItem itemNode = new TreeViewItem();
                                    itemNode.Header = itemHeader;
                                    itemNode.Selected += new RoutedEventHandler(trvStop_Selected);
                                    divItem.thisNode = itemNode;
                                    divItem.parentNode = boxNode;
                                    boxNode.Items.Add(itemNode);
                                }
                                target.Items.Insert(index, boxNode);
                                foreach (TreeViewItem node in target.Items)
                                {
                                    if (node.Header is treeDivBox)
                                    {
                                        treeDivBox nodeHeader = (treeDivBox)node.Header;
                                        pageDivBox nodeBox = (pageDivBox)nodeHeader.DataContext;
                                        nodeBox.index = target.Items.IndexOf(node);
                                    }
                                    else
                                    {
                                        treeDivPlugin nodeHeader = (treeDivPlugin)node.Header;
                                        pageDivPlugin nodePlugIn = nodeHeader.divPlugIn;
                                        nodePlugIn.index = target.Items.IndexOf(node);
                                    }
                                }
                            }
                        }
                    }
                    else if (dragged.Header is treeItemPlugIn && draggedParent.Header is treeItemPlugIns)
                    {
                        if (target.Header is treeItemDiv || target.Header is treeDivPlugin || target.Header is treeDivBox)
                        {
                            if (target.Header is treeDivBox || target.Header is treeDivPlugin)
                            {
                                target = target.Parent as TreeViewItem;
                                targetParent = target.Parent as TreeViewItem;
                            }
                            else
                            {
                                index = 0;
                            }
                            TreeViewItem groupNode = targetParent.Parent as TreeViewItem;
                            qsGroup group = QSProject.groups.Find(grp => grp.GUID == (string)groupNode.Tag);
                            qsPage page = group.PageList.Find(pg => pg.GUID == (string)targetParent.Tag);
                            qsPlugIn plugIn = QSProject.plugIns.Find(pl => pl.GUID == (string)dragged.Tag);
                            if (!page.containsPlugIn(plugIn.GUID))
                            {
                                treeItemDiv divHeader = (treeItemDiv)target.Header;
                                pageDivPlugin divPlugIn = page.addPlugIn(plugIn, (pageDiv)divHeader.DataContext);
                                treeDivPlugin plugInHeader = new treeDivPlugin(divPlugIn);
                                TreeViewItem plugInNode = new TreeViewItem();
                                plugInNode.Header = plugInHeader;
                                plugInNode.Tag = plugIn.GUID;
                                plugInNode.Selected += new RoutedEventHandler(trvStop_Selected);
                                divPlugIn.thisNode = plugInNode;
                                target.Items.Insert(index, plugInNode);
                                reindexDivNodes(target);
                            }
                        }
                    }
                    else if ((dragged.Header is treeDivBox || dragged.Header is treeDivPlugin) && (targetParent.Header is treeItemDiv || target.Header is treeItemDiv))
                    {
                        if (target.Header is treeItemDiv)
                        {
                            targetParent = target;
                            index = 0;
                        }
                        TreeViewItem sourcePageNode = draggedParent.Parent as TreeViewItem;
                        TreeViewItem targetPageNode = targetParent.Parent as TreeViewItem;
                        treeItemPage sourcePage = sourcePageNode.Header as treeItemPage;
                        treeItemPage targetPage = targetPageNode.Header as treeItemPage;
                        if (sourcePage == targetPage)
                        {
                            if (draggedParent != targetParent)
                            {
                                treeItemDiv divHeader = draggedParent.Header as treeItemDiv;
                                pageDiv sourceDiv = (pageDiv)divHeader.DataContext;
                                divHeader = targetParent.Header as treeItemDiv;
                                pageDiv targetDiv = (pageDiv)divHeader.DataContext;
                                if (dragged.Header is treeDivBox)
                                {
                                    treeDivBox boxHeader = dragged.Header as treeDivBox;
                                    pageDivBox divBox = (pageDivBox)boxHeader.DataContext;
                                    sourceDiv.divBoxes.Remove(divBox);
                                    targetDiv.divBoxes.Add(divBox);
                                }
                                else
                                {
                                    treeDivPlugin plugInHeader = dragged.Header as treeDivPlugin;
                                    sourceDiv.divPlugIns.Remove(plugInHeader.divPlugIn);
                                    targetDiv.divPlugIns.Add(plugInHeader.divPlugIn);
                                }
                            }
                            draggedParent.Items.Remove(dragged);
                            if (draggedParent != targetParent)
                            {
                                reindexDivNodes(draggedParent);
                            }
                            targetParent.Items.Insert(index, dragged);
                            reindexDivNodes(targetParent);
                        }
                    }
                    else if (dragged.Header is treeDivItem && draggedParent == targetParent)
                    {
                        draggedParent.Items.Remove(dragged);
                        targetParent.Items.Insert(index, dragged);
                        foreach (TreeViewItem node in targetParent.Items)
                        {
                            treeDivItem itemHeader = (treeDivItem)node.Header;
                            pageDivBoxItem divItem = (pageDivBoxItem)itemHeader.DataContext;
                            divItem.index = targetParent.Items.IndexOf(node);
                        }
                    }
                }
            }
            e.Handled = true;
        }

        private void reindexDivNodes(TreeViewItem divNode)
        {
            int index = 0;
            foreach (TreeViewItem node in divNode.Items)
            {
                if (node.Header is treeDivBox)
                {
                    treeDivBox boxHeader = (treeDivBox)node.Header;
                    pageDivBox divBox = (pageDivBox)boxHeader.DataContext;
                    divBox.index = index;
                }
                else
                {
                    treeDivPlugin plugInHeader = (treeDivPlugin)node.Header;
                    pageDivPlugin divPlugIn = plugInHeader.divPlugIn;
                    divPlugIn.index = index;
                }
                index++;
            }
        }

        private void _projectProperties_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(fileDirIO.currentProjectDir))
            {
                return;
            }
            projectProperties propertiesDialog = new projectProperties(QSProject);
            propertiesDialog.ShowDialog();
        }

        private void secureListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            QSProject.secureLevel = (string)e.AddedItems[0];
        }

        private void LeftCol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tabs = sender as TabControl;
            TabItem selectedTab = tabs.SelectedItem as TabItem;
            string header = (string)selectedTab.Header;
            if (header == StringTable.Get(61614))
            {
                previewTab.IsEnabled = true;
                startTab.IsSelected = true;
                boxEditorTab.IsEnabled = tabStates[StringTable.Get(64278)];
                itemEditorTab.IsEnabled = tabStates[StringTable.Get(64297)];
                pageEditorTab.IsEnabled = tabStates[StringTable.Get(29301)];
                imageEditorTab.IsEnabled = false;
            }
            else if (header == StringTable.Get(64265))
            {
                tabStates[StringTable.Get(64278)] = boxEditorTab.IsEnabled;
                tabStates[StringTable.Get(64297)] = itemEditorTab.IsEnabled;
                tabStates[StringTable.Get(29301)] = pageEditorTab.IsEnabled;
                imageEditorTab.IsEnabled = true;
                imageEditorTab.IsSelected = true;
                previewTab.IsEnabled = false;
                boxEditorTab.IsEnabled = false;
                itemEditorTab.IsEnabled = false;
                pageEditorTab.IsEnabled = false;
            }
        }

        private void disableEditorTabs()
        {
            boxEditorTab.IsEnabled = false;
            pageEditorTab.IsEnabled = false;
            boxEditorTab.IsEnabled = false;
            itemEditorTab.IsEnabled = false;
            menuEditorTab.IsEnabled = false;
            signinEditorTab.IsEnabled = false;
            previewTab.IsEnabled = true;
            previewTab.IsSelected = true;
        }

        public void trvBox_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            TreeViewItem node = sender as TreeViewItem;
            string boxGuid = node.Tag as string;
            qsBox box = QSProject.boxes.Find(bx => boxGuid == bx.GUID);
            string boxType = box.BoxType;
            if (boxType == StringTable.Get(2512))
            {
                boxEditorGrid.Children.Clear();
                addBoxEditor.setUp(box);
                boxEditorGrid.Children.Add(addBoxEditor);
                boxEditorTab.IsEnabled = true;
                boxEditorTab.IsSelected = true;
            }
            else if (boxType == StringTable.Get(2503) || boxType == StringTable.Get(2649) || boxType == StringTable.Get(2660) || boxType == StringTable.Get(2528) || boxType == StringTable.Get(2810))
            {
                boxEditorGrid.Children.Clear();
                dataBoxEditor.setUp(box);
                boxEditorGrid.Children.Add(dataBoxEditor);
                boxEditorTab.IsEnabled = true;
                boxEditorTab.IsSelected = true;
            }
            else if (boxType == StringTable.Get(2683))
            {
                menuBoxEditor.setUp(box);
                menuEditorTab.IsEnabled = true;
                menuEditorTab.IsSelected = true;
            }
            else if (boxType == StringTable.Get(2692))
            {
                signinBoxEditor.setUp(box);
                signinEditorTab.IsEnabled = true;
                signinEditorTab.IsSelected = true;
            }
            else
            {
                MessageBox.Show(StringTable.Get(64318));
            }
            e.Handled = true;
        }

        public void trvItem_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            TreeViewItem node = sender as TreeViewItem;
            treeItemItem itemHeader = node.Header as treeItemItem;
            qsItem item = itemHeader.DataContext as qsItem;
            itemEditorTab.IsEnabled = true;
            itemEditorTab.IsSelected = true;
            itemEditorGrid.Children.Clear();
            qsBox box = item.Parent;
            string boxType = box.BoxType;
            if (boxType == StringTable.Get(2512))
            {
                itemAddBoxEditor.setUpEditorBox(item);
                itemEditorGrid.Children.Add(itemAddBoxEditor);
            }
            else if (boxType == StringTable.Get(2503) || boxType == StringTable.Get(2649) || boxType == StringTable.Get(2660) || boxType == StringTable.Get(2528) || boxType == StringTable.Get(2810))
            {
                itemDataBoxEditor.setUpEditorBox(item);
                itemEditorGrid.Children.Add(itemDataBoxEditor);
            }
            else
            {
                MessageBox.Show(StringTable.Get(64423));
            }
            e.Handled = true;
        }

        private void trvQueries_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            e.Handled = true;
        }

        public void trvMenus_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            e.Handled = true;
        }

        public void trvSignins_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            e.Handled = true;
        }

        private void trvGroup_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            e.Handled = true;
        }

        private qsPage lastPage { get; set; }

        public void trvPage_Selected(object sender, RoutedEventArgs e)
        {
            disableEditorTabs();
            pageEditorTab.IsEnabled = true;
            TreeViewItem node = sender as TreeViewItem;
            treeItemPage pageHeader = node.Header as treeItemPage;
            qsPage page = pageHeader.DataContext as qsPage;
            lastPage = page;
            btnBuildLastPage.Content = StringTable.Get(64553) + page.Name + StringTable.Get(64570);
            btnBuildLastPage.IsEnabled = true;
            pageEditor.setUp(page);
            pageEditorTab.IsSelected = true;
            e.Handled = true;
        }

        public void trvStop_Selected(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void loadRecentProjects()
        {
            XElement recentProjects = logger.loadXML(fileDirIO.projectsDir + StringTable.Get(61587));
            List<string> projectNames = recentProjects.Elements(StringTable.Get(61614)).Select(x => (string)x).ToList();
            projectsListBox.ItemsSource = projectNames;
        }

        private void _lsbProjects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listBox = sender as ListBox;
            if (listBox.SelectedItem != null)
            {
                loadProject((string)listBox.SelectedItem);
                if (listBox.SelectedIndex > 0)
                {
                    List<string> names = new List<string>();
                    foreach (string name in listBox.Items)
                    {
                        if (name != (string)listBox.SelectedItem)
                        {
                            names.Add(name);
                        }
                    }
                    names.Insert(0, (string)listBox.SelectedItem);
                    XElement recentProjects = new XElement(StringTable.Get(61674));
                    foreach (string name in names)
                    {
                        recentProjects.Add(new XElement(StringTable.Get(61614), name));
                    }
                    recentProjects.Save(fileDirIO.projectsDir + StringTable.Get(61587));
                }
            }
        }

        private void exitApp()
        {
            Application.Current.Shutdown();
        }

        public bool loadProject(string name)
        {
            this.Cursor = Cursors.Wait;
            startProgress();
            logger.logInfo(StringTable.Get(64581));
            setProgress(StringTable.Get(64779), 0d);
            XElement project = logger.loadXML(fileDirIO.baseDir + StringTable.Get(26850) + name + StringTable.Get(3621) + name + StringTable.Get(3647));
            if (!buildProjectTree(project))
            {
                this.Cursor = Cursors.Arrow;
                return false;
            }
            if (QSProject.reloadReset)
            {
                wpfMessageBox info = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Information, StringTable.Get(64816));
                info.ShowDialog();
                QSProject.save();
                loadProject(name);
            }
            stopProgress();
            this.Cursor = Cursors.Arrow;
            return true;
        }

        public bool loadProject(XElement project)
        {
            this.Cursor = Cursors.Wait;
            startProgress();
            logger.logInfo(StringTable.Get(65080));
            setProgress(StringTable.Get(64779), 0d);
            if (!buildProjectTree(project))
            {
                this.Cursor = Cursors.Arrow;
                return false;
            }
            this.Cursor = Cursors.Arrow;
            stopProgress();
            return true;
        }

        private bool buildProjectTree(XElement project)
        {
            projectLoaded = true;
            if (projectTree != null)
            {
                projectTree = null;
            }
            lastPage = null;
            btnBuildLastPage.IsEnabled = false;
            btnBuildLastPage.Content = StringTable.Get(65286);
            btnRefreshWebsite.IsEnabled = true;
            projectTree = new TreeView();
            projectTree.Padding = new Thickness(0d, 6d, 0d, 6d);
            projectTree.Name = StringTable.Get(65317);
            projectTree.AllowDrop = true;
            projectTree.Drop += new DragEventHandler(trvProject_Drop);
            projectTree.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(_trvProject_DragDropButtonDown));
            setProgress(StringTable.Get(65340), 0.2);
            QSProject.reloadReset = false;
            if (!QSProject.load(project))
            {
                projectsListBox.SelectedItem = null;
                stopProgress();
                return false;
            }
            QSProject.isOpen = isOpen;
            secureLevelCombo.SelectedItem = QSProject.secureLevel;
            logger.logInfo(StringTable.Get(65377));

            treeItemProject projectHeader = new treeItemProject();
            projectHeader.DataContext = QSProject;
            TreeViewItem projectNode = new TreeViewItem();
            projectNode.Header = projectHeader;
            projectNode.IsExpanded = true;

            logger.logInfo(StringTable.Get(65412));
            treeItemDatabase databaseHeader = new treeItemDatabase(this);
            databaseHeader.DataContext = QSProject;
            TreeViewItem databaseNode = new TreeViewItem();
            databaseNode.Header = databaseHeader;
            databaseNode.IsExpanded = true;

            setProgress(StringTable.Get(65449), 0.3);
            treeItemTables tablesHeader = new treeItemTables();
            TreeViewItem tablesNode = new TreeViewItem();
            tablesNode.Header = tablesHeader;
            tablesNode.IsExpanded = true;
            foreach (dbTable table in QSProject.dbTables.Concat(QSProject.dbViews))    // a view (qsProject.dbViews) shows as a table does, with its data box
            {
                logger.logInfo(StringTable.Get(65500) + table.Name);
                treeItemTable tableHeader = new treeItemTable();
                tableHeader.DataContext = table;
                TreeViewItem tableNode = new TreeViewItem();
                tableNode.Header = tableHeader;
                tableNode.Tag = table.GUID;
                foreach (string boxGuid in table.dbTableBoxGUIDs)
                {
                    qsBox box = QSProject.boxes.Find(bx => bx.GUID == boxGuid);
                    logger.logInfo(StringTable.Get(65533) + box.Name);
                    foreach (dataSetClass dataSet in table.tableDataSetList)
                    {
                        qsItem existingItem = box.items.Find(it => it.Name == dataSet.Name);
                        if (existingItem == null)
                        {
                            XElement itemXML = createProject.createBoxItem(dataSet.Name, true, false);
                            box.items.Add(new qsItem(itemXML, box) { dbColumn = dataSet.genericColumn });
                            QSProject.reloadReset = true;
                            logger.logInfo(StringTable.Get(65564) + (string)itemXML.Element(StringTable.Get(596)));
                        }
                    }
                    if (box.BoxType != StringTable.Get(2541))
                    {
                        treeItemBox boxHeader = new treeItemBox(box);
                        TreeViewItem boxNode = new TreeViewItem();
                        boxNode.Header = boxHeader;
                        boxNode.Tag = box.GUID;
                        box.boxNode = boxNode;
                        boxNode.Selected += new RoutedEventHandler(trvBox_Selected);
                        foreach (qsItem item in box.items)
                        {
                            logger.logInfo(StringTable.Get(65609) + item.Name);
                            treeItemItem itemHeader = new treeItemItem();
                            itemHeader.DataContext = item;
                            TreeViewItem itemNode = new TreeViewItem();
                            itemNode.Header = itemHeader;
                            itemNode.Selected += new RoutedEventHandler(trvItem_Selected);
                            boxNode.Items.Add(itemNode);
                        }
                        tableNode.Items.Add(boxNode);
                    }
                }
                tablesNode.Items.Add(tableNode);
            }
            databaseNode.Items.Add(tablesNode);
            projectNode.Items.Add(databaseNode);

            setProgress(StringTable.Get(65652), 0.4);
            treeItemQuery queriesHeader = new treeItemQuery(QSProject, this);
            TreeViewItem queriesNode = new TreeViewItem();
            queriesNode.Header = queriesHeader;
            queriesNode.IsExpanded = true;
            queriesHeader.treeNode = queriesNode;
            queriesNode.Selected += new RoutedEventHandler(trvQueries_Selected);
            foreach (qsQuery query in QSProject.dbQueries)
            {
                qsBox box = QSProject.boxes.Find(bx => bx.GUID == query.boxGUID);
                TreeViewItem boxNode;
                if (box.BoxType == StringTable.Get(2649))
                {
                    logger.logInfo(StringTable.Get(65703) + query.Name);
                    treeItemQueryBox queryBoxHeader = new treeItemQueryBox(QSProject, this);
                    queryBoxHeader.DataContext = box;
                    boxNode = new TreeViewItem();
                    boxNode.Header = queryBoxHeader;
                    boxNode.Tag = box.GUID;
                }
                else
                {
                    logger.logInfo(StringTable.Get(65754) + query.Name);
                    treeItemQueryDetailBox detailBoxHeader = new treeItemQueryDetailBox(QSProject, this);
                    detailBoxHeader.DataContext = box;
                    boxNode = new TreeViewItem();
                    boxNode.Header = detailBoxHeader;
                    boxNode.Tag = box.GUID;
                }
                box.boxNode = boxNode;
                boxNode.Selected += new RoutedEventHandler(trvBox_Selected);
                foreach (qsItem item in box.items)
                {
                    logger.logInfo(StringTable.Get(65817) + query.Name);
                    treeItemItem itemHeader = new treeItemItem();
                    itemHeader.DataContext = item;
                    TreeViewItem itemNode = new TreeViewItem();
                    itemNode.Header = itemHeader;
                    itemNode.Selected += new RoutedEventHandler(trvItem_Selected);
                    boxNode.Items.Add(itemNode);
                }
                queriesNode.Items.Add(boxNode);
            }
            projectNode.Items.Add(queriesNode);

            treeItemMenus menusHeader = new treeItemMenus(QSProject, this);
            TreeViewItem menusNode = new TreeViewItem();
            menusNode.Header = menusHeader;
            menusNode.IsExpanded = true;
            menusHeader.treeNode = menusNode;
            menusNode.Selected += new RoutedEventHandler(trvMenus_Selected);
            foreach (qsBox box in QSProject.boxes.Where(bx => bx.BoxType == StringTable.Get(2683)))
            {
                logger.logInfo(StringTable.Get(65870) + box.Name);
                treeItemBox boxHeader = new treeItemBox(box);
                boxHeader.DataContext = box;
                TreeViewItem boxNode = new TreeViewItem();
                boxNode.Header = boxHeader;
                boxNode.Tag = box.GUID;
                boxNode.Selected += new RoutedEventHandler(trvBox_Selected);
                menusNode.Items.Add(boxNode);
            }
            projectNode.Items.Add(menusNode);

            treeItemSignins signinsHeader = new treeItemSignins(QSProject, this);
            TreeViewItem signinsNode = new TreeViewItem();
            signinsNode.Header = signinsHeader;
            signinsNode.IsExpanded = true;
            signinsHeader.treeNode = signinsNode;
            signinsNode.Selected += new RoutedEventHandler(trvSignins_Selected);
            foreach (qsBox box in QSProject.boxes.Where(bx => bx.BoxType == StringTable.Get(2692)))
            {
                logger.logInfo(StringTable.Get(65901) + box.Name);
                treeItemBox boxHeader = new treeItemBox(box);
                boxHeader.DataContext = box;
                TreeViewItem boxNode = new TreeViewItem();
                boxNode.Header = boxHeader;
                boxNode.Tag = box.GUID;
                boxNode.Selected += new RoutedEventHandler(trvBox_Selected);
                signinsNode.Items.Add(boxNode);
            }
            projectNode.Items.Add(signinsNode);

            A.TF license = new A.TF();
            license.OG = licenseFile;
            license.GG = A.PF.C;
            license.OC();
            if (!license.QG())
            {
                treeItemPlugIns plugInsHeader = new treeItemPlugIns();
                TreeViewItem plugInsNode = new TreeViewItem();
                plugInsNode.Header = plugInsHeader;
                plugInsNode.IsExpanded = false;
                plugInsNode.Selected += new RoutedEventHandler(trvStop_Selected);
                foreach (qsPlugIn plugIn in QSProject.plugIns)
                {
                    logger.logInfo(StringTable.Get(65938) + plugIn.Name);
                    treeItemPlugIn plugInHeader = new treeItemPlugIn(plugIn);
                    TreeViewItem plugInNode = new TreeViewItem();
                    plugInNode.Header = plugInHeader;
                    plugInNode.Tag = plugIn.GUID;
                    plugInNode.Selected += new RoutedEventHandler(trvStop_Selected);
                    plugInsNode.Items.Add(plugInNode);
                }
                projectNode.Items.Add(plugInsNode);
            }
            license.CC();

            TreeViewItem separatorNode = new TreeViewItem();
            separatorNode.Header = StringTable.Get(65973);
            projectNode.Items.Add(separatorNode);

            setProgress(StringTable.Get(66048), 0.7);
            qsGroup mainGroup = QSProject.groups.Find(grp => grp.Name == StringTable.Get(2299));
            TreeViewItem mainGroupNode = new TreeViewItem();
            mainGroupNode.Tag = mainGroup.GUID;
            mainGroupNode.IsExpanded = true;
            mainGroupNode.Selected += new RoutedEventHandler(trvGroup_Selected);
            buildGroupNode(mainGroup, mainGroupNode);
            foreach (qsGroup group in QSProject.groups.FindAll(grp => grp.Name != StringTable.Get(2299)))
            {
                TreeViewItem groupNode = new TreeViewItem();
                groupNode.Tag = group.GUID;
                groupNode.IsExpanded = true;
                groupNode.Selected += new RoutedEventHandler(trvGroup_Selected);
                buildGroupNode(group, groupNode);
                mainGroupNode.Items.Add(groupNode);
            }
            projectNode.Items.Add(mainGroupNode);
            projectTree.Items.Add(projectNode);
            projectTab.Content = projectTree;

            setProgress(StringTable.Get(66103), 0.8);
            if (imageTree != null)
            {
                imageTree = null;
            }
            imageTree = new TreeView();
            imageTree.Padding = new Thickness(0d, 6d, 0d, 6d);
            imageTree.Name = StringTable.Get(66148);
            imageTree.AllowDrop = false;
            imageManager = new imageManagerUC(QSProject);
            imageEditorGrid.Children.Clear();
            imageEditorGrid.Children.Add(imageManager);
            treeItemImageFolder rootFolderHeader = new treeItemImageFolder(imageManager);
            rootFolderHeader._removeFolder.Visibility = Visibility.Collapsed;
            rootFolderHeader._imageFolderFN.Text = StringTable.Get(11633);
            imageManager.currentDir = StringTable.Get(11633);
            TreeViewItem rootFolderNode = new TreeViewItem();
            rootFolderNode.Header = rootFolderHeader;
            rootFolderNode.IsExpanded = true;
            rootFolderNode.IsSelected = true;
            rootFolderNode.Tag = StringTable.Get(11633);
            string imagesPath = QSProject.PreviewDirPath + StringTable.Get(61275);
            imageManager.buildTreeView(imagesPath, rootFolderNode);
            imageTree.Items.Add(rootFolderNode);
            imagesTab.Content = imageTree;
            setProgress(StringTable.Get(66169), 0.9);
            return true;
        }

        private void buildGroupNode(qsGroup group, TreeViewItem groupNode)
        {
            treeItemGroup groupHeader = new treeItemGroup(QSProject, this);
            group.treeNode = groupNode;
            groupHeader.DataContext = group;
            groupNode.Header = groupHeader;
            foreach (qsPage page in group.PageList)
            {
                logger.logInfo(StringTable.Get(66212) + page.Name);
                treeItemPage pageHeader = new treeItemPage(page);
                pageHeader.DataContext = page;
                TreeViewItem pageNode = new TreeViewItem();
                pageNode.Header = pageHeader;
                pageNode.Tag = page.GUID;
                pageNode.IsExpanded = true;
                pageNode.Selected += new RoutedEventHandler(trvPage_Selected);
                syncPageDivs(page);
                foreach (pageDiv div in page.divs)
                {
                    logger.logInfo(StringTable.Get(66259) + div.ID);
                    treeItemDiv divHeader = new treeItemDiv();
                    divHeader.DataContext = div;
                    TreeViewItem divNode = new TreeViewItem();
                    divNode.Header = divHeader;
                    divNode.Tag = page.GUID;
                    divNode.Selected += new RoutedEventHandler(trvStop_Selected);
                    List<guidIndex> contents = div.divBoxes.Select(db => new guidIndex(db.box.GUID, db.index)).ToList();
                    contents.AddRange(div.divPlugIns.Select(dp => new guidIndex(dp.plugIn.GUID, dp.index)).ToList());
                    contents = contents.OrderBy(gi => gi.index).ToList();
                    foreach (guidIndex content in contents)
                    {
                        if (content.GUID.Contains(StringTable.Get(16871)))
                        {
                            pageDivPlugin divPlugIn = div.divPlugIns.FirstOrDefault(dp => dp.plugIn.GUID == content.GUID);
                            logger.logInfo(StringTable.Get(66316) + divPlugIn.plugIn.Name);
                            treeDivPlugin plugInHeader = new treeDivPlugin(divPlugIn);
                            TreeViewItem plugInNode = new TreeViewItem();
                            plugInNode.Header = plugInHeader;
                            plugInNode.Tag = divPlugIn.plugIn.GUID;
                            plugInNode.Selected += new RoutedEventHandler(trvStop_Selected);
                            divNode.Items.Add(plugInNode);
                        }
                        else
                        {
                            pageDivBox divBox = div.divBoxes.FirstOrDefault(db => db.box.GUID == content.GUID);
                            logger.logInfo(StringTable.Get(66389) + divBox.box.Name);
                            treeDivBox boxHeader = new treeDivBox(divBox);
                            TreeViewItem boxNode = new TreeViewItem();
                            boxNode.Header = boxHeader;
                            boxNode.Tag = divBox.box.GUID;
                            boxNode.Selected += new RoutedEventHandler(trvStop_Selected);
                            divBox.thisNode = boxNode;
                            foreach (qsItem item in divBox.box.items)
                            {
                                pageDivBoxItem existingItem = divBox.pageDivBoxItemList.Find(di => di.Name == item.Name);
                                if (existingItem == null)
                                {
                                    pageDivBoxItem newItem = new pageDivBoxItem(item, divBox);
                                    newItem.isUsed = true;
                                    divBox.pageDivBoxItemList.Add(newItem);
                                    QSProject.reloadReset = true;
                                }
                            }
                            foreach (pageDivBoxItem divItem in divBox.pageDivBoxItemList.OrderBy(di => di.index))
                            {
                                treeDivItem itemHeader = new treeDivItem(divItem);
                                TreeViewItem itemNode = new TreeViewItem();
                                itemNode.Header = itemHeader;
                                itemNode.Selected += new RoutedEventHandler(trvStop_Selected);
                                divItem.thisNode = itemNode;
                                divItem.parentNode = boxNode;
                                boxNode.Items.Add(itemNode);
                            }
                            divNode.Items.Add(boxNode);
                        }
                    }
                    pageNode.Items.Add(divNode);
                }
                groupNode.Items.Add(pageNode);
            }
        }

        private void syncPageDivs(qsPage page)
        {
            List<string> divIDs = page.readTemplateDivs(fileDirIO.readFileStream(QSProject.projectDirectory + "\\" + page.scriptFileName));
            List<pageDiv> removedDivs = new List<pageDiv>();
            foreach (pageDiv div in page.divs)
            {
                string foundID = divIDs.FirstOrDefault(id => id == div.ID);
                if (string.IsNullOrEmpty(foundID))
                {
                    removedDivs.Add(div);
                    QSProject.reloadReset = true;
                }
            }
            foreach (pageDiv div in removedDivs)
            {
                page.divs.Remove(div);
            }
        }

        public void startProgress()
        {
            progressBar.Value = 0d;
            progressText.Text = StringTable.Get(66456);
            ExtesionMethods.Refresh(progressText);
            if (!startTab.IsSelected)
            {
                startTab.IsSelected = true;
            }
            progressPanel.Visibility = Visibility.Visible;
        }

        public void stopProgress()
        {
            progressPanel.Visibility = Visibility.Collapsed;
        }

        private void setProgress(string message, double value)
        {
            logger.logInfo(StringTable.Get(66495) + message);
            setValueDelegate setValue = new setValueDelegate(progressBar.SetValue);
            this.Dispatcher.Invoke(setValue, DispatcherPriority.Background, new object[] { RangeBase.ValueProperty, value });
            progressText.Text = message;
            ExtesionMethods.Refresh(progressText);
        }

        public ICommand CloseCommand
        {
            get
            {
                if (_cmdCloseCommand == null)
                {
                    _cmdCloseCommand = new Utils.RelayCommand(param => closeTab(param), param => canCloseTab(param));
                }
                return _cmdCloseCommand;
            }
        }

        private void closeTab(object tab)
        {
            TabItem tabItem = tab as TabItem;
            if (tabItem != null)
            {
                TabControl tabControl = generalHelpers.getParentOfType(tabItem, StringTable.Get(10064)) as TabControl;
                tabControl.Items.Remove(tab);
            }
        }

        private bool canCloseTab(object tab)
        {
            return false;
        }

        private delegate void setValueDelegate(DependencyProperty dp, object value);
    }
}
