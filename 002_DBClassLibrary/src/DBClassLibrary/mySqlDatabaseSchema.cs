/*
 * Holds a database name with separate lists of table and view schemas, which buildGenericDatabase
 * fills by table type.
 */
using System.Collections.Generic;

namespace DBClassLibrary
{
	public class mySqlDatabaseSchema
	{
		private string mName;

		public List<mySqlTableSchema> mySqlTableSchemaList = new List<mySqlTableSchema>();

		public List<mySqlTableSchema> mySqlViewSchemaList = new List<mySqlTableSchema>();

		public string Name
		{
			get
			{
				return this.mName;
			}
			set
			{
				this.mName = value;
			}
		}
	}
}
