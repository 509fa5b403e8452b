using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using Xunit;

namespace DBClassLibrary.Tests
{
	// Runs against the MariaDB that .ci/run starts; the MELDAZA_DB_* variables point it elsewhere.
	public class MySQLdbTests
	{
		static string setting(string name, string fallback) => Environment.GetEnvironmentVariable("MELDAZA_DB_" + name) ?? fallback;

		static readonly string host = setting("HOST", "127.0.0.1"), port = setting("PORT", "33306"), user = setting("USER", "meldaza"), password = setting("PASSWORD", "meldaza"), db = setting("NAME", "meldatest");

		static MySQLdbTests()
		{
			using (MySqlConnection c = new MySqlConnection($"SERVER={host};PORT={port};UID={user};PASSWORD={password};DATABASE={db}"))
			{
				c.Open();
				new MySqlCommand("DROP VIEW IF EXISTS cheap; DROP TABLE IF EXISTS products; DROP DATABASE IF EXISTS meldatest_created; DROP DATABASE IF EXISTS meldatest_empty; CREATE DATABASE meldatest_empty;"
					+ "CREATE TABLE products (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(40) NOT NULL, price DECIMAL(10,2));"
					+ "INSERT INTO products (name, price) VALUES ('pen', 1.50), ('book', 12.00);"
					+ "CREATE VIEW cheap AS SELECT name AS title, price FROM products WHERE price < 5;", c).ExecuteNonQuery();
			}
		}

		// the connection XML of a project, as 001 hands it over
		static MySQLdb open(string pass = null) => (MySQLdb)dbTypes.getDBType(new XElement("localConnection", new XElement("Host", host), new XElement("Port", port),
			new XElement("Username", user), new XElement("Password", pass ?? password), new XElement("Database", db)));

		[Fact]
		public void ConnectsAndListsTheDatabases()
		{
			MySQLdb mysql = open();
			Assert.True(mysql.haveConnection);
			Assert.Contains(db, mysql.dataBaseNamesList);
			Assert.DoesNotContain("mysql", mysql.dataBaseNamesList);
			Assert.DoesNotContain("information_schema", mysql.dataBaseNamesList);
		}

		[Fact]
		public void ImportsTheTablesAndViewsWithTheirColumns()
		{
			MySQLdb mysql = open();
			Assert.True(mysql.buildGenericDatabase(db));
			Assert.Same(mysql.genericDb, Assert.Single(mysql.dataBaseList));
			dataBaseTable products = Assert.Single(mysql.genericDb.dataBaseTables, t => t.Name == "products");
			Assert.Equal(new[] { "id", "name", "price" }, products.dataBaseColumns.Select(c => c.Name));
			dataBaseColumn id = products.dataBaseColumns[0], name = products.dataBaseColumns[1], price = products.dataBaseColumns[2];
			Assert.Equal("System.Int32", id.dataType);
			Assert.True(id.isKey && id.isAutoIncrement && !id.AllowDBNull);
			Assert.Equal("System.String", name.dataType);
			Assert.True(!name.isKey && !name.isAutoIncrement && !name.AllowDBNull);
			Assert.Equal(40, name.Size);
			Assert.Equal("System.Decimal", price.dataType);
			Assert.Equal(2, price.numScale);
			Assert.True(price.AllowDBNull);
			dataBaseTable cheap = Assert.Single(mysql.genericDb.dataBaseViews);
			Assert.Equal("cheap", cheap.Name);
			Assert.Equal(new[] { "title", "price" }, cheap.dataBaseColumns.Select(c => c.Name));
			Assert.Equal(new[] { "System.String", "System.Decimal" }, cheap.dataBaseColumns.Select(c => c.dataType));
		}

		[Fact]
		public void RunsAQuery()
		{
			MySQLdb mysql = open();
			Assert.True(mysql.runQuery(db, "SELECT * FROM products"));
			Assert.Contains("FieldCount: 3", mysql.queryBackMsg);
			Assert.Contains("Query has returned records", mysql.queryBackMsg);
			// each run gives its connection back: more runs than the connection pool holds (100) all go through
			for (int i = 0; i < 120; i++)
			{
				Assert.True(mysql.runQuery(db, "SELECT * FROM products"), mysql.queryBackMsg);
			}
		}

		[Fact]
		public void QueriesToADataSet()
		{
			DataTable result = open().getDataSetFromQuery(db, "SELECT name, price FROM products ORDER BY id").Tables[0];
			Assert.Equal(new object[] { "pen", 1.50m, "book", 12.00m }, result.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
		}

		[Fact]
		public void CreatesADatabase()
		{
			Assert.True(open().createDatabase("meldatest_created"));
			Assert.Contains("meldatest_created", open().dataBaseNamesList);
		}

		[Fact]
		public void AWrongPasswordGivesNoConnection()
		{
			MySQLdb mysql = open("wrong");
			Assert.False(mysql.haveConnection);
			Assert.Empty(mysql.dataBaseNamesList);
			Assert.StartsWith("Server Connection could not be Established", mysql.queryBackMsg);
		}

		[Fact]
		public void AFailingQueryReportsTheError()
		{
			MySQLdb mysql = open();
			Assert.False(mysql.runQuery(db, "SELECT nothing FROM products"));
			Assert.Contains("Error has occurred", mysql.queryBackMsg);
			Assert.EndsWith("Query: SELECT nothing FROM products", mysql.queryBackMsg);
		}

		[Fact]
		public void CreatingAnExistingDatabaseFails()
		{
			MySQLdb mysql = open();
			Assert.False(mysql.createDatabase(db));
			Assert.Contains("database exists", mysql.queryBackMsg);
		}

		[Fact]
		public void ADatabaseWithoutTablesIsNotImported()
		{
			MySQLdb mysql = open();
			Assert.False(mysql.buildGenericDatabase("meldatest_empty"));
			Assert.Empty(mysql.dataBaseList);
		}
	}
}
