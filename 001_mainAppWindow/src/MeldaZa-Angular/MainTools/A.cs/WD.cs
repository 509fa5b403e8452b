using helpers_extensions;
using mainAppWindow;

namespace A
{
	internal class WD : ItemField, J
	{
		public WD()
		{
		}

		public override string Display(int index)
		{
			return UJ.B(73714);
		}

		public override string getAdditionalItem()
		{
			return UJ.B(6073);
		}

		public override string addInputCell(bool forEdit)
		{
			string valueAttribute = UJ.B(69283);
			if (forEdit)
			{
				valueAttribute = UJ.B(14228) + theItem.Name + UJ.B(14267);
			}
			string html = UJ.B(34109) + theItem.Name + UJ.B(73791) + theItem.inputSize + UJ.B(14484) + valueAttribute;
			if (theItem.required)
			{
				html = html + UJ.B(13843);
			}
			if (!string.IsNullOrEmpty(theItem.maxInputLength))
			{
				html = html + UJ.B(13884) + theItem.maxInputLength + UJ.B(6195);
			}
			html = html + UJ.B(34598);
			if (theItem.passwordValidate)
			{
				html = html + UJ.B(73840) + theItem.Name + UJ.B(74006) + theItem.inputSize + UJ.B(14484) + valueAttribute;
				if (theItem.required)
				{
					html = html + UJ.B(13843);
				}
				if (!string.IsNullOrEmpty(theItem.maxInputLength))
				{
					html = html + UJ.B(13884) + theItem.maxInputLength + UJ.B(6195);
				}
				html = html + UJ.B(34598);
				if (forEdit)
				{
					string script;
					if (theItem.required)
					{
						script = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + UJ.B(74071));
					}
					else
					{
						script = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + UJ.B(74110));
					}
					string wrapperSelector = UJ.B(34443) + theItem.Parent.tableWrapperDivID.Replace(UJ.B(13646), UJ.B(13661)) + UJ.B(34446) + theItem.Name;
					script = script.Replace(UJ.B(74131), wrapperSelector + UJ.B(1171));
					script = script.Replace(UJ.B(74170), wrapperSelector + UJ.B(74207));
					script = script.Replace(UJ.B(34461), theItem.validationErrorMsg);
					sitePage.functionsJS = string.Concat(sitePage.functionsJS, script);
				}
			}
			return html;
		}

		public override string getPostVar()
		{
			string str = string.Concat(new string[] { UJ.B(6413), theItem.Name, UJ.B(6491), theItem.Name, UJ.B(6558) });
			return str;
		}
	}
}
