using System.Xml.Linq;

namespace DBClassLibrary
{
	// one column as TableSchemaToXML writes it: a child per GetSchemaTable() column, values as text ("True", "" for DBNull)
	public class mySqlColumnSchema
	{
		public string BaseColumnName { get; }

		public string DataType { get; }

		public int ColumnSize { get; }

		public int NumericScale { get; }

		public bool IsKey { get; }

		public bool IsUnique { get; }

		public bool AllowDBNull { get; }

		public bool IsAutoIncrement { get; }

		public mySqlColumnSchema(XElement XMLColumn)
		{
			int number(string name) { int.TryParse((string)XMLColumn.Element(name), out int value); return value; }
			bool flag(string name) { bool.TryParse((string)XMLColumn.Element(name), out bool value); return value; }
			this.BaseColumnName = (string)XMLColumn.Element("BaseColumnName");
			this.DataType = (string)XMLColumn.Element("DataType");
			this.ColumnSize = number("ColumnSize");
			this.NumericScale = number("NumericScale");
			this.IsKey = flag("IsKey");
			this.IsUnique = flag("IsUnique");
			this.AllowDBNull = flag("AllowDBNull");
			this.IsAutoIncrement = flag("IsAutoIncrement");
		}
	}
}
