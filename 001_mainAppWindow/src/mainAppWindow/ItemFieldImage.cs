/*
 * Generates PHP source text that renders an image field as an img tag, built entirely by string
 * concatenation. Display returns one PHP assignment statement: database-column items get a plain
 * image, optionally wrapped in a userLevel check, while other items pick a link variant from their
 * Name and wrap the image in an anchor. Along the way it also writes to shared page state: it
 * appends to sitePage.phpCoreVariables and, for some variants, to sitePage.multipleOptions or
 * sitePage.inlineDetails. getAdditionalItem builds a shorter anchor fragment for three other
 * names, and the input-cell and post-variable overrides return fixed text.
 */
using A;
using System;
using System.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    public class ItemFieldImage : ItemField, IItemField
    {
        public ItemFieldImage()
            : base()
        { }

		/// <summary>
		/// For index 0 the statement is prefixed with a PHP if on $imgHack, which governs only the
		/// single assignment that follows it, so only the first row's image depends on $imgHack
		/// being non-empty.
		/// </summary>
		public override string Display(int index)
		{
			string firstRowCheck = "";
			if(index == 0)
			{
				firstRowCheck += "if(!empty($imgHack))\n";
			}

			// An empty imagePath leaves src as just the runtime $img value; otherwise a slash is
			// appended, so "photos" gives "photos/" + $img.
			string path = theItem.imagePath == "" ? "" : theItem.imagePath + "/";

			// Forced size attributes, e.g. width "120" and empty height give ` width="120"`; both
			// empty gives no attributes.
			string extra = "";
			if(!String.IsNullOrEmpty(theItem.forceImageWidth))
			{
				extra += @" width=""" + theItem.forceImageWidth + @"""";
			}
			if(!String.IsNullOrEmpty(theItem.forceImageHeight))
			{
				extra += @" height=""" + theItem.forceImageHeight + @"""";
			}

			string imageVariable = "$gImg_" + theItem.VarName + " = " + theItem.VarName + ";\n";
			string varName = theItem.VarName;
			// imageVariable must be final before the append to sitePage.phpCoreVariables below,
			// since only the text present at that moment reaches the page.
			if (!theItem.dbColType) imageVariable = "";
			if (theItem.isUserItem) { string userItemValue = "$" + theItem.VarName + " = " + sitePage.parseExpression(theItem.userExpression, generatorVariables.phpRowVar) + ";\n"; imageVariable = userItemValue; }

			string sqlString = generatorVariables.updateItemBlock;
			string displayString = generatorVariables.ViewItemBlock;
			sitePage.phpCoreVariables += imageVariable;
			// Default security expression, used when no security box GUID is set or its lookup
			// fails; a failed lookup is logged and generation continues.
			string securityCheck = "$filterSecure";
					
			var block = new generatorVariables();
			block.prefix = sqlString + displayString + vKey_guid;
			block.blockType = generatorBlockType.imageContent;
			if (!String.IsNullOrEmpty(theItem.securityBoxGUID))
			{
				var securityBox  = theItem.Parent.theProject.boxes.FirstOrDefault(x => x.GUID == theItem.securityBoxGUID);
				if (securityBox != null)
				{
					// With box "members", signinSecureCol "level" and securityLevel 2 this yields
					// isset($_SESSION["sGroup_members"]) and $_SESSION["sGroup_members_level"] <=
					// 2.
					securityCheck = "isset($_SESSION[\"sGroup_" + securityBox.Name + "\"]) and $_SESSION[\"sGroup_" + securityBox.Name + "_" + securityBox.signinSecureCol + "\"] <= " + theItem.securityLevel;
				}
				else
				{
					logger.logError("cannot find box for security filter in " + theItem.Name);
				}
			}

			string useTitleField = theItem.imageTitle;
			string imageAttributes = extra;
			// The runtime $imgVis style is added only outside query boxes, and only when a detail
			// mode is set or wasForEdit differs from forEdit(); only the plain and secured column
			// statements use these attributes, and the link variants use extra instead.
			if (!block.isInQueryBox()) { if (block.detailBoxMode != detailBoxMode.none || block.wasForEdit != block.forEdit()) { imageAttributes = imageAttributes + " style=\"' . $imgVis . '\""; } }
			// A title field of "---" or null keeps imageTitle; otherwise the sibling item with
			// that Name supplies the title, as its parsed expression for user items or its $gImg_
			// variable, and an unmatched name also keeps imageTitle.
			if (theItem.imageTitleField != "---") { if (theItem.imageTitleField != null) { var titleItem = theItem.Parent.items.FirstOrDefault(x => x.Name == theItem.imageTitleField); if (titleItem != null) { if (titleItem.isUserItem) { useTitleField = sitePage.parseExpression(titleItem.userExpression, generatorVariables.phpRowVar); } else { useTitleField = "$gImg_" + titleItem.VarName; } } } }	
			block.addSQLSubstitution();

			string printValue = "\n" + firstRowCheck + varName + " = \"<img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + imageAttributes + "></img>\";";
			if (theItem.dbColType)
			{
				// Secured column images also get an else branch that sets $pc to an empty string.
				if (theItem.securityLevel > 0)
				{
					printValue = "if(userLevel(" + securityCheck + ")){ " + firstRowCheck + varName + " = \"<img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + imageAttributes + "></img>\"; } else {$pc = \"\";}";
				}
			}
			else
			{
				// Non-column images always load from the box image directory one level up, e.g.
				// "../" + boxImageDirName + "/".
				path = "../" + theItem.Parent.boxImageDirName + "/";
				imageVariable = "";

				string linkPage = sitePage.pagename + "_" + theItem.Parent.tableWrapperDivID;
				// Query boxes link to their details page instead, lowercased: page "Shop" with
				// details box "Orders" gives "shop_orders_details", which user_page and details
				// trim to "shop_orders" and multiple_details turns into "shop_orders_multiple".
				if (theItem.Parent.BoxType == Constants.BOX_TYPE_QUERY) { linkPage = sitePage.pagename + "_" + theItem.Parent.queryDetailsBoxName + "_details"; linkPage = linkPage.ToLower(); }
		
				// Names not matched here keep the plain image statement built above.
				switch (theItem.Name)
				{
					case "user_page":
						linkPage = linkPage.ReplaceLast("_details", "");
						string userPageLink = "\n" + firstRowCheck + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
						printValue = userPageLink;
						break;
					case "details":
						linkPage = linkPage.ReplaceLast("_details", "");
						string detailsLink = "\n" + firstRowCheck + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $row[\"" + theItem.Parent.keyItem.Name.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
						printValue = detailsLink;
						break;
					case "multiple_details":
						linkPage = linkPage.ReplaceLast("_details", "_multiple");
						printValue = "\n" + firstRowCheck + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $row[\"" + theItem.Parent.keyItem.Name.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
						string options = sitePage.multipleOptions;
						// The appended text starts with "else if", so it extends an if chain
						// already held in multipleOptions. It is keyed on $_GET[linkPage] and uses
						// imageTitle as a raw PHP expression.
						sitePage.multipleOptions = options + " else if(isset($_GET[\"" + linkPage + "\"])) { $pc = \"<img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"\" . " + theItem.imageTitle + @" . \""" + extra + "></img>\";";
						break;
					case "inline":
						// Without a link key the user sees a modal error, the message is logged,
						// and the literal "Error" is returned in place of PHP text.
						if(String.IsNullOrEmpty(theItem.pdbi.linkKey))
						{
							string noKeyMessage = "Error in " + theItem.Parent.Name + ": no link key for inline table or detail block";
							wpfMessageBox noKeyBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, noKeyMessage);
							logger.logError(noKeyMessage);
							noKeyBox.ShowDialog();
							return "Error";
						}
						linkPage = linkPage.ReplaceLast("_details", "_inline"); 
						// A linkType not matched below leaves the plain image statement.
						switch (theItem.pdbi.linkType)
						{
							case Constants.LINK_DETAIL_INPAGE:
								// Renders a "url" link and a "+" link whose onclick shows its next
								// sibling, the hidden div holding detailJSDump, followed by the
								// image outside any anchor.
								string inpageLink = " " + firstRowCheck + varName + " = \"<a href=\\\"" + linkPage + ".php?" + theItem.pdbi.linkKey.URLencode() + "=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\">url</a> | <a href=\\\"#\\\" onclick='this.nextSibling.style.display=\\\"inline\\\"; return false;'>+</a><div style=\\\"display: none;\\\">" + theItem.detailJSDump + "</div><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img>\";";
								printValue = inpageLink;
								break;
							case Constants.LINK_DETAIL_INLINE:
								printValue = "\n" + firstRowCheck + varName + " = \"<a href=\\\"" + linkPage + ".php?id=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
								string inlineQuery = "\nif(!empty($row[\"" + theItem.pdbi.linkKey.URLencode() + "\"])){ $sql = \"SELECT * FROM \" . $inlineTable . \" WHERE " + theItem.pdbi.linkKey.URLencode() + " = '\" . addslashes($row[\"" + theItem.pdbi.linkKey.URLencode() + "\"]) . \"'\"; $replace = mysqli_query($sqlcon, $sql) or die(presentError(mysqli_error($sqlcon))); $inlineRow = mysqli_fetch_assoc(@$replace);};";
								// Assignment, not append: the last inline item rendered on the
								// page decides the query, which loads the matching $inlineTable
								// row into $inlineRow whenever the key value is non-empty.
								sitePage.inlineDetails = inlineQuery;
								break;
							case Constants.LINK_DETAIL_OVERLAY:	
								printValue = "\n" + firstRowCheck + varName + " = \"<a href=\\\"" + linkPage + ".php?" + theItem.pdbi.linkKey.URLencode() + "=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
								break;
							case Constants.LINK_DETAIL_PAGE:
								if(String.IsNullOrEmpty(theItem.pdbi.linkPage))
								{
									string noPageMessage = "Error in " + theItem.Parent.Name + ": no link page set for absolute modal link in image";
									wpfMessageBox pageBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, noPageMessage);
									logger.logError(noPageMessage);
									pageBox.ShowDialog();
									return "Error";
								}
								// The target is linkPage plus the project's publishEXT, e.g.
								// "orders" + ".php", with the link key passed as both the
								// parameter name and the row column.
								string pageLink = " " + firstRowCheck + varName + " = \"<a href=\\\"" + theItem.pdbi.linkPage + theItem.Parent.theProject.publishEXT + "?" + theItem.pdbi.linkKey.URLencode() + "=\" . $row[\"" + theItem.pdbi.linkKey.URLencode() + "\"] . \"\\\" target=\\\"" + theItem.pdbi.linkTarget + "\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + useTitleField + "\\\"" + extra + "></img></a>\";";
								printValue = pageLink;
								break;
						}	
						break;
				}	
				// Unlike column images, a failed check here emits no else branch, so the variable
				// is simply not assigned.
				if (theItem.securityLevel > 0){ string securedValue = "if(userLevel(" + securityCheck + ")){ " + printValue + " }"; printValue = securedValue; }		
			}
			return printValue;
		}

		/// <summary>
		/// Returns an anchor fragment starting at href, with no opening "&lt;a", so the caller
		/// supplies it. Other names give an empty string, which a secured item still wraps as an
		/// empty userLevel block. The title is always the raw imageTitle, and query boxes get no
		/// special link page.
		/// </summary>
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
					// "absolute" and "height" also pass the page's form name, e.g.
					// "shop_orders_absolute.php?form=" + formName + "&id=" + $id.
					printValue = "href=\\\"" + linkPage + ".php?form=" + sitePage.formName + "&id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + theItem.imageTitle + "\\\"" + extra + "></img></a>";
					break;
				case "height":
					linkPage = linkPage.ReplaceLast("_details", "_height");
					printValue = "href=\\\"" + linkPage + ".php?form=" + sitePage.formName + "&id=\" . $id . \"\\\"><img src=\\\"" + path + "\" . $img . \"\\\" alt=\\\"" + theItem.imageAlt + "\\\" title=\\\"" + theItem.imageTitle + "\\\"" + extra + "></img></a>";
					break;
			}
			if(theItem.securityLevel > 0)
			{
				string securityCheck = "$filterSecure";
				if(!String.IsNullOrEmpty(theItem.securityBoxGUID))
				{
					var securityBox  = theItem.Parent.theProject.boxes.FirstOrDefault(x => x.GUID == theItem.securityBoxGUID);
					if (securityBox != null)
					{
						securityCheck = "isset($_SESSION[\"sGroup_" + securityBox.Name + "\"]) and $_SESSION[\"sGroup_" + securityBox.Name + "_" + securityBox.signinSecureCol + "\"] <= " + theItem.securityLevel;
					}
					else
					{
						logger.logError("cannot find box for security filter in " + theItem.Name);
					}
				}
				string securedValue = "if(userLevel(" + securityCheck + ")){ " + printValue + " }";
				printValue = securedValue;
			}		
			return printValue;
		}

        /// <summary>
        /// Image fields contribute no input cell in either add or edit mode.
        /// </summary>
        public override string addInputCell(bool forEdit)
        {
			String addString = "";
            return addString;
        }

        public override string getPostVar()
        {
            // For Name "photo" this gives "photo = &pv_photo;".
            string postVar = "" + theItem.Name + " = &pv_" + theItem.Name + ";";
            return postVar;
        }
    }
}
