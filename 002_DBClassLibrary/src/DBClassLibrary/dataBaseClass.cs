using System.Collections.Generic;

namespace DBClassLibrary
{
	public class dataBaseClass
	{
		public string Name { get; set; }

		public List<dataBaseTable> dataBaseTables = new List<dataBaseTable>();

		public List<dataBaseTable> dataBaseViews = new List<dataBaseTable>();
	}
}
