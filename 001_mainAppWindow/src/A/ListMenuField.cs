/*
 * Generates the output string for a list-type item field and, when needed, adds client script.
 * addInputCell takes one of three paths from theItem. When listListType is false, it builds a
 * query from the selected table and columns. When listList has text, it parses options line by
 * line. Otherwise it falls back to naming the parent's source table. When the item is required and
 * forEdit is true, it first reads a snippet file, fills in a selector and the validation message,
 * and appends the result to sitePage.functionsJS, so each such call adds another copy.
 */
using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;

namespace A
{
	internal class ListMenuField : ItemField, IItemField
	{
		public ListMenuField()
		{
		}

		/// <summary>
		/// Returns the same StringTable entry whatever index is passed.
		/// </summary>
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
				// The selector joins the wrapper div ID (with entry 13646 replaced by 13661) and
				// the item name.
				string selector = StringTable.Get(34443) + theItem.Parent.tableWrapperDivID.Replace(StringTable.Get(13646), StringTable.Get(13661)) + StringTable.Get(34446) + theItem.Name + StringTable.Get(1171);
				string script = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + StringTable.Get(72090));
				script = script.Replace(StringTable.Get(72113), selector);
				script = script.Replace(StringTable.Get(34461), theItem.validationErrorMsg);
				sitePage.functionsJS = string.Concat(sitePage.functionsJS, script);
			}
			string html = StringTable.Get(72146);
			if (!theItem.listListType)
			{
				// A selected table equal to entry 9807, or an empty selected column, falls back to
				// the table whose GUID matches the parent's sourceGUID.
				if (theItem.listSelectedTable == StringTable.Get(9807) || string.IsNullOrEmpty(theItem.listSelectedColumn))
				{
					dbTable sourceTable = theItem.Parent.theProject.dbTables.Find((dbTable table) => table.GUID == theItem.Parent.sourceGUID);
					html = string.Concat(html, StringTable.Get(73485), sourceTable.Name, StringTable.Get(72632), theItem.Name, StringTable.Get(72671));
				}
				else
				{
					// This writes back into theItem, so after the call a display column that was
					// entry 9836 stays equal to the selected column.
					if (theItem.listDisplayColumn == StringTable.Get(9836))
					{
						theItem.listDisplayColumn = theItem.listSelectedColumn;
					}
					html = string.Concat(html, StringTable.Get(40598), theItem.Name, StringTable.Get(34176), theItem.Name, StringTable.Get(52764));
					html = string.Concat(html, StringTable.Get(29872));
					html = string.Concat(html, StringTable.Get(72682), theItem.listSelectedColumn);
					// The display column is added only when it differs, so a column used for both
					// value and label appears once.
					if (theItem.listSelectedColumn != theItem.listDisplayColumn)
					{
						html = string.Concat(html, StringTable.Get(5791), theItem.listDisplayColumn);
					}
					html = string.Concat(html, StringTable.Get(54042), theItem.listSelectedTable);
					if (!string.IsNullOrEmpty(theItem.listWhereClause))
					{
						html = string.Concat(html, StringTable.Get(41876), theItem.listWhereClause);
					}
					if (theItem.listIsUnique)
					{
						html = string.Concat(html, StringTable.Get(72717), theItem.listSelectedColumn);
					}
					// The order clause is skipped while the order-by column equals entry 9836; the
					// sort suffix is entry 41175 unless listDescending picks 41186.
					if (theItem.listOrderbyColumn != StringTable.Get(9836))
					{
						html = string.Concat(html, StringTable.Get(72738), theItem.listOrderbyColumn);
						string sortOrder = StringTable.Get(41175);
						if (theItem.listDescending)
						{
							sortOrder = StringTable.Get(41186);
						}
						html = string.Concat(html, sortOrder);
					}
					html = string.Concat(html, StringTable.Get(72759));
					if (!forEdit)
					{
						if (theItem.required)
						{
							html = string.Concat(html, StringTable.Get(73339));
						}
						html = html + StringTable.Get(72949) + theItem.listSelectedColumn + StringTable.Get(73454) + theItem.listDisplayColumn + StringTable.Get(41726);
						html = html + StringTable.Get(73278);
					}
					else
					{
						// Edit output repeats the selected column together with theItem.VarName,
						// which the non-edit path does not.
						html = html + StringTable.Get(72949) + theItem.listSelectedColumn + StringTable.Get(73087) + StringTable.Get(73098) + theItem.listSelectedColumn + StringTable.Get(73119) + theItem.VarName + StringTable.Get(73144);
						html = string.Concat(html, StringTable.Get(73223), theItem.listDisplayColumn, StringTable.Get(41726));
						html = html + StringTable.Get(73278);
					}
				}
			}
			else if (!string.IsNullOrEmpty(theItem.listList))
			{
				// Splitting on both CR and LF with RemoveEmptyEntries turns "a\r\nb\r\n" into
				// ["a", "b"], dropping blank lines.
				string[] listLines = theItem.listList.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (!forEdit)
				{
					html = string.Concat(html, StringTable.Get(40598), theItem.Name, StringTable.Get(34176), theItem.Name, StringTable.Get(52764));
					// The extra leading fragment is added only for a required list in which no
					// line carries the entry 72187 marker.
					if (theItem.required && !theItem.listList.Contains(StringTable.Get(72187)))
					{
						html = html + StringTable.Get(72510);
					}
					foreach (string line in listLines)
					{
						string selected = "";
						string optionText = line;
						// A line containing the 72187 marker gets the selected text, and the
						// marker is removed from its label.
						if (optionText.Contains(StringTable.Get(72187)))
						{
							selected = StringTable.Get(52664);
							optionText = optionText.Replace(StringTable.Get(72187), "");
						}
						string optionValue = optionText;
						// Text between entries 42432 and 1963 becomes the value and is cut out of
						// the label; otherwise value and label are the same line. Only the value
						// is trimmed.
						if (optionText.Contains(StringTable.Get(42432)))
						{
							optionValue = optionText.getStrBetweenTags(StringTable.Get(42432), StringTable.Get(1963), false);
							optionText = optionText.Replace(StringTable.Get(42432) + optionValue + StringTable.Get(1963), "");
						}
						html = html + StringTable.Get(71148) + optionValue.Trim() + StringTable.Get(14484) + selected + StringTable.Get(72627) + optionText + StringTable.Get(42683);
					}
					html = html + StringTable.Get(52791);
				}
				else
				{
					// Edit output strips the 72187 marker without marking any option, and each
					// option carries theItem.Name.
					html = string.Concat(html, StringTable.Get(40598), theItem.Name, StringTable.Get(34176), theItem.Name, StringTable.Get(52871));
					foreach (string line in listLines)
					{
						string optionText = line.Replace(StringTable.Get(72187), "");
						string optionValue = optionText;
						if (optionText.Contains(StringTable.Get(42432)))
						{
							optionValue = optionText.getStrBetweenTags(StringTable.Get(42432), StringTable.Get(1963), false);
							optionText = optionText.Replace(StringTable.Get(42432) + optionValue + StringTable.Get(1963), "");
						}
						html = html + StringTable.Get(72212) + optionValue.Trim() + StringTable.Get(72275) + theItem.Name + StringTable.Get(72306) + optionValue.Trim() + StringTable.Get(72317) + optionText + StringTable.Get(72436);
					}
					html = html + StringTable.Get(72459);
				}
			}
			else
			{
				// An empty listList with listListType set uses the source table like the fallback
				// above, but with entry 42735 as prefix.
				dbTable sourceTable = theItem.Parent.theProject.dbTables.Find((dbTable table) => table.GUID == theItem.Parent.sourceGUID);
				html = string.Concat(html, StringTable.Get(42735), sourceTable.Name, StringTable.Get(72632), theItem.Name, StringTable.Get(72671));
			}
			// Entry 37845 closes the string on every path.
			return html + StringTable.Get(37845);
		}

		public override string getPostVar()
		{
			return StringTable.Get(6413) + theItem.Name + StringTable.Get(6491) + theItem.Name + StringTable.Get(6558);
		}
	} 
}
