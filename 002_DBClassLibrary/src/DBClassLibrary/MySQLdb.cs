/*
 * Wraps a MySQL server behind the DataBaseBase contract: each operation opens a new connection,
 * runs SQL or schema queries, and turns the results into status text, DataSets, XML schemas or
 * generic table models. runConnectionTest stores the open connection in the shared connection
 * field. queryDB then leaves its reader in the shared dataReader field for the caller to read and
 * close, and closeConnection ends the step, so these calls must come in that order. Most failures
 * are not thrown: they are reported in queryBackMsg or a message box, and the methods return
 * false, empty or partial results instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DBClassLibrary
{
	public class MySQLdb : DataBaseBase, IBrowserFuncInterface
	{
		/// <summary>
		/// Shared by every operation: runConnectionTest and dbTestCanOpen replace it with a new
		/// connection, and the command and reader code use whatever it currently holds.
		/// </summary>
		private MySql.Data.MySqlClient.MySqlConnection connection;

		private MySql.Data.MySqlClient.MySqlCommand command;

		/// <summary>
		/// Left open by queryDB for the caller to iterate; callers close it before closing the
		/// connection.
		/// </summary>
		private MySql.Data.MySqlClient.MySqlDataReader dataReader;

		private string mServer;

		private string mUID;

		private string mPassword;

		/// <summary>
		/// Filled by getDataBaseList with one entry per database, each holding only the name.
		/// </summary>
		public List<mySqlDatabaseSchema> MySqlDataBaseList = new List<mySqlDatabaseSchema>();

		private Dictionary<string, string> tableList = new Dictionary<string, string>();

		private Dictionary<string, string> viewList = new Dictionary<string, string>();

		public Dictionary<string, bool> activeTabs = new Dictionary<string, bool>()
		{
			{
				"html",
				true
			},
			{
				"code",
				true
			},
			{
				"css",
				true
			},
			{
				"js",
				true
			},
			{
				"component",
				true
			}
		};

		/// <summary>
		/// MySQL date specifier pattern: %m and %d are the two-digit month and day, and %Y is the
		/// four-digit year.
		/// </summary>
		public string dbDateFormat = "%m/%d/%Y";

		public string server
		{
			get
			{
				return this.mServer;
			}
			set
			{
				this.mServer = value;
			}
		}

		public string UID
		{
			get
			{
				return this.mUID;
			}
			set
			{
				this.mUID = value;
			}
		}

		public string password
		{
			get
			{
				return this.mPassword;
			}
			set
			{
				this.mPassword = value;
			}
		}

		/// <summary>
		/// 3306 is the MySQL default port; runConnectionTest and dbTestCanOpen append this value to
		/// every connection string they open.
		/// </summary>
		public string port { get; set; } = "3306";

		/// <summary>
		/// Nothing is loaded here, so haveConnection keeps its default false until
		/// configureConnection succeeds.
		/// </summary>
		public MySQLdb()
		{
		}

		/// <summary>
		/// Reads Host, Username and Password, which must exist because .Value is read directly,
		/// plus an optional Port. It then tests the credentials without selecting a database, and
		/// only if that connection opens does it load the database list and set haveConnection.
		/// </summary>
		public MySQLdb(XElement theConnection)
		{
			base.haveConnection = false;
			this.server = theConnection.Element("Host").Value;
			this.UID = theConnection.Element("Username").Value;
			this.password = theConnection.Element("Password").Value;
			// The explicit string cast yields null for a missing Port element, so an absent or
			// empty Port keeps the default 3306.
			if (!string.IsNullOrEmpty((string)theConnection.Element("Port")))
			{
				this.port = (string)theConnection.Element("Port");
			}
			if (this.runConnectionTest("SERVER=" + this.server + ";UID=" + this.UID + ";PASSWORD=" + this.password))
			{
				// runConnectionTest leaves the connection open, so it is closed here before
				// getDataBaseList opens its own.
				this.closeConnection();
				this.getDataBaseList();
				// This is set even if getDataBaseList then fails, because that method only shows a
				// message box.
				base.haveConnection = true;
			}
		}

		public override void configureConnection()
		{
			// The dialog receives this instance; on OK, the database list is reloaded using
			// whatever server, UID and password this instance now holds.
			MySQLConfigure mySQLConfigure = new MySQLConfigure(this);
			DialogResult dialogResult = mySQLConfigure.ShowDialog();
			mySQLConfigure.Dispose();
			if (dialogResult == DialogResult.OK)
			{
				this.getDataBaseList();
				base.haveConnection = true;
			}
		}

		public override bool createDatabaseUser(string server, string user, string pass)
		{
			bool result = false;
			this.queryBackMsg = "";
			// Each value is escaped for a single-quoted SQL literal, and null is treated as empty;
			// with user bob, server localhost and password p, this gives CREATE USER
			// 'bob'@'localhost' IDENTIFIED BY 'p';.
			string cmdText = "CREATE USER '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(user ?? "") + "'@'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(server ?? "") + "' IDENTIFIED BY '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(pass ?? "") + "';";
			// A null or empty password drops the IDENTIFIED BY clause.
			if (string.IsNullOrEmpty(pass))
			{
				cmdText = "CREATE USER '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(user ?? "") + "'@'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(server ?? "") + "';";
			}
			try
			{
				// The server argument is both the host to connect to and the host part of the new
				// account. If the first connection string does not open, a second one is tried; if
				// neither opens, the result stays false and queryBackMsg holds the last connection
				// error.
				if (this.runConnectionTest("SERVER=" + server + StringTable.Get(115)))
				{
					this.command = new MySql.Data.MySqlClient.MySqlCommand(cmdText, this.connection);
					this.command.ExecuteNonQuery();
					result = true;
				}
				else if (this.runConnectionTest("SERVER=" + server + StringTable.Get(168)))
				{
					this.command = new MySql.Data.MySqlClient.MySqlCommand(cmdText, this.connection);
					this.command.ExecuteNonQuery();
					result = true;
				}
			}
			catch (Exception ex)
			{
				// Only statement failures land here, because runConnectionTest catches its own
				// errors.
				this.queryBackMsg = "An error occurred creating new user.\nError: " + ex.Message + "\nSource: " + ex.Source;
			}
			finally
			{
				this.closeConnection();
			}
			return result;
		}

		public override bool runQuery(string db, string Query)
		{
			bool result = false;
			this.queryBackMsg = "";
			try
			{
				// The connection selects db, so unqualified table names in Query resolve against
				// it.
				if (this.runConnectionTest("SERVER=" + this.server + ";Database=" + db + ";UID=" + this.UID + ";PASSWORD=" + this.password))
				{
					this.command = new MySql.Data.MySqlClient.MySqlCommand(Query, this.connection);
					// The reader is used only for its counts and HasRows; no rows are read or
					// returned, so callers who need data use getDataSetFromQuery.
					this.dataReader = this.command.ExecuteReader();
					this.queryBackMsg = "RecordsAffected: " + this.dataReader.RecordsAffected.ToString() + "\nFieldCount: " + this.dataReader.FieldCount.ToString() + "\n VisibleFieldCount: " + this.dataReader.VisibleFieldCount.ToString();
					if (this.dataReader.HasRows)
					{
						this.queryBackMsg += "\nQuery has returned records.  See dataset for outputs.";
					}
					else
					{
						this.queryBackMsg += "\nNo records outputted from this query.";
					}
					this.dataReader.Close();
					result = true;
				}
			}
			catch (Exception ex)
			{
				this.queryBackMsg = "\nError has occurred.\nException: " + ex.Message + "\nSource: " + ex.Source + "\nQuery: " + Query;
			}
			finally
			{
				this.closeConnection();
			}
			return result;
		}

		public override bool createDatabase(string dbName)
		{
			bool result = false;
			this.queryBackMsg = "";
			try
			{
				if (this.runConnectionTest("SERVER=" + this.server + ";UID=" + this.UID + ";PASSWORD=" + this.password))
				{
					// The name is wrapped in backticks with each inner backtick doubled, so my`db
					// becomes `my``db`; null becomes an empty name.
					this.command = new MySql.Data.MySqlClient.MySqlCommand("CREATE DATABASE " + "`" + (dbName ?? "").Replace("`", "``") + "`", this.connection);
					this.command.ExecuteNonQuery();
					result = true;
				}
			}
			catch (Exception ex)
			{
				this.queryBackMsg = "\nError has occurred.\nException: " + ex.Message + "\nSource: " + ex.Source;
			}
			finally
			{
				this.closeConnection();
			}
			return result;
		}

		public override DataSet getDataSetFromQuery(string db, string query)
		{
			DataSet dataSet = new DataSet();
			MySql.Data.MySqlClient.MySqlDataAdapter mySqlDataAdapter = new MySql.Data.MySqlClient.MySqlDataAdapter();
			try
			{
				// Allow Zero Datetime lets zero date values load instead of failing the Fill.
				if (this.runConnectionTest("SERVER=" + this.server + ";Database=" + db + ";UID=" + this.UID + ";PASSWORD=" + this.password + ";Allow Zero Datetime=True;"))
				{
					mySqlDataAdapter.SelectCommand = new MySql.Data.MySqlClient.MySqlCommand(query, this.connection);
					// The adapter uses the already open connection and adds one DataTable per
					// result set.
					mySqlDataAdapter.Fill(dataSet);
					this.closeConnection();
				}
			}
			catch (Exception ex)
			{
				// Errors go to a message box, not queryBackMsg, and the returned DataSet is empty
				// or partly filled; a failed connection returns an empty DataSet with no message
				// at all.
				MessageBox.Show("DB returned error on Query: " + ex.Message + "\r\n Source: " + ex.Source);
			}
			finally
			{
				this.closeConnection();
			}
			return dataSet;
		}

		public override bool buildGenericDatabase(string databaseIN)
		{
			// genericDb is one shared instance, so repeated calls rename it and append to its
			// existing table and view lists.
			this.genericDb.Name = databaseIN;
			mySqlDatabaseSchema mySqlDatabaseSchema = new mySqlDatabaseSchema
			{
				Name = databaseIN
			};
			Dictionary<string, string> tableNames = new Dictionary<string, string>();
			// Keys are names and values are the Table_type column of SHOW FULL TABLES; a
			// connection failure leaves the dictionary empty.
			this.buildTableNamesFromDB(databaseIN, tableNames);
            foreach (KeyValuePair<string, string> table in tableNames)
            {
                // Each call opens and closes its own connection, so a database with N entries
                // costs N more connections.
                XElement tableSchema = this.TableSchemaToXML(table.Key, databaseIN);
                // Any type other than these two is fetched but then dropped.
                if (table.Value == "BASE TABLE")
                {
                    mySqlDatabaseSchema.mySqlTableSchemaList.Add(new mySqlTableSchema(tableSchema));
                }
                else if (table.Value == "VIEW")
                {
                    mySqlDatabaseSchema.mySqlViewSchemaList.Add(new mySqlTableSchema(tableSchema));
                }
            }
            // A database holding only views counts as failure; genericDb has already been renamed
            // at this point, but its lists are untouched.
            if (mySqlDatabaseSchema.mySqlTableSchemaList.Count == 0)
            {
                return false;
            }
            foreach (mySqlTableSchema mySqlTable in mySqlDatabaseSchema.mySqlTableSchemaList)
            {
                dataBaseTable dataBaseTable = new dataBaseTable();
                dataBaseTable.Name = mySqlTable.Name;
                // Columns are copied one-to-one from the schema XML into the generic column model;
                // the view loop below does the same.
                foreach (mySqlColumnSchema column in mySqlTable.mySqlColumnsSchemaList)
                {
                    dataBaseTable.dataBaseColumns.Add(new dataBaseColumn
                    {
                        Name = column.BaseColumnName,
                        dataType = column.DataType,
                        Size = column.ColumnSize,
                        numScale = column.NumericScale,
                        isKey = column.IsKey,
                        isUnique = column.IsUnique,
                        AllowDBNull = column.AllowDBNull,
                        isAutoIncrement = column.IsAutoIncrement
                    });
                }
                this.genericDb.dataBaseTables.Add(dataBaseTable);
            }
            foreach (mySqlTableSchema mySqlView in mySqlDatabaseSchema.mySqlViewSchemaList)
            {
                dataBaseTable dataBaseView = new dataBaseTable();
                dataBaseView.Name = mySqlView.Name;
                foreach (mySqlColumnSchema column in mySqlView.mySqlColumnsSchemaList)
                {
                    dataBaseView.dataBaseColumns.Add(new dataBaseColumn
                    {
                        Name = column.BaseColumnName,
                        dataType = column.DataType,
                        Size = column.ColumnSize,
                        numScale = column.NumericScale,
                        isKey = column.IsKey,
                        isUnique = column.IsUnique,
                        AllowDBNull = column.AllowDBNull,
                        isAutoIncrement = column.IsAutoIncrement
                    });
                }
                this.genericDb.dataBaseViews.Add(dataBaseView);
            }
            // The same genericDb reference is added again on every successful call.
            this.dataBaseList.Add(this.genericDb);
            return true;
        }

        public override void buildTableNamesFromDB(string db, Dictionary<string, string> tableNames)
        {
            try
            {
                if (this.runConnectionTest("SERVER=" + this.server + ";Database=" + db + ";UID=" + this.UID + ";PASSWORD=" + this.password))
                {
                    // queryDB leaves the reader open; each row gives the name in column 0 and the
                    // type in column 1.
                    this.queryDB("SHOW FULL TABLES");
                    while (this.dataReader.Read())
                    {
                        // Dictionary.Add throws on a duplicate name, which ends in the catch, and
                        // the entries read so far are kept.
                        tableNames.Add((string)this.dataReader.GetValue(0), (string)this.dataReader.GetValue(1));
                    }
                    this.dataReader.Close();
                    this.closeConnection();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so callers see only a short or empty
                // dictionary.
                MessageBox.Show("DB returned error on TablesNamesQuery: " + ex);
            }
        }

        /// <summary>
        /// Unlike buildGenericDatabase, this neither checks for a view nor touches genericDb. If
        /// the schema query cannot connect, the result has this name but no columns.
        /// </summary>
        public override dataBaseTable buildGenericTableFromDB(string dataBaseIN, string tableIN)
        {
            dataBaseTable dataBaseTable = new dataBaseTable
            {
                Name = tableIN
            };
            XElement tableSchema = this.TableSchemaToXML(tableIN, dataBaseIN);
            mySqlTableSchema mySqlTableSchema = new mySqlTableSchema(tableSchema);
            foreach (mySqlColumnSchema column in mySqlTableSchema.mySqlColumnsSchemaList)
            {
                dataBaseTable.dataBaseColumns.Add(new dataBaseColumn
                {
                    Name = column.BaseColumnName,
                    dataType = column.DataType,
                    Size = column.ColumnSize,
                    numScale = column.NumericScale,
                    isKey = column.IsKey,
                    isUnique = column.IsUnique,
                    AllowDBNull = column.AllowDBNull,
                    isAutoIncrement = column.IsAutoIncrement
                });
            }
            return dataBaseTable;
        }

        public override XElement TableSchemaToXML(string tableName, string db)
        {
            // The root element for the table; if the connection fails, it is returned with no
            // children.
            XElement tableSchema = new XElement("mySqlTableSchema");
            if (this.runConnectionTest("SERVER=" + this.server + ";Database=" + db + ";UID=" + this.UID + ";PASSWORD=" + this.password))
            {
                tableSchema.Add(new XElement("Name", tableName));
                try
                {
                    // LIMIT 0 returns no rows but still yields a result whose schema describes
                    // every column; queryDB asks for key information, so the key and unique flags
                    // are filled.
                    this.queryDB("SELECT * FROM " + "`" + (tableName ?? "").Replace("`", "``") + "`" + " LIMIT 0;");
                    // Each schema-table row describes one column of the queried table, and each
                    // schema-table column becomes a child element named after it, such as
                    // ColumnName or IsKey.
                    foreach (DataRow dataRow in this.dataReader.GetSchemaTable().Rows)
                    {
                        int columnIndex = 0;
                        XElement columnSchema = new XElement("mySqlColumnSchema");
                        foreach (DataColumn dataColumn in this.dataReader.GetSchemaTable().Columns)
                        {
                            // string.Format turns DBNull into an empty string, so missing schema
                            // values appear as empty elements.
                            columnSchema.Add( new XElement(dataColumn.ColumnName, string.Format("{0}", dataRow[columnIndex])));
                            columnIndex++;
                        }
                        tableSchema.Add(columnSchema);
                    }
                    this.dataReader.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("DB returned error on TableSchemaQuery: " + ex.Message);
                }
                finally
                {
                    this.closeConnection();
                }
            }
            return tableSchema;
        }

        public override bool testDBConnection(string conStr)
        {
            // Opens with the given string plus the current port and closes at once; on failure,
            // queryBackMsg holds the error.
            bool result = this.runConnectionTest(conStr);
            this.closeConnection();
            return result;
        }

        public override void dataBaseBackup(string projectDir, string dbName)
        {
            StreamWriter streamWriter = null;
            Process process = null;
            try
            {
                // The file name ends in the local year, month, day, hour, minute and second
                // without zero padding, so nine minutes gives _9_ rather than _09_.
                DateTime now = DateTime.Now;
                int year = now.Year;
                int month = now.Month;
                int day = now.Day;
                int hour = now.Hour;
                int minute = now.Minute;
                int second = now.Second;
                string path = projectDir + "\\" + dbName + "_" + year + "_" + month + "_" + day + "_" + hour + "_" + minute + "_" + second + ".cdbb";
                streamWriter = new StreamWriter(path);
                ProcessStartInfo startInfo = new ProcessStartInfo();
                // The arguments and the program name come from the string table, and dbName is
                // format argument {2}.
                string arguments = string.Format(StringTable.Get(1166), StringTable.Get(1201), StringTable.Get(1210), dbName);
                startInfo.FileName = this.mysqldumpPath + StringTable.Get(1229);
                startInfo.RedirectStandardInput = false;
                // Only standard output is redirected; it carries the dump that is written to the
                // file.
                startInfo.RedirectStandardOutput = true;
                startInfo.Arguments = arguments;
                startInfo.UseShellExecute = false;
                process = Process.Start(startInfo);
                // All output is read before WaitForExit, so the child cannot block on a full
                // output pipe while this process waits for it to exit.
                string value = process.StandardOutput.ReadToEnd();
                streamWriter.WriteLine(value);
                process.WaitForExit();
                process.Close();
                streamWriter.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Error , unable to backup!");
            }
            finally
            {
                // These closes also cover the exception path, where the earlier closes were
                // skipped.
                process?.Close();
                streamWriter?.Close();
            }
        }

        /// <summary>
        /// Replaces the shared connection with one built from the string plus ;PORT= and the
        /// current port, and leaves it open on success, so the caller must call closeConnection.
        /// Failures are not thrown: the result is false and queryBackMsg holds the connection
        /// string and the exception text.
        /// </summary>
        private bool runConnectionTest(string stringConnection)
		{
			bool result;
			try
			{
				this.connection = new MySql.Data.MySqlClient.MySqlConnection(stringConnection + ";PORT=" + this.port);
				this.connection.Open();
				result = true;
			}
			catch (Exception ex)
			{
				this.queryBackMsg = "Server Connection could not be Established.\nServer Connection String: " + stringConnection + "\nSource: " + ex;
				result = false;
			}
			return result;
		}

		private void closeConnection()
		{
			// The null check covers calls made before any connection was created.
			this.connection?.Close();
		}

		/// <summary>
		/// Needs the connection already opened by runConnectionTest, and leaves dataReader open for
		/// the caller to read and close. KeyInfo makes the reader's schema include key columns.
		/// Errors are recorded in queryBackMsg and rethrown, so the caller's catch runs.
		/// </summary>
		private void queryDB(string queryString)
		{
			try
			{
				this.command = new MySql.Data.MySqlClient.MySqlCommand(queryString, this.connection);
				this.dataReader = this.command.ExecuteReader(CommandBehavior.KeyInfo);
				this.queryBackMsg = "RecordsAffected: " + this.dataReader.RecordsAffected.ToString() + "\nFieldCount: " + this.dataReader.FieldCount.ToString() + "\n VisibleFieldCount: " + this.dataReader.VisibleFieldCount.ToString();
				if (this.dataReader.HasRows)
				{
					this.queryBackMsg += "\nQuery has returned records.  See dataset for outputs.";
				}
				else
				{
					this.queryBackMsg += "\nNo records outputted from this query.";
				}
			}
			catch (Exception ex)
			{
				this.queryBackMsg = "querydb error: " + ex.Message + "\r\n Source: " + ex.Source;
				throw;
			}
		}

		/// <summary>
		/// Like testDBConnection, except that the connection is closed only when Open succeeds; it
		/// also replaces the shared connection field.
		/// </summary>
		public bool dbTestCanOpen(string conStr)
		{
			bool result;
			try
			{
				this.connection = new MySql.Data.MySqlClient.MySqlConnection(conStr + ";PORT=" + this.port);
				this.connection.Open();
				this.connection.Close();
				result = true;
			}
			catch (Exception ex)
			{
				this.queryBackMsg = "Server Connection could not be Established.\nServer Connection String: " + conStr + "\nSource: " + ex;
				result = false;
			}
			return result;
		}

		private void getDataBaseList()
		{
			try
			{
				// Connects without a database; the lists are cleared only after connecting, so a
				// failed connection keeps the previous names.
				if (this.runConnectionTest("SERVER=" + this.server + ";UID=" + this.UID + ";PASSWORD=" + this.password))
				{
					this.MySqlDataBaseList.Clear();
					this.dataBaseNamesList.Clear();
					this.queryDB("show databases");
					while (this.dataReader.Read())
					{
                        // Only information_schema and mysql are skipped; every other name goes
                        // into both lists.
                        if ((string)this.dataReader.GetValue(0) != "information_schema")
                        {
                            if ((string)this.dataReader.GetValue(0) != "mysql")
                            {
                                this.dataBaseNamesList.Add((string)this.dataReader.GetValue(0));
                                this.MySqlDataBaseList.Add(new mySqlDatabaseSchema
                                {
                                    Name = (string)this.dataReader.GetValue(0)
                                });
                            }
                        }
                    }
					this.dataReader.Close();
					this.closeConnection();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("DB returned error on database test: " + ex);
			}
		}
    }
}
