using A;
using System;
using System.Linq;

using DBClassLibrary;
using helpers_extensions;

namespace mainAppWindow
{
    public class ItemFieldImage : ItemField, IItemField
    {
        public ItemFieldImage()
            : base()
        { }

		public override string Display(int index)
		{
			string imgString = "";
			if(index == 0)
			{
				imgString += "if(!empty($imgHack))\n";
			}

			string path = theItem.imagePath == "" ? "" : theItem.imagePath + "/";

			string extra = "";
			if(!String.IsNullOrEmpty(theItem.forceImageWidth))
			{
				extra += @" width=""" + theItem.forceImageWidth + @"""";
			}
			if(!String.IsNullOrEmpty(theItem.forceImageHeight))
			{
				extra += @" height=""" + theItem.forceImageHeight + @"""";
			}

			string zVar = "$gImg_" + theItem.VarName + " = " + theItem.VarName + ";\n";
			string varName = theItem.VarName;
			if (!theItem.dbColType) zVar = "";
			if (theItem.isUserItem) { string userItemValue = "$" + theItem.VarName + " = " + sitePage.parseExpression(theItem.userExpression, generatorVariables.isInsert) + ";\n"; zVar = userItemValue; }

			string sqlString = generatorVariables.updateItemBlock;
			string displayString = generatorVariables.ViewItemBlock;
			sitePage.phpCoreVariables += zVar;
			string droidLock = "$filterSecure";
					
			var qt = new generatorVariables();
			qt.prefix = sqlString + displayString + vKey_guid;
			qt.blockType = generatorBlockType.imageContent;
			if (!String.IsNullOrEmpty(theItem.securityBoxGUID))
			{
				var elBx  = theItem.Parent.theProject.boxes.FirstOrDefault(A => A.GUID == theItem.securityBoxGUID);
				if (elBx != null)
				{
					droidLock = "isset($_SESSION[\"sGroup_" + elBx.Name + "\"]) and $_SESSION[\"sGroup_" + elBx.Name + "_" + elBx.signinSecureCol + "\"] <= " + theItem.securityLevel;
				}
				else
				{
					logger.logError("cannot find box for security filter in " + theItem.Name);
				}
			}

			string useTitleField = theItem.imageTitle;
			string titleFieldSet = theItem.imageTitleField;
			bool inQBox = qt.isQueryBoxField();
			string imgStr = extra;
			if (!qt.isInQueryBox()) { if (qt.detailBoxMode != detailBoxMode.none || qt.wasForEdit != qt.forEdit()) { imgStr = imgStr + " style=\"' . $imgVis . '\""; } }
			if (theItem.imageTitleField != "---") { if (theItem.imageTitleField != null) { var tf = theItem.Parent.items.FirstOrDefault(A => A.Name == theItem.imageTitleField); if (tf != null) { if (tf.isUserItem) { useTitleField = sitePage.parseExpression(tf.userExpression, generatorVariables.isInsert); } else { useTitleField = "$gImg_" + tf.VarName; } } } }	
			qt.addSQLSubstitution();

			string printValue = "\n" + imgString + varName + " = \"<img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + imgStr + "></img>\";";
			if (theItem.dbColType)
			{
				if (theItem.securityLevel > 0)
				{
					printValue = "if(userLevel(" + droidLock + ")){ " + imgString + varName + " = \"<img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + imgStr + "></img>\"; } else {$pc = \"\";}";
				}
			}
			else
			{
				path = "../" + theItem.Parent.boxImageDirName + "/";
				zVar = "";

				string linkPage = sitePage.pagename + "_" + theItem.Parent.tableWrapperDivID;
				if (theItem.Parent.BoxType == Constants.BOX_TYPE_QUERY) { linkPage = sitePage.pagename + "_" + theItem.Parent.queryDetailsBoxName + "_details"; linkPage = linkPage.ToLower(); }
		
				switch (theItem.Name)
				{
					case "user_page":
						linkPage = linkPage.ReplaceLast("_details", "");
						string p0A = "\n" + imgString + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
						printValue = p0A;
						break;
					case "details":
						linkPage = linkPage.ReplaceLast("_details", "");
						string pDt = "\n" + imgString + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $row[\"" + theItem.Parent.keyItem.Name.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
						printValue = pDt;
						break;
					case "multiple_details":
						linkPage = linkPage.ReplaceLast("_details", "_multiple");
						printValue = "\n" + imgString + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $row[\"" + theItem.Parent.keyItem.Name.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
						string mOpts = sitePage.multipleOptions;
						sitePage.multipleOptions = mOpts + " else if(isset($_GET[\"" + linkPage + "\"])) { $pc = \"<img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"\" . " + theItem.imageTitle + @" . \""" + extra + "></img>\";";
						break;
					case "inline":
						if(String.IsNullOrEmpty(theItem.pdbi.linkKey))
						{
							string errorM = "Error in " + theItem.Parent.Name + ": no link key for inline table or detail block";
							wpfMessageBox micBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, errorM);
							logger.logError(errorM);
							micBox.ShowDialog();
							return "Error";
						}
						linkPage = linkPage.ReplaceLast("_details", "_inline"); 
						switch (theItem.pdbi.linkType)
						{
							case 1:
								string p11 = " " + imgString + varName + " = \"<a href=\\\"" + linkPage + ".php?" + theItem.pdbi.linkKey.URLencode() + "=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\">url</a> | <a href=\\\"#\\\" onclick='this.nextSibling.style.display=\\\"inline\\\"; return false;'>+</a><div style=\\\"display: none;\\\">" + theItem.detailJSDump + "</div><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img>\";";
								printValue = p11;
								break;
							case 3:
								printValue = "\n" + imgString + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
								string p2 = "\nif(!empty($row[\"" + theItem.pdbi.linkKey.URLencode() + "\"])){ $sql = \"SELECT * FROM \" . $inlineTable . \" WHERE " + theItem.pdbi.linkKey.URLencode() + " = '\" . addslashes($row[\"" + theItem.pdbi.linkKey.URLencode() + "\"]) . \"'\"; $replace = mysqli_query($sqlcon, $sql) or die(presentError(mysqli_error($sqlcon))); $inlineRow = mysqli_fetch_assoc(@$replace);};";
								sitePage.inlineDetails = p2;
								break;
							case 0:	
								printValue = "\n" + imgString + varName + " = \"<a href=\\\"" + linkPage + ".php?" + theItem.pdbi.linkKey.URLencode() + "=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
								break;
							case 2:
								if(String.IsNullOrEmpty(theItem.pdbi.linkPage))
								{
									string errorP = "Error in " + theItem.Parent.Name + ": no link page set for absolute modal link in image";
									wpfMessageBox pageBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, errorP);
									logger.logError(errorP);
									pageBox.ShowDialog();
									return "Error";
								}
								string p1 = " " + imgString + varName + " = \"<a href=\\\"" + theItem.pdbi.linkPage + theItem.Parent.theProject.publishEXT + "?" + theItem.pdbi.linkKey.URLencode() + "=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\" target=\\\"" + theItem.pdbi.linkTarget + "\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
								printValue = p1;
								break;
						}	
						break;
				}	
				if (theItem.securityLevel > 0){ string pvx = "if(userLevel(" + droidLock + ")){ " + printValue + " }"; printValue = pvx; }		
			}
			return printValue;
		}

		public override string getAdditionalItem()
		{
			var path = "../" + theItem.Parent.boxImageDirName + "/";

			string extra = "";
			if(!String.IsNullOrEmpty(theItem.forceImageWidth))
			{
				extra += @" width=""" + theItem.forceImageWidth + @"""";
			}

			if(!String.IsNullOrEmpty(theItem.forceImageHeight))
			{
				extra += @" height=""" + theItem.forceImageHeight + @"""";
			}

			string printValue = "";
			var linkPage = sitePage.pagename + "_" + theItem.Parent.tableWrapperDivID;
			switch(theItem.Name)
			{
				case "user_page":
					linkPage = linkPage.ReplaceLast("_details", "");
					printValue = "href=\\\"" + linkPage + ".php?id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + theItem.imageTitle + "\\\"" + extra + "></img></a>";
					break;
				case "absolute":
					linkPage = linkPage.ReplaceLast("_details", "_absolute");
					printValue = "href=\\\"" + linkPage + ".php?form=" + sitePage.formName + "&id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + theItem.imageTitle + "\\\"" + extra + "></img></a>";
					break;
				case "height":
					linkPage = linkPage.ReplaceLast("_details", "_height");
					printValue = "href=\\\"" + linkPage + ".php?form=" + sitePage.formName + "&id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + theItem.imageTitle + "\\\"" + extra + "></img></a>";
					break;
			}
			if(theItem.securityLevel > 0)
			{
				string pL = "$filterSecure";
				if(!String.IsNullOrEmpty(theItem.securityBoxGUID))
				{
					var bx  = theItem.Parent.theProject.boxes.FirstOrDefault(A => A.GUID == theItem.securityBoxGUID);
					if (bx != null)
					{
						pL = "isset($_SESSION[\"sGroup_" + bx.Name + "\"]) and $_SESSION[\"sGroup_" + bx.Name + "_" + bx.signinSecureCol + "\"] <= " + theItem.securityLevel;
					}
					else
					{
						logger.logError("cannot find box for security filter in " + theItem.Name);
					}
				}
				string pvx = "if(userLevel(" + pL + ")){ " + printValue + " }";
				printValue = pvx;
			}		
			return printValue;
		}

        public override string addInputCell(bool forEdit)
        {
			String addString = "";
            return addString;
        }

        public override string getPostVar()
        {
            string ds = "" + theItem.Name + " = &pv_" + theItem.Name + ";";
            return ds;
        }
    }
}
