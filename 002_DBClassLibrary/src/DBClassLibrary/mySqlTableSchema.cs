/*
 * Holds one table's name, its column schemas and the XML they were built from.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace DBClassLibrary
{
	public class mySqlTableSchema
	{
		private string mName;

		public List<mySqlColumnSchema> mySqlColumnsSchemaList = new List<mySqlColumnSchema>();

		private XElement itsSchema;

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

		public XElement tableSchema
		{
			get
			{
				return this.itsSchema;
			}
			set
			{
				this.itsSchema = value;
			}
		}

		public mySqlTableSchema()
		{
		}

		/// <summary>
		/// Reads the Name child and builds a column schema from every mySqlColumnSchema descendant,
		/// so an element without a Name child leaves Name null.
		/// </summary>
		public mySqlTableSchema(XElement XMLTable)
		{
			this.tableSchema = XMLTable;
			this.Name = (string)XMLTable.Element("Name");
			foreach (XElement current in XMLTable.Descendants("mySqlColumnSchema"))
			{
				this.mySqlColumnsSchemaList.Add(new mySqlColumnSchema(current));
			}
		}
	}
}
