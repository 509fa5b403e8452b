using System.Xml.Linq;

namespace DBClassLibrary
{
	public static class dbTypes
	{
		// the connection XML of a project (host, port, user, password, database); MySQL is the one type there is
		public static DataBaseBase getDBType(XElement connection)
		{
			return new MySQLdb(connection);
		}
	}
}
