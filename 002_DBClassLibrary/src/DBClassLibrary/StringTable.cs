using System.IO;
using System.Reflection;
using System.Text;

namespace DBClassLibrary
{
	internal class StringTable
	{
		internal static readonly byte[] data;

		static StringTable()
		{
			if (StringTable.data == null)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(executingAssembly.GetName().Name + executingAssembly.GetName().Name);
				StringTable.data = StringTableLoader.Load(manifestResourceStream);
			}
		}

		internal static string Get(int offset)
		{
			int num = 0;
			if ((StringTable.data[offset] & 128) == 0)
			{
				num = (int)StringTable.data[offset];
				offset++;
			}
			else if ((StringTable.data[offset] & 64) == 0)
			{
				num = ((int)StringTable.data[offset] & -129);
				num <<= 8;
				num |= (int)StringTable.data[offset + 1];
				offset += 2;
			}
			else
			{
				num = ((int)StringTable.data[offset] & -193);
				num <<= 24;
				num |= (int)StringTable.data[offset + 1] << 16;
				num |= (int)StringTable.data[offset + 2] << 8;
				num |= (int)StringTable.data[offset + 3];
				offset += 4;
			}
			if (num < 1)
			{
				return string.Empty;
			}
			string @string = Encoding.Unicode.GetString(StringTable.data, offset, num);
			return string.Intern(@string);
		}
	}
}
