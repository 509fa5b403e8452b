/*
 * Declares the operations a database backend must supply: connecting, creating users and
 * databases, running queries, reading schemas and backing up. It also holds state those operations
 * share: database names for display, generic database models, the last status or error text and
 * the path prefix for the dump program.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DBClassLibrary
{
	public abstract class DataBaseBase
	{
		/// <summary>
		/// ObservableCollection raises change events, so lists bound to it refresh when names are
		/// cleared or added.
		/// </summary>
		public ObservableCollection<string> dataBaseNamesList = new ObservableCollection<string>();

		public List<dataBaseClass> dataBaseList = new List<dataBaseClass>();

		public List<dataBaseFunction> dataBaseFunctions = new List<dataBaseFunction>();

		public dataBaseClass genericDb = new dataBaseClass();

		public bool haveConnection { get; set; }

		public string queryBackMsg { get; set; }

		public string mysqldumpPath { get; set; }

		public abstract void configureConnection();

		public abstract bool createDatabaseUser(string server, string user, string pass);

		public abstract bool createDatabase(string dbName);

		public abstract bool runQuery(string db, string Query);

		public abstract DataSet getDataSetFromQuery(string db, string query);

		public abstract bool buildGenericDatabase(string databaseIN);

		public abstract dataBaseTable buildGenericTableFromDB(string dataBaseIN, string tableIN);

		public abstract void buildTableNamesFromDB(string db, Dictionary<string, string> tableList);

		public abstract XElement TableSchemaToXML(string tableName, string db);

		public abstract bool testDBConnection(string connStr);

		public abstract void dataBaseBackup(string projectDir, string dbName);
	}
}
