/*
 * Loads a byte table once from an embedded resource whose name is the assembly name written twice,
 * and serves strings from it by offset. Each entry is a length prefix followed by that many bytes
 * of UTF-16 text.
 */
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
			int length = 0;
			// A clear top bit means a one-byte length, so 0x06 gives 6 bytes, or three characters.
			// Top bits 10 mean a two-byte length, so 0x81 0x02 gives 258. Top bits 11 mean a
			// four-byte length.
			if ((StringTable.data[offset] & 128) == 0)
			{
				length = StringTable.data[offset];
				offset++;
			}
			else if ((StringTable.data[offset] & 64) == 0)
			{
				length = StringTable.data[offset] & -129;
				length <<= 8;
				length |= StringTable.data[offset + 1];
				offset += 2;
			}
			else
			{
				length = StringTable.data[offset] & -193;
				length <<= 24;
				length |= StringTable.data[offset + 1] << 16;
				length |= StringTable.data[offset + 2] << 8;
				length |= StringTable.data[offset + 3];
				offset += 4;
			}
			if (length < 1)
			{
				return string.Empty;
			}
			// Interned, so repeated lookups share one string instance.
			return string.Intern(Encoding.Unicode.GetString(StringTable.data, offset, length));
		}
	}
}
