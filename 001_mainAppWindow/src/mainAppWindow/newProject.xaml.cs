namespace mainAppWindow
{
    using A;
    using DBClassLibrary;
    using helpers_extensions;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml.Linq;

    /// <summary>
    /// The "New project" dialog: the project's name, its MySQL database (002's MySQLdb and MySQLConfigure) and the boxes
    /// to make for its tables and views. Gives theProject (name, connection, database) and projectXML, the project file
    /// the main window loads (qsProject.loadProject): the local and publish connections, the main page group, the tables with
    /// the boxes ticked for them (createProject.createTableBoxes, as qsProject.loadTables makes a new table), the views ticked
    /// with their data boxes.
    /// </summary>
    public partial class newProject : Window
    {
        private List<tableBoxes> tables = new List<tableBoxes>();
        private List<viewBoxes> views = new List<viewBoxes>();

        public newProject()
        {
            this.InitializeComponent();
            this.theProject = new qsProject();
        }

        public qsProject theProject { get; set; }

        public XElement projectXML { get; set; }

        private void _btnConnect_Click(object sender, RoutedEventArgs e)
        {
            MySQLdb database = new MySQLdb();
            database.configureConnection();
            if (!database.haveConnection)
            {
                return;
            }
            string dbName = database.genericDb.Name;
            if (!database.buildGenericDatabase(dbName))
            {
                wpfMessageBox databaseMessage = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, dbName + StringTable.Get(4238));
                databaseMessage.ShowDialog();
                return;
            }
            this.theProject.projectDb = database;
            this.theProject.dbName = dbName;
            this._txtDatabase.Text = dbName;
            this.tables = database.genericDb.dataBaseTables.Select(t => new tableBoxes(t.Name)).ToList();
            this.views = database.genericDb.dataBaseViews.Select(v => new viewBoxes(v.Name)).ToList();
            this._tablesGrid.ItemsSource = this.tables;
            this._viewsGrid.ItemsSource = this.views;
        }

        private void _btnCreate_Click(object sender, RoutedEventArgs e)
        {
            string name = this._txtProjectName.Text;
            XElement settings = logger.loadXML(fileDirIO.settingsDir + StringTable.Get(2846));
            string validFolderRegex = (string)settings.Element(StringTable.Get(2892));
            if (string.IsNullOrEmpty(name) || !name.compageRegex(validFolderRegex))
            {
                wpfMessageBox invalidName = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(61832) + validFolderRegex + StringTable.Get(288));
                invalidName.ShowDialog();
                return;
            }
            if (fileDirIO.checkDirExists(Path.Combine(fileDirIO.projectsDir, name)))
            {
                wpfMessageBox nameExists = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, StringTable.Get(61901) + name + StringTable.Get(61918));
                nameExists.ShowDialog();
                return;
            }
            if (this.theProject.projectDb == null)
            {
                wpfMessageBox noDatabase = new wpfMessageBox(StringTable.Get(218), wpfMessageBoxImage.Error, "Please choose the project's MySQL database.");
                noDatabase.ShowDialog();
                return;
            }
            this._tablesGrid.CommitEdit(DataGridEditingUnit.Row, true);
            this._viewsGrid.CommitEdit(DataGridEditingUnit.Row, true);
            this.theProject.Name = name;
            this.projectXML = this.buildProjectXML();
            this.DialogResult = true;
        }

        private XElement buildProjectXML()
        {
            MySQLdb database = (MySQLdb)this.theProject.projectDb;
            XElement localConnection = new XElement(StringTable.Get(4016),
                new XElement(StringTable.Get(26481), database.server),
                new XElement(StringTable.Get(26490), database.UID),
                new XElement(StringTable.Get(10047), database.password),
                new XElement(StringTable.Get(26507), database.port),
                new XElement(StringTable.Get(4047), this.theProject.dbName));
            XElement project = new XElement(StringTable.Get(4759),
                new XElement(StringTable.Get(596), this.theProject.Name),
                localConnection,
                new XElement(StringTable.Get(3936), localConnection.Elements()),
                new XElement(StringTable.Get(3624), mainProject.secureLevelsList[0]),
                new XElement(StringTable.Get(2343),
                    new XElement(StringTable.Get(2356),
                        new XElement(StringTable.Get(596), Constants.GROUP_WEBSITE),
                        new XElement(StringTable.Get(605), Guid.NewGuid().ToString()))),
                new XElement(StringTable.Get(2452)),
                new XElement(StringTable.Get(4774)),
                new XElement(StringTable.Get(4785)),
                new XElement(StringTable.Get(2465)));
            foreach (tableBoxes row in this.tables)
            {
                dataBaseTable table = database.genericDb.dataBaseTables.Find(t => t.Name == row.name);
                createProject.createTableBoxes(project, row.name, table, boxTypes(row));
            }
            foreach (viewBoxes row in this.views.Where(v => v.dataBox))
            {
                dataBaseTable viewTable = database.genericDb.dataBaseViews.Find(v => v.Name == row.name);
                dbView view = new dbView();
                view.Name = row.name;
                view.GUID = Guid.NewGuid().ToString();
                XElement viewBox = createProject.createBox(viewTable.dataBaseColumns.Select(c => c.Name).ToList(), StringTable.Get(2810), row.name, view.GUID);
                view.dbTableBoxGUIDs.Add((string)viewBox.Element(StringTable.Get(605)));
                project.Element(StringTable.Get(4774)).Add(view.saveView());
                project.Element(StringTable.Get(2465)).Add(viewBox);
            }
            return project;
        }

        // the boxes ticked in a table's row; none ticked gives the table the boxes every new table gets
        private static string[] boxTypes(tableBoxes row)
        {
            List<string> types = new List<string>();
            if (row.dataBox)
            {
                types.Add(Constants.BOX_TYPE_DATA);
            }
            if (row.addBox)
            {
                types.Add(Constants.BOX_TYPE_ADD);
            }
            if (row.editBox)
            {
                types.Add(Constants.BOX_TYPE_EDIT);
            }
            if (row.detailBox)
            {
                types.Add(Constants.BOX_TYPE_DETAIL);
            }
            if (row.deleteBox)
            {
                types.Add(Constants.BOX_TYPE_DELETE);
            }
            return types.ToArray();
        }
    }
}
