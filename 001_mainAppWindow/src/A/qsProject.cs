/*
 * Loads a site-building project from its XML into memory and writes it back out. loadProject reads
 * application settings from a settings file and options from the project XML, connects to the
 * database, and then rebuilds the tables, views, queries, external objects, plug-ins, interface
 * boxes and groups. The order matters because loadInterfaces finds tables and views by GUID, and
 * loadTables can add box elements to the project XML for loadInterfaces to pick up. reloadReset
 * records that the saved XML and the live database disagreed. saveProject serializes the same
 * lists, but only after a load has left correctVersion true.
 */
using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace A
{
    /// <summary>
    /// Holds one open project; each call to load clears and refills the lists below, so one
    /// instance can be reloaded.
    /// </summary>
    public class qsProject
    {
        /// <summary>
        /// Interface boxes built by loadInterfaces; saveProject writes them back in this list order
        /// through genXML.
        /// </summary>
        public List<qsBox> boxes = new List<qsBox>();
        /// <summary>
        /// Chosen by loadProject from the local connection XML; loadTables and loadViews compare
        /// only against dataBaseList[0].
        /// </summary>
        public DataBaseBase projectDb;
        /// <summary>
        /// Replaced with a new PHP instance on every load, then given the preview folder and editor
        /// path before it generates config files.
        /// </summary>
        public LanguageBase language;
        public List<dbTable> dbTables = new List<dbTable>();
        public List<dbView> dbViews = new List<dbView>();
        public List<qsQuery> dbQueries = new List<qsQuery>();
        public List<extObject> extObjects = new List<extObject>();
        public List<qsPlugIn> plugIns = new List<qsPlugIn>();
        /// <summary>
        /// Stays null until loadProject creates a new list just before loadGroups fills it.
        /// </summary>
        public List<qsGroup> groups;
        /// <summary>
        /// Exposed through imageFolders with no setter, so callers change this collection in place.
        /// </summary>
        private ObservableCollection<string> _imageFolders = new ObservableCollection<string>();
        public WebBrowser genBrowser = new WebBrowser();
        /// <summary>
        /// reloadReset starts false; only loadTables and loadViews set it true.
        /// </summary>
        public qsProject()
        {
            this.reloadReset = false;
        }

        private string _secureLevel;
        private bool _publishingSite = false;
        private bool _compressCSSonPublish = false;
        private string _fileName;
        private string _name;
        private string _dbName;
        private string _dbType;
        private XElement _localConnectionXML;
        private XElement _publishConnectionXML;
        private bool _useCSSeditor;
        private bool _jqueryPreviewRemote;
        private bool _jqueryPublishRemote;
        private bool _jqueryToolsPreviewRemote;
        private bool _jqueryToolsPublishRemote;
        private bool _jqueryUIPreviewRemote;
        private bool _jqueryUIPublishRemote;
        private bool _useRelativeLinks;
        private string _previewDirPath;
        private string _validFolderRegex;
        private string _validFileRegex;
        private string _validPageNameRegex;
        private string _validQueryNameRegex;
        private string _validNewItemNameRegex;
        private string _validMenuNameRegex;
        private string _validDatabaseNameRegex;
        private string _jQueryLocal;
        private string _jQuerySiteLocal;
        private string _jQueryRemote;
        private string _jQueryToolsLocal;
        private string _jQueryToolsSiteLocal;
        private string _jQueryToolsRemote;
        private string _jQueryUILocal;
        private string _jQueryUISiteLocal;
        private string _jQueryUIRemote;
        private string _projectDirectory;
        private string _projectDomain;
        private string _defaultEmailFrom;
        private string _defaultEmailTo;
        private string _smtp;
        private string _smtpPort;
        private string _paypalEmail;
        private mainProject _appWindow;
        private string _previewImagePath;
        private string _previewEditorPath;
        private bool _reloadReset;
        private Uri _pageUri = null;
        private string _ftpStr;
        private bool _isOpen;
        private string _publishEXT;
        public string secureLevel
        {
            get { return this._secureLevel; }
            set { this._secureLevel = value; }
        }

        public bool publishingSite
        {
            get { return _publishingSite; }
            set { _publishingSite = value; }
        }

        public bool compressCSSonPublish
        {
            get { return _compressCSSonPublish; }
            set { _compressCSSonPublish = value; }
        }

        public string fileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string dbName
        {
            get { return this._dbName; }
            set { this._dbName = value; }
        }

        public string dbType
        {
            get { return _dbType; }
            set { _dbType = value; }
        }

        public XElement localConnectionXML
        {
            get { return _localConnectionXML; }
            set { _localConnectionXML = value; }
        }

        public XElement publishConnectionXML
        {
            get { return this._publishConnectionXML; }
            set { this._publishConnectionXML = value; }
        }

        public bool useCSSeditor
        {
            get { return _useCSSeditor; }
            set { _useCSSeditor = value; }
        }

        public bool jqueryPreviewRemote
        {
            get { return _jqueryPreviewRemote; }
            set { _jqueryPreviewRemote = value; }
        }

        public bool jqueryPublishRemote
        {
            get { return _jqueryPublishRemote; }
            set { _jqueryPublishRemote = value; }
        }

        public bool jqueryToolsPreviewRemote
        {
            get { return _jqueryToolsPreviewRemote; }
            set { _jqueryToolsPreviewRemote = value; }
        }

        public bool jqueryToolsPublishRemote
        {
            get { return _jqueryToolsPublishRemote; }
            set { _jqueryToolsPublishRemote = value; }
        }

        public bool jqueryUIPreviewRemote
        {
            get { return _jqueryUIPreviewRemote; }
            set { _jqueryUIPreviewRemote = value; }
        }

        public bool jqueryUIPublishRemote
        {
            get { return _jqueryUIPublishRemote; }
            set { _jqueryUIPublishRemote = value; }
        }

        public bool useRelativeLinks
        {
            get { return _useRelativeLinks; }
            set { _useRelativeLinks = value; }
        }

        public string PreviewDirPath
        {
            get { return _previewDirPath; }
            set { _previewDirPath = value; }
        }

        public string validFolderRegex
        {
            get { return _validFolderRegex; }
            set { _validFolderRegex = value; }
        }

        public string validFileRegex
        {
            get { return _validFileRegex; }
            set { _validFileRegex = value; }
        }

        public string validPageNameRegex
        {
            get { return _validPageNameRegex; }
            set { _validPageNameRegex = value; }
        }

        public string validQueryNameRegex
        {
            get { return _validQueryNameRegex; }
            set { _validQueryNameRegex = value; }
        }

        public string validNewItemNameRegex
        {
            get { return _validNewItemNameRegex; }
            set { _validNewItemNameRegex = value; }
        }

        public string validMenuNameRegex
        {
            get { return _validMenuNameRegex; }
            set { _validMenuNameRegex = value; }
        }

        public string validDatabaseNameRegex
        {
            get { return _validDatabaseNameRegex; }
            set { _validDatabaseNameRegex = value; }
        }

        public string jQueryLocal
        {
            get { return _jQueryLocal; }
            set { _jQueryLocal = value; }
        }

        public string jQuerySiteLocal
        {
            get { return _jQuerySiteLocal; }
            set { _jQuerySiteLocal = value; }
        }

        public string jQueryRemote
        {
            get { return _jQueryRemote; }
            set { _jQueryRemote = value; }
        }

        public string jQueryToolsLocal
        {
            get { return _jQueryToolsLocal; }
            set { _jQueryToolsLocal = value; }
        }

        public string jQueryToolsSiteLocal
        {
            get { return _jQueryToolsSiteLocal; }
            set { _jQueryToolsSiteLocal = value; }
        }

        public string jQueryToolsRemote
        {
            get { return _jQueryToolsRemote; }
            set { _jQueryToolsRemote = value; }
        }

        public string jQueryUILocal
        {
            get { return _jQueryUILocal; }
            set { _jQueryUILocal = value; }
        }

        public string jQueryUISiteLocal
        {
            get { return _jQueryUISiteLocal; }
            set { _jQueryUISiteLocal = value; }
        }

        public string jQueryUIRemote
        {
            get { return _jQueryUIRemote; }
            set { _jQueryUIRemote = value; }
        }

        public string projectDirectory
        {
            get { return _projectDirectory; }
            set { _projectDirectory = value; }
        }

        public string projectDomain
        {
            get { return _projectDomain; }
            set { _projectDomain = value; }
        }

        public string defaultEmailFrom
        {
            get { return _defaultEmailFrom; }
            set { _defaultEmailFrom = value; }
        }

        public string defaultEmailTo
        {
            get { return _defaultEmailTo; }
            set { _defaultEmailTo = value; }
        }

        public string smtp
        {
            get { return _smtp; }
            set { _smtp = value; }
        }

        public string smtpPort
        {
            get { return _smtpPort; }
            set { _smtpPort = value; }
        }

        public string paypalEmail
        {
            get { return _paypalEmail; }
            set { _paypalEmail = value; }
        }

        public mainProject appWindow
        {
            get { return _appWindow; }
            set { _appWindow = value; }
        }

        public ObservableCollection<string> imageFolders
        {
            get { return this._imageFolders; }
        }

        /// <summary>
        /// Builds a new collection on each get, keeping folders that do not contain the
        /// string-table entry; adding to or removing from the result leaves _imageFolders
        /// unchanged.
        /// </summary>
        public ObservableCollection<string> userImageFolders
        {
            get
            {
                ObservableCollection<string> result = new ObservableCollection<string>();
                foreach (string folder in this._imageFolders)
                {
                    if (folder.IndexOf(StringTable.Get(2314)) == -1)
                    {
                        result.Add(folder);
                    }
                }

                return result;
            }
        }

        // names of the project's tables (the item editors offer them for list and radio fields)
        public ObservableCollection<string> theDbTables
        {
            // Returns a fresh snapshot in dbTables order, so later changes to dbTables do not show
            // up in a collection already handed out.
            get { return new ObservableCollection<string>(this.dbTables.Select(t => t.Name)); }
        }

        public string previewImagePath
        {
            get { return _previewImagePath; }
            set { _previewImagePath = value; }
        }

        public string previewEditorPath
        {
            get { return _previewEditorPath; }
            set { _previewEditorPath = value; }
        }

        /// <summary>
        /// Set when a saved table or view has no match in the database, or when a database table
        /// had no saved table and one was generated.
        /// </summary>
        public bool reloadReset
        {
            get { return this._reloadReset; }
            set { this._reloadReset = value; }
        }

        public Uri pageUri
        {
            get { return _pageUri; }
            set { _pageUri = value; }
        }

        public string ftpStr
        {
            get { return _ftpStr; }
            set { _ftpStr = value; }
        }

        public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        public string publishEXT
        {
            get { return _publishEXT; }
            set { _publishEXT = value; }
        }

        /// <summary>
        /// Read-only view of correctVersion, which loadProject sets after the check in TF.
        /// </summary>
        public bool publishConnectionValid
        {
            get { return correctVersion; }
        }
        private bool correctVersion
        {
            get { return _correctVersion; }
            set { _correctVersion = value; }
        }

        /// <summary>
        /// Read once when the object is built; saveProject shows it when correctVersion is false.
        /// </summary>
        private string versionErrorMessage = StringTable.Get(4800);

        /// <summary>
        /// Handed to the check object as OG during loadProject.
        /// </summary>
        private string versionCheckKey = StringTable.Get(1185);

        /// <summary>
        /// Defaults to false, so save on a project that was never loaded shows the version error
        /// and writes nothing.
        /// </summary>
        private bool _correctVersion;
        public void save()
        {
            saveProject();
        }

        /// <summary>
        /// Returns false only when the database connection or the building of the generic database
        /// fails; a false correctVersion still returns true.
        /// </summary>
        public bool load(XElement projectXml)
        {
            return loadProject(projectXml);
        }

        /// <summary>
        /// Needs groups to be non-null, which loadProject ensures; it matches group elements at any
        /// depth under any group-container element.
        /// </summary>
        private void loadGroups(XElement projectXml)
        {
            foreach (XElement groupXml in projectXml.Descendants(StringTable.Get(2343)).Descendants(StringTable.Get(2356)))
            {
                groups.Add(new qsGroup(groupXml, this));
            }
        }

        /// <summary>
        /// Runs in two passes: saved tables are matched against the database by name, and then
        /// database tables missing from the project are generated.
        /// </summary>
        private void loadTables(XElement projectXml)
        {
            logger.logInfo(StringTable.Get(2367));
            foreach (XElement tableXml in projectXml.Descendants(StringTable.Get(2396)))
            {
                dbTable table = new dbTable(tableXml);
                // The match on Name is an exact, case-sensitive string comparison against the
                // first database only.
                dataBaseTable databaseTable = this.projectDb.dataBaseList[0].dataBaseTables.Find(dbt => dbt.Name == table.Name);
                if (databaseTable != null)
                {
                    table.genericDatasetList = databaseTable.dataBaseColumns;
                    foreach (dataBaseColumn column in table.genericDatasetList)
                    {
                        // Looks for the saved data-set element whose named child equals the column
                        // name; if there are duplicates, FirstOrDefault takes the first.
                        XElement dataSetXml = tableXml.Elements(StringTable.Get(2407)).Elements(StringTable.Get(2424)).Where(dataSetElement => (string)dataSetElement.Element(StringTable.Get(24669)) == column.Name).FirstOrDefault();
                        // Each live column gets exactly one dataSetClass. A column new to the
                        // database gets the default constructor, and saved data for a column no
                        // longer in the database is never read.
                        if (dataSetXml != null)
                        {
                            table.tableDataSetList.Add(new dataSetClass(column, table, dataSetXml));
                        }
                        else
                        {
                            table.tableDataSetList.Add(new dataSetClass(column, table));
                        }
                    }

                    dbTables.Add(table);
                }
                else
                {
                    // A saved table that is missing from the database is not added to dbTables,
                    // and the flag records the mismatch.
                    this.reloadReset = true;
                }
            }

            // Second pass: every database table still without a dbTable is generated from scratch.
            foreach (dataBaseTable databaseTable in this.projectDb.dataBaseList[0].dataBaseTables)
            {
                dbTable existingTable = dbTables.Find(t => t.Name == databaseTable.Name);
                if (existingTable == null)
                {
                    // Builds a throwaway project element with empty table and interface containers
                    // so createTableBoxes has somewhere to write the new table and its boxes.
                    XElement newProjectXml = new XElement(StringTable.Get(2439));
                    newProjectXml.Add(new XElement(StringTable.Get(2452)), new XElement(StringTable.Get(2465)));
                    newProjectXml = createProject.createTableBoxes(newProjectXml, databaseTable.Name, databaseTable);
                    foreach (XElement tableXml in newProjectXml.Descendants(StringTable.Get(2396)))
                    {
                        dbTable newTable = new dbTable(tableXml);
                        // A generated table has no saved settings, so every column gets a default
                        // dataSetClass.
                        newTable.genericDatasetList = databaseTable.dataBaseColumns;
                        foreach (dataBaseColumn column in newTable.genericDatasetList)
                        {
                            newTable.tableDataSetList.Add(new dataSetClass(column, newTable));
                        }

                        dbTables.Add(newTable);
                    }

                    // Copies the generated box elements into the real project XML so
                    // loadInterfaces, which runs later, builds boxes for them. The interface
                    // container must be a direct child of projectXml, or Element returns null and
                    // Add throws.
                    projectXml.Element(StringTable.Get(2465)).Add(newProjectXml.Descendants(StringTable.Get(2476)));
                    this.reloadReset = true;
                }
            }
        }

        /// <summary>
        /// Views are only checked against the database; a database view with no saved view is not
        /// added here, unlike tables.
        /// </summary>
        private void loadViews(XElement projectXml)
        {
            foreach (XElement viewXml in projectXml.Descendants(StringTable.Get(2483)))
            {
                dbView view = new dbView(viewXml);
                dataBaseTable databaseView = this.projectDb.dataBaseList[0].dataBaseViews.Find(dbv => dbv.Name == view.Name);
                if (databaseView == null)
                {
                    this.reloadReset = true;
                    continue;
                }
                // Views get only the column list; no per-column dataSetClass entries are built for
                // them.
                view.genericDatasetList = databaseView.dataBaseColumns;
                dbViews.Add(view);
            }
        }

        /// <summary>
        /// Queries are built straight from XML with no check against the database.
        /// </summary>
        private void loadQueries(XElement projectXml)
        {
            foreach (XElement queryXml in projectXml.Descendants(StringTable.Get(2492)))
            {
                dbQueries.Add(new qsQuery(queryXml));
            }
        }

        /// <summary>
        /// Dispatches each box element by its type attribute. A box whose GUID matches a table
        /// becomes a table-bound box; otherwise it is a query, menu or sign-in box. Every element
        /// is then checked separately against the views.
        /// </summary>
        private void loadInterfaces(XElement projectXml)
        {
            foreach (XElement boxXml in projectXml.Descendants(StringTable.Get(2465)).Descendants(StringTable.Get(2476)))
            {
                // A box element without the GUID child casts to null, so it only matches a table
                // whose GUID is also null.
                dbTable table = this.dbTables.Find(t => t.GUID == (string)boxXml.Element(StringTable.Get(6582)));
                if (table != null)
                {
                    string interfaceType = (string)boxXml.Attribute(StringTable.Get(587));
                    if (interfaceType == StringTable.Get(2503))
                    {
                        this.boxes.Add(new DataBox(boxXml, table, this));
                    }
                    else if (interfaceType == StringTable.Get(2512))
                    {
                        this.boxes.Add(new AddBox(boxXml, table, this));
                    }
                    else if (interfaceType == StringTable.Get(2519))
                    {
                        this.boxes.Add(new EditBox(boxXml, table, this));
                    }
                    else if (interfaceType == StringTable.Get(2528))
                    {
                        this.boxes.Add(new DetailBox(boxXml, table, this));
                    }
                    else if (interfaceType == StringTable.Get(2541))
                    {
                        this.boxes.Add(new DeleteBox(boxXml, table, this));
                    }
                    else
                    {
                        // An unrecognized type on a table-bound box shows a message and adds
                        // nothing, so that box is dropped on the next save.
                        MessageBox.Show(StringTable.Get(2554) + interfaceType);
                    }
                }
                else
                {
                    string interfaceType = (string)boxXml.Attribute(StringTable.Get(587));
                    if (interfaceType == StringTable.Get(2649))
                    {
                        this.boxes.Add(new QueryBox(boxXml, this));
                    }
                    else if (interfaceType == StringTable.Get(2660))
                    {
                        this.boxes.Add(new QueryDetailBox(boxXml, this));
                    }
                    else if (interfaceType == StringTable.Get(2683))
                    {
                        this.boxes.Add(new MenuBox(boxXml, this));
                    }
                    else if (interfaceType == StringTable.Get(2692))
                    {
                        this.boxes.Add(new SigninBox(boxXml, this));
                    }
                    else if (interfaceType != StringTable.Get(2810))
                    {
                        MessageBox.Show(StringTable.Get(2705) + interfaceType);
                    }
                }

                // This runs for every box element, whatever the table branch did, so a view box is
                // added only when a dbView carries the same GUID.
                dbView view = this.dbViews.Find(v => v.GUID == (string)boxXml.Element(StringTable.Get(6582)));
                if (view != null)
                {
                    string viewInterfaceType = (string)boxXml.Attribute(StringTable.Get(587));
                    if (viewInterfaceType == StringTable.Get(2810))
                    {
                        this.boxes.Add(new ViewDataBox(boxXml, view, this));
                    }
                }
            }
        }

        /// <summary>
        /// Ignores projectXml and adds one plug-in for each directory found in the plug-in folder.
        /// </summary>
        private void loadPlugIns(XElement projectXml)
        {
            List<string> pluginDirectories = fileDirIO.getDirectoriesList(fileDirIO.pluginDir);
            foreach (string pluginDirectory in pluginDirectories)
            {
                this.plugIns.Add(new qsPlugIn(pluginDirectory, this));
            }
        }

        /// <summary>
        /// Picks up external-object elements at any depth, which matches saveProject writing them
        /// directly under the root.
        /// </summary>
        private void loadExtObjects(XElement projectXml)
        {
            foreach (XElement extObjectXml in projectXml.Descendants(StringTable.Get(2827)))
            {
                this.extObjects.Add(new extObject(extObjectXml));
            }
        }

        /// <summary>
        /// Settings and options come first, then the two database checks that can return false,
        /// then the loaders in dependency order, and last the version check.
        /// </summary>
        private bool loadProject(XElement projectXml)
        {
            publishingSite = false;
            XElement settings = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(2846));
            // Only the presence of the element counts; its text is not read.
            this.useCSSeditor = settings.Element(StringTable.Get(2867)) == null ? false : true;
            this.validFolderRegex = (string)settings.Element(StringTable.Get(2892));
            this.validFileRegex = (string)settings.Element(StringTable.Get(2925));
            this.validPageNameRegex = (string)settings.Element(StringTable.Get(2954));
            this.validQueryNameRegex = (string)settings.Element(StringTable.Get(2991));
            this.validNewItemNameRegex = (string)settings.Element(StringTable.Get(3030));
            this.validMenuNameRegex = (string)settings.Element(StringTable.Get(3073));
            this.validDatabaseNameRegex = (string)settings.Element(StringTable.Get(3110));
            // The library settings element must exist, or the Element calls below throw a
            // NullReferenceException.
            XElement librarySettings = settings.Element(StringTable.Get(3155));
            this.jQueryLocal = (string)librarySettings.Element(StringTable.Get(3176));
            this.jQuerySiteLocal = (string)librarySettings.Element(StringTable.Get(3199));
            this.jQueryRemote = (string)librarySettings.Element(StringTable.Get(3230));
            this.jQueryToolsLocal = (string)librarySettings.Element(StringTable.Get(3255));
            this.jQueryToolsSiteLocal = (string)librarySettings.Element(StringTable.Get(3288));
            this.jQueryToolsRemote = (string)librarySettings.Element(StringTable.Get(3329));
            this.jQueryUILocal = (string)librarySettings.Element(StringTable.Get(3364));
            this.jQueryUISiteLocal = (string)librarySettings.Element(StringTable.Get(3391));
            this.jQueryUIRemote = (string)librarySettings.Element(StringTable.Get(3426));
            // Re-read from settings on every load, so the project name added at the end of
            // loadProject is not appended twice on a reload.
            PreviewDirPath = (string)settings.Element(StringTable.Get(3455));
            // These two paths are built before the project name is appended. For example, with a
            // settings value "P/" and Name "Shop", previewImagePath starts with "P/", while
            // PreviewDirPath later becomes "P/Shop".
            this.previewImagePath = PreviewDirPath + StringTable.Get(3482);
            this.previewEditorPath = PreviewDirPath + StringTable.Get(3539);
            // A missing element gives an empty string rather than null.
            paypalEmail = projectXml.Element(StringTable.Get(3598)) != null ? (string)projectXml.Element(StringTable.Get(3598)) : "";
            this.language = new PHP();
            // The old boxes' items and custom code are cleared before the boxes themselves are
            // dropped.
            foreach (qsBox box in this.boxes)
            {
                box.items.Clear();
                box.customCode.Clear();
            }

            this.boxes.Clear();
            dbTables.Clear();
            dbViews.Clear();
            dbQueries.Clear();
            extObjects.Clear();
            plugIns.Clear();
            // A new list is made rather than cleared, because groups can still be null on the
            // first load.
            groups = new List<qsGroup>();
            this.Name = (string)projectXml.Element(StringTable.Get(596));
            projectDirectory = fileDirIO.projectsDir + StringTable.Get(3621) + this.Name;
            secureLevel = (string)projectXml.Element(StringTable.Get(3624));
            PreviewDirPath = PreviewDirPath + this.Name;
            this.language.previewProjectFolder = PreviewDirPath;
            this.language.previewEditorPath = previewEditorPath;
            this.fileName = this.Name + StringTable.Get(3647);
            // A missing element falls back to a default string-table value.
            this.publishEXT = projectXml.Element(StringTable.Get(3656)) == null ? StringTable.Get(3677) : (string)projectXml.Element(StringTable.Get(3656));
            // Defaults to true: missing gives true, "false" gives false and "true" gives true.
            // Text that is not a valid boolean makes the explicit cast throw a FormatException.
            this.compressCSSonPublish = projectXml.Element(StringTable.Get(3686)) != null && (bool)projectXml.Element(StringTable.Get(3686)) == false ? false : true;
            this.useRelativeLinks = projectXml.Element(StringTable.Get(3727)) != null && (bool)projectXml.Element(StringTable.Get(3727)) == false ? false : true;
            // These four default the other way: false unless the element is present and true.
            this.jqueryPreviewRemote = projectXml.Element(StringTable.Get(3760)) != null && (bool)projectXml.Element(StringTable.Get(3760));
            this.jqueryPublishRemote = projectXml.Element(StringTable.Get(3799)) != null && (bool)projectXml.Element(StringTable.Get(3799));
            this.jqueryToolsPreviewRemote = projectXml.Element(StringTable.Get(3838)) != null && (bool)projectXml.Element(StringTable.Get(3838));
            this.jqueryToolsPublishRemote = projectXml.Element(StringTable.Get(3887)) != null && (bool)projectXml.Element(StringTable.Get(3887));
            this.jqueryUIPreviewRemote = projectXml.Element("jqueryUIPreviewRemote") != null && (bool)projectXml.Element("jqueryUIPreviewRemote");
            this.jqueryUIPublishRemote = projectXml.Element("jqueryUIPublishRemote") != null && (bool)projectXml.Element("jqueryUIPublishRemote");
            // The publish config file is generated before any database check, with the flag false;
            // the local one waits until the database has been built.
            publishConnectionXML = projectXml.Element(StringTable.Get(3936));
            this.language.generateConfigFile(publishConnectionXML, StringTable.Get(3971), false);
            // The local connection element must exist, or reading dbName throws.
            localConnectionXML = projectXml.Element(StringTable.Get(4016));
            this.dbName = (string)localConnectionXML.Element(StringTable.Get(4047));
            this.projectDb = DBClassLibrary.dbTypes.getDBType(localConnectionXML);
            // Returning here leaves the lists already cleared and the project empty;
            // correctVersion keeps whatever value it had before.
            if (!this.projectDb.haveConnection)
            {
                wpfMessageBox connectionMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(4064));
                connectionMessage.ShowDialog();
                return false;
            }

            if (this.projectDb.buildGenericDatabase(this.dbName) == false)
            {
                string message = dbName + StringTable.Get(4238);
                // Extra text is added to the message only when dbName equals one particular
                // string-table value.
                if (this.dbName == StringTable.Get(4335))
                {
                    message += StringTable.Get(4360);
                }

                wpfMessageBox databaseMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, message);
                databaseMessage.ShowDialog();
                return false;
            }

            // Reached only after the connection and the generic database build both succeed.
            this.language.generateConfigFile(localConnectionXML, StringTable.Get(4588), true);
            this.projectDomain = (string)projectXml.Element(StringTable.Get(4623));
            this.defaultEmailFrom = (string)projectXml.Element(StringTable.Get(4650));
            this.defaultEmailTo = (string)projectXml.Element(StringTable.Get(4669));
            // smtp and smtpPort fall back to string-table defaults when their elements are
            // missing.
            this.smtp = projectXml.Element(StringTable.Get(4684)) == null ? StringTable.Get(4693) : (string)projectXml.Element(StringTable.Get(4684));
            this.smtpPort = projectXml.Element(StringTable.Get(4726)) == null ? StringTable.Get(4743) : (string)projectXml.Element(StringTable.Get(4726));
            // Tables must load before views and interfaces: loadInterfaces looks boxes up by GUID
            // in dbTables and dbViews, and loadTables can add box elements that loadInterfaces
            // then reads.
            loadTables(projectXml);
            loadViews(projectXml);
            loadQueries(projectXml);
            loadExtObjects(projectXml);
            loadPlugIns(projectXml);
            loadInterfaces(projectXml);
            loadGroups(projectXml);
            // Sets the shared current project directory that fileDirIO exposes.
            fileDirIO.currentProjectDir = this.projectDirectory;
            // Starts true, so only the check below can turn it false.
            correctVersion = true;
            TF versionCheck = new TF();
            versionCheck.OG = this.versionCheckKey;
            versionCheck.GG = PF.C;
            versionCheck.OC();
            if (versionCheck.QG() == false)
            {
                string versionInfo = versionCheck.RE;
                // When RE is null or empty, a string-table value is split instead.
                if (string.IsNullOrEmpty(versionInfo))
                {
                    versionInfo = StringTable.Get(4748);
                }

                // The text must have at least five '#'-separated fields with an integer in the
                // fifth. For example, "a#b#c#d#0" gives versionParts[4] = "0", and 0 < 1 sets
                // correctVersion false. Fewer fields throws an IndexOutOfRangeException, and a
                // non-numeric field throws a FormatException.
                string[] versionParts = versionInfo.Split(new char[] { '#' });
                string versionPart = versionParts[4];
                if (int.Parse(versionPart) < 1)
                {
                    correctVersion = false;
                }
            }

            // Returns true even when correctVersion is false; in that case the project is open but
            // save refuses to write.
            return true;
        }

        /// <summary>
        /// Rebuilds the whole file from memory. Load finds tables, views and queries with
        /// Descendants, so their container names here only need to hold those items, while the
        /// group and interface container names must match the ones loadGroups and loadInterfaces
        /// search for.
        /// </summary>
        private void saveProject()
        {
            if (correctVersion == false)
            {
                wpfMessageBox versionMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, this.versionErrorMessage);
                versionMessage.ShowDialog();
                return;
            }

            XElement projectElement = new XElement(StringTable.Get(4759));
            projectElement.Add(new XElement(StringTable.Get(596), this.Name));
            // The connection elements still belong to the loaded project XML, so LINQ to XML adds
            // copies of them rather than moving them.
            projectElement.Add(localConnectionXML);
            projectElement.Add(publishConnectionXML);
            projectElement.Add(new XElement(StringTable.Get(4623), projectDomain));
            projectElement.Add(new XElement(StringTable.Get(4650), defaultEmailFrom));
            projectElement.Add(new XElement(StringTable.Get(4669), defaultEmailTo));
            projectElement.Add(new XElement(StringTable.Get(4684), smtp));
            projectElement.Add(new XElement(StringTable.Get(4726), smtpPort));
            projectElement.Add(new XElement(StringTable.Get(3624), secureLevel));
            // Booleans are written as "true" or "false", which the explicit bool casts in
            // loadProject read back.
            projectElement.Add(new XElement(StringTable.Get(3760), jqueryPreviewRemote));
            projectElement.Add(new XElement(StringTable.Get(3799), jqueryPublishRemote));
            projectElement.Add(new XElement(StringTable.Get(3838), jqueryToolsPreviewRemote));
            projectElement.Add(new XElement(StringTable.Get(3887), jqueryToolsPublishRemote));
            projectElement.Add(new XElement("jqueryUIPreviewRemote", jqueryUIPreviewRemote));
            projectElement.Add(new XElement("jqueryUIPublishRemote", jqueryUIPublishRemote));
            projectElement.Add(new XElement(StringTable.Get(3727), useRelativeLinks));
            projectElement.Add(new XElement(StringTable.Get(3656), publishEXT));
            projectElement.Add(new XElement(StringTable.Get(3686), compressCSSonPublish));
            projectElement.Add(new XElement(StringTable.Get(3598), paypalEmail));
            // groups must be non-null here; a successful earlier load ensures that.
            XElement groupsElement = new XElement(StringTable.Get(2343));
            foreach (qsGroup group in this.groups)
            {
                groupsElement.Add(group.saveGroup());
            }

            projectElement.Add(groupsElement);
            XElement tablesElement = new XElement(StringTable.Get(2452));
            foreach (dbTable table in this.dbTables)
            {
                tablesElement.Add(table.saveTable());
            }

            projectElement.Add(tablesElement);
            XElement viewsElement = new XElement(StringTable.Get(4774));
            foreach (dbView view in this.dbViews)
            {
                viewsElement.Add(view.saveView());
            }

            projectElement.Add(viewsElement);
            XElement queriesElement = new XElement(StringTable.Get(4785));
            foreach (qsQuery query in this.dbQueries)
            {
                queriesElement.Add(query.serialize());
            }

            projectElement.Add(queriesElement);
            XElement interfacesElement = new XElement(StringTable.Get(2465));
            foreach (var box in this.boxes)
            {
                // Each box writes its own element, so any box dropped during loading is absent
                // from the saved file.
                interfacesElement.Add(box.genXML());
            }

            projectElement.Add(interfacesElement);
            // External objects go directly under the root, not inside a container.
            foreach (extObject extObj in this.extObjects)
            {
                projectElement.Add(extObj.saveExtObject());
            }

            // Writes the file into the project folder under fileName, replacing any existing file
            // with that name.
            string filePath = projectDirectory + StringTable.Get(3621) + this.fileName;
            projectElement.Save(filePath);
        }
    }
}
