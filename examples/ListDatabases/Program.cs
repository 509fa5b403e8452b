using System;
using DBClassLibrary;

// Opens the DB library's connection dialog on a MySQLdb. Once the connection is tested and stored (the ✓ button),
// lists the server's databases and the columns of the first table of the schema typed in the dialog.
// The server's port comes from MELDAZA_DB_PORT (default 3306), as in the tests.
static class Program
{
	[STAThread]
	static void Main()
	{
		MySQLdb mysql = new MySQLdb();
		mysql.port = Environment.GetEnvironmentVariable("MELDAZA_DB_PORT") ?? mysql.port;
		mysql.configureConnection();
		if (!mysql.haveConnection)
		{
			Console.WriteLine("No connection was stored.");
			return;
		}
		Console.WriteLine("Databases on " + mysql.server + ": " + string.Join(", ", mysql.dataBaseNamesList));
		if (!mysql.buildGenericDatabase(mysql.genericDb.Name))
		{
			Console.WriteLine("Schema " + mysql.genericDb.Name + " has no tables.");
			return;
		}
		dataBaseTable table = mysql.genericDb.dataBaseTables[0];
		Console.WriteLine("Columns of " + mysql.genericDb.Name + "." + table.Name + ":");
		foreach (dataBaseColumn column in table.dataBaseColumns)
		{
			Console.WriteLine("  " + column.Name + " " + column.dataType + (column.isKey ? " key" : "") + (column.isAutoIncrement ? " auto-increment" : "") + (column.AllowDBNull ? " null" : " not null"));
		}
	}
}
