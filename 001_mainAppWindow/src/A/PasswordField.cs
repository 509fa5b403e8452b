/*
 * Generates the output string for a password item: one input built from the item's name, inputSize
 * and a value part, plus optional required and max-length fragments. With passwordValidate set, a
 * second input with its own entries is added. In edit mode, a snippet file is also read, filled in
 * and appended to sitePage.functionsJS.
 */
using DBClassLibrary;
using helpers_extensions;
using mainAppWindow;

namespace A
{
	internal class PasswordField : ItemField, IItemField
	{
		public PasswordField()
		{
		}

		public override string Display(int index)
		{
			return StringTable.Get(73714);
		}

		public override string getAdditionalItem()
		{
			return StringTable.Get(6073);
		}

		public override string addInputCell(bool forEdit)
		{
			// Non-edit output uses the fixed entry 69283; edit output builds the value part around
			// the item name.
			string valueAttribute = StringTable.Get(69283);
			if (forEdit)
			{
				valueAttribute = StringTable.Get(14228) + theItem.Name + StringTable.Get(14267);
			}
			string html = StringTable.Get(34109) + theItem.Name + StringTable.Get(73791) + theItem.inputSize + StringTable.Get(14484) + valueAttribute;
			if (theItem.required)
			{
				html = html + StringTable.Get(13843);
			}
			// maxInputLength is a string, so the fragment is added only when it has text.
			if (!string.IsNullOrEmpty(theItem.maxInputLength))
			{
				html = html + StringTable.Get(13884) + theItem.maxInputLength + StringTable.Get(6195);
			}
			html = html + StringTable.Get(34598);
			if (theItem.passwordValidate)
			{
				html = html + StringTable.Get(73840) + theItem.Name + StringTable.Get(74006) + theItem.inputSize + StringTable.Get(14484) + valueAttribute;
				if (theItem.required)
				{
					html = html + StringTable.Get(13843);
				}
				if (!string.IsNullOrEmpty(theItem.maxInputLength))
				{
					html = html + StringTable.Get(13884) + theItem.maxInputLength + StringTable.Get(6195);
				}
				html = html + StringTable.Get(34598);
				if (forEdit)
				{
					string script;
					// A required item picks the snippet named by entry 74071, otherwise 74110;
					// without passwordValidate no script is added even for required items.
					if (theItem.required)
					{
						script = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + StringTable.Get(74071));
					}
					else
					{
						script = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + StringTable.Get(74110));
					}
					string wrapperSelector = StringTable.Get(34443) + theItem.Parent.tableWrapperDivID.Replace(StringTable.Get(13646), StringTable.Get(13661)) + StringTable.Get(34446) + theItem.Name;
					// Both placeholders receive the same wrapper selector, each with its own
					// suffix.
					script = script.Replace(StringTable.Get(74131), wrapperSelector + StringTable.Get(1171));
					script = script.Replace(StringTable.Get(74170), wrapperSelector + StringTable.Get(74207));
					script = script.Replace(StringTable.Get(34461), theItem.validationErrorMsg);
					sitePage.functionsJS = string.Concat(sitePage.functionsJS, script);
				}
			}
			return html;
		}

		public override string getPostVar()
		{
			return StringTable.Get(6413) + theItem.Name + StringTable.Get(6491) + theItem.Name + StringTable.Get(6558);
		}
	}
}
