using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;
using System.Linq;

namespace A
{
	internal class ListMenuField : ItemField, IItemField
	{
		public ListMenuField()
		{
		}

		public override string Display(int index)
		{
			return StringTable.Get(72013);
		}

		public override string getAdditionalItem()
		{
			return StringTable.Get(6073);
		}

		public override string addInputCell(bool forEdit)
		{
			if (theItem.required && forEdit)
			{
				string str = StringTable.Get(34443) + theItem.Parent.tableWrapperDivID.Replace(StringTable.Get(13646), StringTable.Get(13661)) + StringTable.Get(34446) + theItem.Name + StringTable.Get(1171);
				string str1 = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + StringTable.Get(72090));
				str1 = str1.Replace(StringTable.Get(72113), str);
				str1 = str1.Replace(StringTable.Get(34461), theItem.validationErrorMsg);
				sitePage.functionsJS = string.Concat(sitePage.functionsJS, str1);
			}
			string str2 = StringTable.Get(72146);
			if (!theItem.listListType)
			{
				if (theItem.listSelectedTable == StringTable.Get(9807) || string.IsNullOrEmpty(theItem.listSelectedColumn))
				{
					dbTable dbTable = theItem.Parent.theProject.dbTables.Find((dbTable table) => table.GUID == theItem.Parent.sourceGUID);
					str2 = string.Concat(str2, StringTable.Get(73485), dbTable.Name, StringTable.Get(72632), theItem.Name, StringTable.Get(72671));
				}
				else
				{
					if (theItem.listDisplayColumn == StringTable.Get(9836))
					{
						theItem.listDisplayColumn = theItem.listSelectedColumn;
					}
					str2 = string.Concat(str2, StringTable.Get(40598), theItem.Name, StringTable.Get(34176), theItem.Name, StringTable.Get(52764));
					str2 = string.Concat(str2, StringTable.Get(29872));
					str2 = string.Concat(str2, StringTable.Get(72682), theItem.listSelectedColumn);
					if (theItem.listSelectedColumn != theItem.listDisplayColumn)
					{
						str2 = string.Concat(str2, StringTable.Get(5791), theItem.listDisplayColumn);
					}
					str2 = string.Concat(str2, StringTable.Get(54042), theItem.listSelectedTable);
					if (!string.IsNullOrEmpty(theItem.listWhereClause))
					{
						str2 = string.Concat(str2, StringTable.Get(41876), theItem.listWhereClause);
					}
					if (theItem.listIsUnique)
					{
						str2 = string.Concat(str2, StringTable.Get(72717), theItem.listSelectedColumn);
					}
					if (theItem.listOrderbyColumn != StringTable.Get(9836))
					{
						str2 = string.Concat(str2, StringTable.Get(72738), theItem.listOrderbyColumn);
						string str3 = StringTable.Get(41175);
						if (theItem.listDescending)
						{
							str3 = StringTable.Get(41186);
						}
						str2 = string.Concat(str2, str3);
					}
					str2 = string.Concat(str2, StringTable.Get(72759));
					if (!forEdit)
					{
						if (theItem.required)
						{
							str2 = string.Concat(str2, StringTable.Get(73339));
						}
						string[] strArrays = new string[] { str2, StringTable.Get(72949), theItem.listSelectedColumn, StringTable.Get(73454), theItem.listDisplayColumn, StringTable.Get(41726) };
						str2 = string.Concat(strArrays);
						str2 = str2 + StringTable.Get(73278);
					}
					else
					{
						string[] listSelectedColumn = new string[] { str2, StringTable.Get(72949), theItem.listSelectedColumn, StringTable.Get(73087), StringTable.Get(73098), theItem.listSelectedColumn, StringTable.Get(73119), theItem.VarName, StringTable.Get(73144) };
						str2 = string.Concat(listSelectedColumn);
						str2 = string.Concat(str2, StringTable.Get(73223), theItem.listDisplayColumn, StringTable.Get(41726));
						str2 = str2 + StringTable.Get(73278);
					}
				}
			}
			else if (!string.IsNullOrEmpty(theItem.listList))
			{
				string[] strArrays1 = theItem.listList.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (!forEdit)
				{
					str2 = string.Concat(str2, StringTable.Get(40598), theItem.Name, StringTable.Get(34176), theItem.Name, StringTable.Get(52764));
					if (theItem.required && !theItem.listList.Contains(StringTable.Get(72187)))
					{
						str2 = str2 + StringTable.Get(72510);
					}
					foreach (string line in strArrays1)
					{
						string str4 = "";
						string str5 = line;
						if (str5.Contains(StringTable.Get(72187)))
						{
							str4 = StringTable.Get(52664);
							str5 = str5.Replace(StringTable.Get(72187), "");
						}
						string str6 = str5;
						if (str5.Contains(StringTable.Get(42432)))
						{
							str6 = str5.getStrBetweenTags(StringTable.Get(42432), StringTable.Get(1963), false);
							str5 = str5.Replace(StringTable.Get(42432) + str6 + StringTable.Get(1963), "");
						}
						str2 = string.Concat(new string[] { str2, StringTable.Get(71148), str6.Trim(), StringTable.Get(14484), str4, StringTable.Get(72627), str5, StringTable.Get(42683) });
					}
					str2 = str2 + StringTable.Get(52791);
				}
				else
				{
					str2 = string.Concat(str2, StringTable.Get(40598), theItem.Name, StringTable.Get(34176), theItem.Name, StringTable.Get(52871));
					foreach (string line in strArrays1)
					{
						string str7 = line.Replace(StringTable.Get(72187), "");
						string str8 = str7;
						if (str7.Contains(StringTable.Get(42432)))
						{
							str8 = str7.getStrBetweenTags(StringTable.Get(42432), StringTable.Get(1963), false);
							str7 = str7.Replace(StringTable.Get(42432) + str8 + StringTable.Get(1963), "");
						}
						str2 = string.Concat(new string[] { str2, StringTable.Get(72212), str8.Trim(), StringTable.Get(72275), theItem.Name, StringTable.Get(72306), str8.Trim(), StringTable.Get(72317), str7, StringTable.Get(72436) });
					}
					str2 = str2 + StringTable.Get(72459);
				}
			}
			else
			{
				dbTable dbTable1 = theItem.Parent.theProject.dbTables.Find((dbTable table) => table.GUID == theItem.Parent.sourceGUID);
				str2 = string.Concat(str2, StringTable.Get(42735), dbTable1.Name, StringTable.Get(72632), theItem.Name, StringTable.Get(72671));
			}
			return str2 + StringTable.Get(37845);
		}

		public override string getPostVar()
		{
			string str = string.Concat(new string[] { StringTable.Get(6413), theItem.Name, StringTable.Get(6491), theItem.Name, StringTable.Get(6558) });
			return str;
		}
	} 
}
