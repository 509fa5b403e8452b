using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DBClassLibrary
{
	// Lays out an assembly's string table, shipped as UTF-8 text, into the bytes StringTable.Get reads.
	// Input: one entry a line, the decimal offset, a TAB, the string with \t, \r, \n and \\ escaped.
	// Output: at each offset the length in bytes (1 byte below 128, 2 bytes 10xxxxxx, 4 bytes 11xxxxxx), then the UTF-16LE text.
	internal static class StringTableLoader
	{
		internal static byte[] Load(Stream stream)
		{
			SortedDictionary<int, byte[]> entries = new SortedDictionary<int, byte[]>();
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length == 0)
					{
						continue;
					}
					int tab = line.IndexOf('\t');
					int offset = int.Parse(tab < 0 ? line : line.Substring(0, tab), CultureInfo.InvariantCulture);
					if (entries.ContainsKey(offset))
					{
						throw new InvalidDataException("string table: offset " + offset + " given twice");
					}
					entries.Add(offset, StringTableLoader.entry(tab < 0 ? "" : StringTableLoader.unescape(line.Substring(tab + 1))));
				}
			}
			int end = 1;
			foreach (KeyValuePair<int, byte[]> current in entries)
			{
				if (current.Key < end)
				{
					throw new InvalidDataException("string table: the entry at " + current.Key + " overlaps the one before it");
				}
				end = current.Key + current.Value.Length;
			}
			byte[] data = new byte[end];
			foreach (KeyValuePair<int, byte[]> current in entries)
			{
				current.Value.CopyTo(data, current.Key);
			}
			return data;
		}

		private static byte[] entry(string value)
		{
			byte[] text = Encoding.Unicode.GetBytes(value);
			int n = text.Length;
			byte[] length = n < 0x80 ? new byte[] { (byte)n } : n < 0x4000 ? new byte[] { (byte)(0x80 | n >> 8), (byte)n } : new byte[] { (byte)(0xC0 | n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
			byte[] result = new byte[length.Length + n];
			length.CopyTo(result, 0);
			text.CopyTo(result, length.Length);
			return result;
		}

		private static string unescape(string value)
		{
			StringBuilder result = new StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				if (c == '\\' && i + 1 < value.Length && "trn\\".IndexOf(value[i + 1]) >= 0)
				{
					i++;
					c = value[i] == 't' ? '\t' : value[i] == 'r' ? '\r' : value[i] == 'n' ? '\n' : '\\';
				}
				result.Append(c);
			}
			return result.ToString();
		}
	}
}
