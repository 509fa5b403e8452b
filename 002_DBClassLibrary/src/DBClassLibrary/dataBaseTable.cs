using System.Collections.Generic;

namespace DBClassLibrary
{
	public class dataBaseTable
	{
		public string Name { get; set; }

		public List<dataBaseColumn> dataBaseColumns = new List<dataBaseColumn>();

		public override string ToString()
		{
			return this.Name;
		}
	}
}
