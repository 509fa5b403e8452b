/*
 * Generates the HTML-and-PHP fragments for one text item of a page box: a display table cell, an
 * optional extra link cell, an input field for entry forms, and the PHP line that reads its posted
 * value. Each method reads settings from theItem and its parent box and project. Besides returning
 * markup, the methods append side output to shared accumulators on sitePage: phpCoreVariables,
 * remapped_phpCoreVariables, multipleOptions, inlineDetails, validatorJS and functionsJS. Display
 * fills a template that carries a #cf# placeholder, putting link or formatting markup in first and
 * the escaped value last. Items flagged dbColType become data cells; all others become link
 * buttons chosen by the item's Name.
 */
using A;
using System.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// All overrides dereference the inherited theItem and sitePage without checks, so both must be
    /// set before any method here is called.
    /// </summary>
    public class ItemFieldText : ItemField, IItemField
    {
        public ItemFieldText()
        {
        }

        /// <summary>
        /// Returns one "&lt;td&gt;" cell for the item. Some settings return an error string instead
        /// of a cell. As a side effect it appends the item's PHP variable line to
        /// sitePage.phpCoreVariables.
        /// </summary>
        public override string Display(int index)
        {

            string itemDisplayName = "";

            // Only the first item in a row (index 0) gets a leading &nbsp; before its label; every
            // other index leaves the prefix empty.
            if (index == 0) { itemDisplayName = "&nbsp;"; }
            string securityName = "";
            if (!string.IsNullOrEmpty(theItem.securityBoxGUID)) {
                qsBox secureBox = theItem.Parent.theProject.boxes.FirstOrDefault(n => n.GUID == theItem.securityBoxGUID);

                if (secureBox != null)
                {

                    // For example, a box named Users with signinSecureCol level and securityLevel
                    // 2 gives "[Users].[Users].level = 2".
                    securityName = "[" + secureBox.Name + "].[" + secureBox.Name + "]." + secureBox.signinSecureCol + " = " + theItem.securityLevel;
                }
                else {
                    // A missing security box is only logged; building continues with an empty
                    // securityName.
                    logger.logError("item [" + theItem.Name + "] has no security lockout, this may be an error");
                }
            }
            string thePHPvariable = theItem.getOutputField("userVariableName");

            // itemName is the text that getStrBetweenTags takes from between "?" delimiters in the
            // output field. It is used below as the PHP variable name without its "$".
            string itemName = thePHPvariable.getStrBetweenTags("?", "?", false);
            if (theItem.isUserItem)
            {
                // User items replace the output-field text with a computed assignment. For
                // example, itemName total gives "$total = <parsed expression>;" followed by CRLF.
                string userItemVariable = "$" + itemName + " = " + sitePage.parseExpression(theItem.userExpression,itemName) + ";\r\n";
                thePHPvariable = userItemVariable;
            }
            // #cf# is the placeholder that later steps swap for link markup or, at the end, the
            // escaped value.
            string displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'>#cf#</div>";

            if (theItem.dbColType)
            {

              // Data cells show the security condition inside the label rather than wrapping the
              // cell in comments.
              if (theItem.securityLevel > 0) {
                 displayHTMLpart1 = "<div class='tdTxt' >" + securityName + "<br/>" + itemDisplayName + itemName + "</div><div class='tdCell'>#cf#</div>";
              }


                string conditionalformatting = "";
                if (theItem.useConditionalFormatting)
                {
                    if (theItem.securityLevel > 0)
                    {
                        // Substring(0, 2) takes the first two characters of conditionType as the
                        // PHP operator, and throws ArgumentOutOfRangeException if it is shorter.
                        // Example: itemName qty, a conditionType starting ">=", test 10 and class
                        // hot give "<?php if ($qty >= '10') { echo ' hot'; } ?>".
                        conditionalformatting = "<?php if ($" + itemName + " " + theItem.conditionType.Substring(0, 2) + " '" + theItem.conditionTest + "') { echo ' " + theItem.conditionClass + "'; } ?>";
                    }
                    else {
                        conditionalformatting = "<?php if ($" + itemName + " " + theItem.conditionType.Substring(0, 2) + " '" + theItem.conditionTest + "') { echo ' " + theItem.conditionClass + "'; } ?>";
                    }
                }
                if (! string.IsNullOrEmpty(conditionalformatting)) {
                    // The PHP is spliced inside the class attribute, giving class='tdCell<?php ...
                    // ?>'. The echoed class then joins with its leading space.
                    displayHTMLpart1 = displayHTMLpart1.Replace("'tdCell'>", "'tdCell" + conditionalformatting + "'>");
                }
                string displayHTMLpart2 = "#cf#";
                // Link settings are skipped while sitePage.gettingChildDetail is set. The
                // placeholder then survives to the final replace and shows the plain value.
                if (theItem.pdbi != null && !sitePage.gettingChildDetail)
                {
                    switch (theItem.pdbi.linkType)
                    {
                        case Constants.LINK_PAGE_MASTER:// database linking
                            // First throws InvalidOperationException when nothing matches. The
                            // master table, a data box sourced from it, the master item and the
                            // display item must all exist.
                            dbTable masterTable = theItem.Parent.theProject.dbTables.Where(n => n.GUID == theItem.pdbi.masterTableGUID).First();
                            qsBox masterBox = theItem.Parent.theProject.boxes.Where(n => n.sourceGUID == masterTable.GUID && n.BoxType == Constants.BOX_TYPE_DATA).First();
                            qsItem masterItem = masterBox.items.Where(n => n.GUID == theItem.pdbi.masterItemGUID).First();
                            if (string.IsNullOrEmpty(theItem.pdbi.masterDisplayItemGUID))
                            {
                                // This writes back into theItem.pdbi, so the default persists on
                                // the item after this call.
                                theItem.pdbi.masterDisplayItemGUID = theItem.pdbi.masterItemGUID;
                            }
                            qsItem masterDisplayItem = masterBox.items.Where(n => n.GUID == theItem.pdbi.masterDisplayItemGUID).First();
                            if (theItem.pdbi.masterDisplayItemGUID != theItem.pdbi.masterItemGUID)
                            {
                                // A remapping line is added only when the shown column differs
                                // from the linking column.
                                sitePage.remapped_phpCoreVariables += "$" + itemName + " = " + masterDisplayItem.Name + " FROM " + masterTable.Name + " WHERE " + masterItem.Name + " = $" + itemName + ";\r\n";
                            }
                            if (theItem.pdbi.masterOverlay == true)
                            {
                                // The overlay page name is built step by step. For example,
                                // uniqueName Shop plus localName item_1 becomes "shopitem$1" after
                                // the underscore swap and lower-casing. ReplaceLast is then given
                                // "item$" and "_item".
                                string overlaypage = masterTable.uniqueName + masterBox.localName;
                                overlaypage = overlaypage.Replace("_", "$");
                                overlaypage = overlaypage.ToLower();
                                overlaypage = overlaypage.ReplaceLast("item$", "_item");
                                // The query string is p=1 followed by the bare item name, with no
                                // value attached.
                                displayHTMLpart2 = "<a href='" + overlaypage + ".php?p=1&" + itemName + "' id='idLink' target='_new'>" + masterItem.Name + "</a>";
                            }
                            else
                            {
                                // This part closes the current cell div and opens a second tdCell.
                                // The cell therefore shows the escaped value plus a separate link
                                // to the master table's update_ page.
                                displayHTMLpart2 = "<?php echo htmlspecialchars($" + itemName + ", ENT_QUOTES);?></div><div class='tdCell'><a href='update_" + masterTable.Name + "_" + masterItem.Name + ".php'>" + masterTable.Name + "</a>";
                            }
                            break;
                        case Constants.LINK_MAP_DISPLAY:// mapping
                            // All three map GUIDs are needed; if any is empty nothing is emitted.
                            // In every map case part2 stays "#cf#", so the cell ends up showing
                            // the plain value.
                            if (!string.IsNullOrEmpty(theItem.pdbi.mapDisplayTableGUID))
                            {
                                if (!string.IsNullOrEmpty(theItem.pdbi.mapDisplayItemGUID))
                                {
                                    if (!string.IsNullOrEmpty(theItem.pdbi.mapToDisplayItemGUID))
                                    {
                                        dbTable mapTable = theItem.Parent.theProject.dbTables.Where(n => n.GUID == theItem.pdbi.mapDisplayTableGUID).First();
                                        qsBox mapBox = theItem.Parent.theProject.boxes.Where(n => n.sourceGUID == mapTable.GUID && n.BoxType == Constants.BOX_TYPE_DATA).First();
                                        qsItem mapItem = mapBox.items.Where(n => n.GUID == theItem.pdbi.mapDisplayItemGUID).First();
                                        qsItem mapDisplayItem = mapBox.items.Where(n => n.GUID == theItem.pdbi.mapToDisplayItemGUID).First();
                                        sitePage.remapped_phpCoreVariables += "$" + itemName + " = " + mapDisplayItem.Name + " FROM " + mapTable.Name + " WHERE " + mapItem.Name + " = $" + itemName + ";\r\n";
                                    }
                                }
                            }
                            break;
                        // Link types 3 and 6 share output: both the href and the link text are the
                        // escaped value.
                        case 3:// simple overlay
                        case 6:
                            displayHTMLpart2 = "<a href='<?php echo htmlspecialchars($" + itemName + ", ENT_QUOTES);?>' target='" + theItem.pdbi.linkTarget + "'><?php echo htmlspecialchars($" + itemName + ", ENT_QUOTES);?></a>"; //direct link
                            break;
                        // Other link types set nothing, leaving "#cf#" in place.
                        case 5: // nothing
                            displayHTMLpart2 = "<?php echo htmlspecialchars($" + itemName + ", ENT_QUOTES);?>";
                            break;
                    }
                    displayHTMLpart1 = displayHTMLpart1.Replace("#cf#", displayHTMLpart2);
                }



            }
            else {
                // Link buttons contribute no PHP variable line. The page name for their links
                // starts from the page name and the box's wrapper div ID.
                thePHPvariable = "";
                string linkPagename = sitePage.pagename + "_" + theItem.Parent.tableWrapperDivID;
                if (theItem.Parent.BoxType == Constants.BOX_TYPE_QUERY) {
                    // Query boxes link to their details box's footer page, and only this name is
                    // lower-cased.
                    linkPagename = sitePage.pagename + "_" + theItem.Parent.queryDetailsBoxName + "footer";
                    linkPagename = linkPagename.ToLower(); 
                }
                
                
                // The item's Name selects the kind of button. A name matching no case keeps the
                // initial template, whose #cf# is later filled with the value.
                switch (theItem.Name)
                {
                    case "linkpage":
                        linkPagename = linkPagename.ReplaceLast("item$", "_item"); 
                        displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + linkPagename + ".php' id='idLink' target='_new'>" + theItem.displayName + "</a></div>";
                        break;
                    case "linkentrypage":
                        linkPagename = linkPagename.ReplaceLast("item$", "_item");
                        displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + linkPagename + ".php?p=entry&update=" + theItem.Parent.keyItem.Name.URLencode() + "' id='idLink' target='_new'>" + theItem.displayName + "</a></div>";
                        break;
                    case "linkreplacepage":
                        linkPagename = linkPagename.ReplaceLast("item$", "_replace");
                        displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + linkPagename + ".php?p=entry&update=" + theItem.Parent.keyItem.Name.URLencode() + "' id='idLink' target='_new'>" + theItem.displayName + "</a></div>";
                        // Adds a PHP test to sitePage.multipleOptions that echoes "selected" when
                        // the variable named by displayName equals this page name.
                        sitePage.multipleOptions += " if ('" + linkPagename + "' == (isset($" + theItem.displayName + ") ? $" + theItem.displayName + " : '')) {\r\n echo 'selected';\r\n} ";
                        break;
                    case "linkdetailpage":
                        // Without a link key the build stops for this item. A modal dialog blocks
                        // until closed, then an error string without "<td>" is returned and
                        // nothing is added to phpCoreVariables.
                        if (string.IsNullOrEmpty(theItem.pdbi.linkKey))
                        {
                            string msg = "You need to set the link key for the [" + theItem.Parent.Name + "] Details Button";
                            wpfMessageBox messageBox = new wpfMessageBox(ProductName.definition, wpfMessageBoxImage.Error, msg);
                                                         logger.logError(msg);
                                                         messageBox.ShowDialog();
                            return "<br/>Cannot build - check error log";
                        }
                        linkPagename = linkPagename.ReplaceLast("item$", "_detail");
                        // A linkType matching none of these cases leaves the initial template,
                        // with its placeholder, in place.
                        switch (theItem.pdbi.linkType)
                        {
                            case Constants.LINK_DETAIL_INPAGE:
                                // The URL-encoded link key appears twice: once as the detail value
                                // and once as a bare parameter. detailJSDump is then placed into
                                // the anchor tag.
                                displayHTMLpart1 = "<div class='tdTxt'>" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + linkPagename + ".php?detail=" + theItem.pdbi.linkKey.URLencode() + "&" + theItem.pdbi.linkKey.URLencode() + "'";
                                displayHTMLpart1 += " target='_new' " + theItem.detailJSDump + ">" + theItem.displayName + "</a></div>";
                                break;
                            case Constants.LINK_DETAIL_INLINE:
                                displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + linkPagename + ".php?detail=" + theItem.pdbi.linkKey.URLencode() + "'";
                                displayHTMLpart1 += " target='_new' >" + theItem.displayName + "</a></div>";
                                // inlineDetails is assigned rather than appended, so this block
                                // replaces whatever an earlier item put there.
                                sitePage.inlineDetails = "<?php if (isset($" + theItem.pdbi.linkKey.URLencode() + ")) { ?>\r\n";
                                sitePage.inlineDetails += "   <div class='closeInlineDetails'><a href='#' id='id_"+ theItem.pdbi.linkKey.URLencode()+"_close'>close X</a></div>\r\n";
                                sitePage.inlineDetails +=  "   <div class='TableVLayout'><iframe class='iframeStyle' id='id_"+ theItem.pdbi.linkKey.URLencode() +"_iframe'></iframe></div>\r\n";
                                sitePage.inlineDetails +=  "<?php } ?>\r\n\r\n";
                                break;
                            case Constants.LINK_DETAIL_OVERLAY:
                                displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + linkPagename + ".php?detail=" + theItem.pdbi.linkKey.URLencode() + "&" + theItem.pdbi.linkKey.URLencode() + "'";
                                displayHTMLpart1 += " target='_new' >" + theItem.displayName + "</a></div>";
                                break;
                            case Constants.LINK_DETAIL_PAGE:
                                // Page-type details also need a target page, and fail the same way
                                // as a missing link key.
                                if (string.IsNullOrEmpty(theItem.pdbi.linkPage))
                                {
                                    string msg = "You need to set the link page for the [" + theItem.Parent.Name + "] Details Button";
                                    wpfMessageBox messageBox = new wpfMessageBox(ProductName.definition, wpfMessageBoxImage.Error, msg);
                                    logger.logError(msg);
                                    messageBox.ShowDialog();
                                    return "<br/>Cannot build - check error log";
                                }
                                // This link uses the project's publishEXT instead of the fixed
                                // ".php" used by the other variants.
                                displayHTMLpart1 = "<div class='tdTxt' >" + itemDisplayName + itemName + "</div><div class='tdCell'><a href='" + theItem.pdbi.linkPage + theItem.Parent.theProject.publishEXT + "?detail=" + theItem.pdbi.linkKey.URLencode() + "&" + theItem.pdbi.linkKey.URLencode() + "'";
                                displayHTMLpart1 += " target='" + theItem.pdbi.linkTarget + "' >" + theItem.displayName + "</a></div>";
                                break;
                        }
                        break;
                }
                if (theItem.securityLevel > 0)
                {
                   // Link buttons are wrapped in HTML comments carrying the security condition.
                   // securityName is empty when no security box was found.
                   displayHTMLpart1 = "<!-- security wrapper item " + securityName + " -->" + displayHTMLpart1 + "<!-- end security wrapper -->";
                }
            }

            displayHTMLpart1 = displayHTMLpart1.Replace("#cf#", "<?php echo htmlspecialchars($" + itemName + ", ENT_QUOTES); ?>");    // no link or format set: the value itself
            // Runs after all branches. The line added is the output-field text or the user
            // assignment, and is empty for link buttons.
            sitePage.phpCoreVariables += thePHPvariable;
            return "<td>" + displayHTMLpart1 + "</td>";
        }

        /// <summary>
        /// Returns extra link markup with no "&lt;td&gt;" wrapper. Names other than the three
        /// handled give an empty string.
        /// </summary>
        public override string getAdditionalItem()
        {
            string reply = "";
            // Unlike Display, this always uses the wrapper div ID and never the query-box footer
            // name.
            string linkPagename = sitePage.pagename + "_" + theItem.Parent.tableWrapperDivID;
            switch (theItem.Name)
            {
                case "linkpage":
                    linkPagename = linkPagename.ReplaceLast("item$", "_item");
                    // The linkpage button here points at the entry/update form, whereas Display's
                    // linkpage links to the bare page.
                    reply = "<div class='tdTxt' >&nbsp;</div><div class='tdCell'><a href='" + linkPagename + ".php?p=entry&update=" + theItem.Parent.keyItem.Name.URLencode() + "' id='idLink' target='_new'>" + theItem.displayName + "</a></div>";
                    break;
                case "linkreplacepage":
                    linkPagename = linkPagename.ReplaceLast("item$", "_replace");
                    reply = "<div class='tdTxt' >&nbsp;</div><div class='tdCell'><a href='" + linkPagename + ".php?p=" + sitePage.formName  + "' id='idLink' target='_new'>" + theItem.displayName + "</a></div>";
                    break;
                case "linkdetailpage":
                    linkPagename = linkPagename.ReplaceLast("item$", "_detail");
                    reply = "<div class='tdTxt' >&nbsp;</div><div class='tdCell'><a href='" + linkPagename + ".php?p=" + sitePage.formName + "' id='idLink' target='_new'>" + theItem.displayName + "</a></div>";
                    break;
            }
            // The wrapper is applied even when reply is empty, so an unhandled name with
            // securityLevel above zero returns only the two comments.
            if (theItem.securityLevel > 0)
            {
                string securityName = "";
                if (!string.IsNullOrEmpty(theItem.securityBoxGUID))
                {
                    qsBox secureBox = theItem.Parent.theProject.boxes.FirstOrDefault(n => n.GUID == theItem.securityBoxGUID);
                    if (secureBox != null)
                    {
                        securityName = "[" + secureBox.Name + "].[" + secureBox.Name + "]." + secureBox.signinSecureCol + " = " + theItem.securityLevel;
                    }
                    else
                    {
                        logger.logError("item [" + theItem.Name + "] has no security lockout, this may be an error");
                    }
                }
                reply = "<!-- security wrapper item " + securityName + " -->" + reply + "<!-- end security wrapper -->";
            }

            return reply;
        }

        /// <summary>
        /// Builds a text input named after the item. forEdit true prefills it from the PHP $row for
        /// editing; false uses the configured default.
        /// </summary>
        public override string addInputCell(bool forEdit)
        {
            string inputCell = "<input type='text' name='" + theItem.Name + "' id='" + theItem.Name + "' size='" + theItem.inputSize + "'";
            if (theItem.autoComplete)
            {
                // Autocomplete script is added only for new-entry forms that are not built from
                // the edit-box template.
                if (sitePage.editBoxTemplate == false)
                {
                    if (forEdit == false)
                    {
                        dbTable myTable = theItem.Parent.theProject.dbTables.Find(n => n.GUID == theItem.Parent.sourceGUID);
                        // The snippet is read from disk on every call and its placeholders are
                        // filled. Each autocomplete field therefore appends its own copy to
                        // validatorJS.
                        string javaScriptSnippet = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + "\\AutoComplete.html");
                        // replace variables....
                        javaScriptSnippet = javaScriptSnippet.Replace("_TABLE_", myTable.Name);
                        javaScriptSnippet = javaScriptSnippet.Replace("_COLNAME_", theItem.Name);
                        javaScriptSnippet = javaScriptSnippet.Replace("_ZONENAME_", theItem.Parent.tableWrapperDivID + "_zone");
                        sitePage.validatorJS += javaScriptSnippet;
                    }
                }

            }
            if (!string.IsNullOrEmpty(theItem.maxInputLength))
            {
                inputCell += "   maxLength='" + theItem.maxInputLength + "'";
            }
            // Case labels are case-sensitive. "Email" falls to the default branch: it gets the
            // lower-cased class but no pattern script.
            switch (theItem.validationType)
            {
                case "none":
                    break;                              
                    case "regexp": // the editor's regular expression, tested like an email's pattern
                    case "email":
                    // Here the class is written exactly as validationType, without lower-casing.
                    inputCell += " class='"+ theItem.validationType + "'";
                    if (!string.IsNullOrEmpty(theItem.validationPattern))
                    {
                        string javaSnippet = "";
                        // Required fields use a template variant chosen by the required flag; both
                        // receive the same three substitutions.
                        if (theItem.required)
                        {
                            javaSnippet = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + "\\RegEx_Required_Testfield_template.js");
                        }
                        else
                        {
                            javaSnippet = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + "\\RegEx_Testfield_template.js");
                        }
                        // The container name is the box's wrapper div ID and the item name joined
                        // by an underscore, with ".value" appended.
                        javaSnippet = javaSnippet.Replace("__CONTAINER__ID__NAME__", theItem.Parent.tableWrapperDivID + "_" + theItem.Name + ".value");
                        javaSnippet = javaSnippet.Replace("_ALLOWEDMESSAGE_", theItem.validationErrorMsg);
                        javaSnippet = javaSnippet.Replace("_PATTERN_", theItem.validationPattern);
                        sitePage.functionsJS += javaSnippet;
                    }
                    break;
                default:
                    // Any other validation type becomes a lower-cased class name with no generated
                    // script.
                    inputCell += " class='" + theItem.validationType.ToLower() + "'";
                    break;
            }
            if (forEdit == false)
            {
                // On new-entry forms the value attribute appears only when a default is
                // configured.
                if (!string.IsNullOrEmpty(theItem.defaultValue))
                {
                    inputCell += " value='" + theItem.defaultValue + "'";
                }
            }
            else { inputCell += " value='<?php echo htmlspecialchars($row['" + theItem.Name + "'], ENT_QUOTES);?>'"; }
            // The HTML required attribute is added independently of the pattern script.
            if (theItem.required)
            {
                inputCell += " required";
            }
            inputCell = inputCell + ">";
            return (inputCell);
        }

        /// <summary>
        /// Returns one PHP statement that reads the posted field into a variable of the same name,
        /// passed through mysql_real_escape_string.
        /// </summary>
        public override string getPostVar()
        {
            return "$" + theItem.Name + " = mysql_real_escape_string($_POST['" + theItem.Name + "']);";
        }

    }
}
