using helpers_extensions;
using mainAppWindow;
using System.Linq;

namespace A
{
	internal class VD : ItemField, J
	{
		public VD()
		{
		}

		public override string Display(int index)
		{
			return UJ.B(72013);
		}

		public override string getAdditionalItem()
		{
			return UJ.B(6073);
		}

		public override string addInputCell(bool forEdit)
		{
			if (theItem.required && forEdit)
			{
				string str = UJ.B(34443) + theItem.Parent.tableWrapperDivID.Replace(UJ.B(13646), UJ.B(13661)) + UJ.B(34446) + theItem.Name + UJ.B(1171);
				string str1 = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + UJ.B(72090));
				str1 = str1.Replace(UJ.B(72113), str);
				str1 = str1.Replace(UJ.B(34461), theItem.validationErrorMsg);
				sitePage.functionsJS = string.Concat(sitePage.functionsJS, str1);
			}
			string str2 = UJ.B(72146);
			if (!theItem.listListType)
			{
				if (theItem.listSelectedTable == UJ.B(9807) || string.IsNullOrEmpty(theItem.listSelectedColumn))
				{
					dbTable dbTable = theItem.Parent.theProject.ba.Find((dbTable table) => table.GUID == theItem.Parent.sourceGUID);
					str2 = string.Concat(str2, UJ.B(73485), dbTable.Name, UJ.B(72632), theItem.Name, UJ.B(72671));
				}
				else
				{
					if (theItem.listDisplayColumn == UJ.B(9836))
					{
						theItem.listDisplayColumn = theItem.listSelectedColumn;
					}
					str2 = string.Concat(str2, UJ.B(40598), theItem.Name, UJ.B(34176), theItem.Name, UJ.B(52764));
					str2 = string.Concat(str2, UJ.B(29872));
					str2 = string.Concat(str2, UJ.B(72682), theItem.listSelectedColumn);
					if (theItem.listSelectedColumn != theItem.listDisplayColumn)
					{
						str2 = string.Concat(str2, UJ.B(5791), theItem.listDisplayColumn);
					}
					str2 = string.Concat(str2, UJ.B(54042), theItem.listSelectedTable);
					if (theItem.listIsUnique)
					{
						str2 = string.Concat(str2, UJ.B(72717), theItem.listSelectedColumn);
					}
					if (!string.IsNullOrEmpty(theItem.listWhereClause))
					{
						str2 = string.Concat(str2, UJ.B(41876), theItem.listWhereClause);
					}
					if (theItem.listOrderbyColumn != UJ.B(9836))
					{
						str2 = string.Concat(str2, UJ.B(72738), theItem.listOrderbyColumn);
						string str3 = UJ.B(41175);
						if (theItem.listDescending)
						{
							str3 = UJ.B(41186);
						}
						str2 = string.Concat(str2, str3);
					}
					str2 = string.Concat(str2, UJ.B(72759));
					if (!forEdit)
					{
						if (theItem.required)
						{
							str2 = string.Concat(str2, UJ.B(73339));
						}
						string[] strArrays = new string[] { str2, UJ.B(72949), theItem.listSelectedColumn, UJ.B(73454), theItem.listDisplayColumn, UJ.B(41726) };
						str2 = string.Concat(strArrays);
						str2 = str2 + UJ.B(73278);
					}
					else
					{
						string[] listSelectedColumn = new string[] { str2, UJ.B(72949), theItem.listSelectedColumn, UJ.B(73087), UJ.B(73098), theItem.listSelectedColumn, UJ.B(73119), theItem.VarName, UJ.B(73144) };
						str2 = string.Concat(listSelectedColumn);
						str2 = string.Concat(str2, UJ.B(73223), theItem.listDisplayColumn, UJ.B(41726));
						str2 = str2 + UJ.B(73278);
					}
				}
			}
			else if (!string.IsNullOrEmpty(theItem.listList))
			{
				string[] strArrays1 = theItem.listList.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (!forEdit)
				{
					str2 = string.Concat(str2, UJ.B(40598), theItem.Name, UJ.B(34176), theItem.Name, UJ.B(52764));
					if (theItem.required && !theItem.listList.Contains(UJ.B(72187)))
					{
						str2 = str2 + UJ.B(72510);
					}
					foreach (string line in strArrays1)
					{
						string str4 = "";
						string str5 = line;
						if (str5.Contains(UJ.B(72187)))
						{
							str4 = UJ.B(52664);
							str5 = str5.Replace(UJ.B(72187), "");
						}
						string str6 = str5;
						if (str5.Contains(UJ.B(42432)))
						{
							str6 = str5.getStrBetweenTags(UJ.B(42432), UJ.B(1963), false);
							str5 = str5.Replace(UJ.B(42432) + str6 + UJ.B(1963), "");
						}
						str2 = string.Concat(new string[] { str2, UJ.B(71148), str6.Trim(), UJ.B(14484), str4, UJ.B(72627), str5, UJ.B(42683) });
					}
					str2 = str2 + UJ.B(52791);
				}
				else
				{
					str2 = string.Concat(str2, UJ.B(40598), theItem.Name, UJ.B(34176), theItem.Name, UJ.B(52871));
					foreach (string line in strArrays1)
					{
						string str7 = line.Replace(UJ.B(72187), "");
						string str8 = str7;
						if (str7.Contains(UJ.B(42432)))
						{
							str8 = str7.getStrBetweenTags(UJ.B(42432), UJ.B(1963), false);
							str7 = str7.Replace(UJ.B(42432) + str8 + UJ.B(1963), "");
						}
						str2 = string.Concat(new string[] { str2, UJ.B(72212), str8.Trim(), UJ.B(72275), theItem.Name, UJ.B(72306), str7, UJ.B(72317), str7, UJ.B(72436) });
					}
					str2 = str2 + UJ.B(72459);
				}
			}
			else
			{
				dbTable dbTable1 = theItem.Parent.theProject.ba.Find((dbTable table) => table.GUID == theItem.Parent.sourceGUID);
				str2 = string.Concat(str2, UJ.B(42735), dbTable1.Name, UJ.B(72632), theItem.Name, UJ.B(72671));
			}
			return str2 + UJ.B(37845);
		}

		public override string getPostVar()
		{
			string str = string.Concat(new string[] { UJ.B(6413), theItem.Name, UJ.B(6491), theItem.Name, UJ.B(6558) });
			return str;
		}
	} 
}
