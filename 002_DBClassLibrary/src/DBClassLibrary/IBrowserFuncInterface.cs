/*
 * Declares the database operations a backend must provide: connection setup, creating users and
 * databases, running queries, turning table schemas into generic or XML form, testing a connection
 * string and backing up a database.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

namespace DBClassLibrary
{
	internal interface IBrowserFuncInterface
	{
		void configureConnection();

		bool createDatabaseUser(string server, string user, string pass);

		bool createDatabase(string dbName);

		bool runQuery(string db, string Query);

		DataSet getDataSetFromQuery(string db, string query);

		bool buildGenericDatabase(string databaseIN);

		dataBaseTable buildGenericTableFromDB(string dataBaseIN, string tableIN);

		void buildTableNamesFromDB(string db, Dictionary<string, string> tableList);

		XElement TableSchemaToXML(string tableName, string db);

		bool testDBConnection(string connStr);

		void dataBaseBackup(string projectDir, string dbName);
	}
}
