using System.Xml.Linq;

namespace DBClassLibrary
{
	public class dataBaseColumn
	{
		public string Name { get; set; }

		public string dataType { get; set; }

		public int Size { get; set; }

		public int numScale { get; set; }

		public bool isKey { get; set; }

		public bool isUnique { get; set; }

		public bool AllowDBNull { get; set; }

		public bool isAutoIncrement { get; set; }

		public XElement getColumnXML()
		{
			return new XElement("column", new XElement("Name", this.Name), new XElement("dataType", this.dataType), new XElement("Size", this.Size), new XElement("numScale", this.numScale), new XElement("isKey", this.isKey), new XElement("isUnique", this.isUnique), new XElement("AllowDBNull", this.AllowDBNull), new XElement("isAutoIncrement", this.isAutoIncrement));
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
