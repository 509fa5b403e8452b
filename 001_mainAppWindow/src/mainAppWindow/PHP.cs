/*
 * Turns the boxes of a site project into PHP, JavaScript text and CSS for the generated pages.
 * Each override reads a snippet from the PHP snippet folder or a template layout.xml and replaces
 * its bracketed tokens with text built from the box, its items and the project. It then either
 * stores the result on the shared sitePage object or writes a *_ajax.php file into the preview
 * folder. Some sitePage fields are overwritten for each box, while phpCoreVariables, customJS,
 * overlaySize and pluginPHPActions are appended to. Snippets go into sitePage.core in front of its
 * first "?>", so core must already hold one.
 */
using A;
using DBClassLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using helpers_extensions;
namespace mainAppWindow {
	public partial class PHP : LanguageBase, ILanguageOutput {
		/// <summary>
		/// In this file these three names are read only to build a licenseValidator's productKey in
		/// getdbTableChildDataBox and getDetailBox. They are joined in the order filter file,
		/// connections file, pages file.
		/// </summary>
		private string AJAXrunFilterFile = "filtersqlTable.php";
		private string pageXML = "pages.xml", connectionsXML = "connections.xml";
		public PHP() {
		}
		/// <summary>
		/// Returns the right-hand side of a PHP assignment: an array of the GET, POST and REQUEST
		/// values for one key, ending in ";" and CRLF. The caller writes "$requestVars = " in front
		/// of it. For the key home_t1_box.php the text is array($_GET["home_t1_box.php"],
		/// $_POST["home_t1_box.php"], $_REQUEST["home_t1_box.php"]);.
		/// </summary>
		private string addLowerCaseVars(string inVar) {
			string retVal = "array($_GET[\"" + inVar + "\"], $_POST[\"" + inVar + "\"], $_REQUEST[\"" + inVar + "\"]);\r\n";
			return retVal;
		}
		/// <summary>
		/// Builds the page-side script for a table-shaped box and assigns it to sitePage.HTML,
		/// replacing what was there. The text opens a guard on evalResult and runCount, and
		/// optionally a checkSecurity block. It then adds the wrapper div, a form with a hidden
		/// items_per_page input and sitePage.filterInputs, the pager text, a boxOptions div and a
		/// getResultAsTable call, and closes every block it opened. It reads
		/// sitePage.ajaxPHPFileName, filterInputs and boxAdditionalOptions, so callers set those
		/// first; the table, query and query-card boxes call it last.
		/// </summary>
		void getResultAsTableHTML(string tableName, qsBox box, string pageName, string formName, string pagerClass, string query, string whereClause = "", string functionPrefix = "getResultAsTable_") {
			string jumpEntry = "";
			sitePage.HTML = "if(typeof(evalResult)=='undefined' || runCount > 10){";
			string securityBoxName = "";
			// The page-side security name uses the "security_js_..._jslevel_" form, while the ajax
			// files use "security_..._level_..._check". With sign-in box "members", secure column
			// "role" and level 2 it reads security_js_members_box_members_col_role_jslevel_2. A
			// positive level with no matching sign-in box leaves "pageTable".
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_js_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_jslevel_" + box.securityLevel;
				}
				sitePage.HTML += "if(checkSecurity('" + securityBoxName + "')){";
			}
			sitePage.HTML += "bodyHTML += '<div id=\"" + box.tableWrapperDivID + "_box\">';bodyHTML += '<form name=\"" + formName + "\" id=\"" + formName + "\">';bodyHTML += '<input type=\"hidden\" name=\"items_per_page\" value=\"" + box.pagerDefaultItemsPerPage + "\" />';bodyHTML += '" + sitePage.filterInputs + "</form>';";
			// Pager placement "none" skips the query, pager and jump entry, and the result call
			// gets false instead of true.
			if ( box.pagerPlacement != "none" ) {
				// Callers pass the bare clause and the WHERE keyword is added only here. The table
				// box's "price > 5;" gives the query text SELECT * FROM Products WHERE price > 5;.
				if ( !string.IsNullOrEmpty(whereClause) ) {
					whereClause = " WHERE " + whereClause;
				}
				string queryCall = "$query = \"SELECT * FROM " + tableName + whereClause + "\";";
				string pagerNextTxt = "";
				// A table name containing "ajaxQuery", in any letter case, is taken as the whole
				// query text: it goes into $query as it stands, the where clause is ignored, and
				// the pager's last argument becomes "+" instead of empty.
				if ( tableName.IndexOf("ajaxQuery", StringComparison.OrdinalIgnoreCase) != -1 ) {
					queryCall = "$query = \"" + tableName + "\";";
					pagerNextTxt = "+";
				}
				sitePage.HTML += queryCall;
				// int.Parse throws a FormatException when pagerMidRange is empty or not a whole
				// number, which stops the whole box. This page-side pager call has nine arguments:
				// the seven the table box's ajax file uses, plus the default items per page and
				// the "+" flag.
				sitePage.HTML += "$pager = new pager('" + sitePage.ajaxPHPFileName + "','" + formName + "', '" + formName + "','" + box.pagerAllowShowAll.ToString() + "'," + int.Parse(box.pagerMidRange) + ",'" + box.pagerPreTxt + "','" + box.pagerNextTxt + "'," + box.pagerDefaultItemsPerPage + ",'" + pagerNextTxt + "');";
				// The jump entry is built once and then emitted above, below or on both sides of
				// the result, according to pagerPlacement "top", "bottom" or "both".
				jumpEntry = "bodyHTML += '<div class=\"" + pagerClass + "\">" + box.pagerItemsPerPageSet + " " + box.pagerJumpTxt + " " + box.pagerPageTxt + "</div>';";
				if ( box.pagerPlacement == "top" || box.pagerPlacement == "both" ) {
					sitePage.HTML += jumpEntry;
				}
				sitePage.HTML += "bodyHTML += '<div class=\"boxOptions\">" + sitePage.boxAdditionalOptions + "</div>';";
				// The third argument names the generated PHP function as prefix, page name and
				// wrapper id. For page "home" and wrapper "t1_box" it is
				// getSortFilterTable_home_t1_box.
				sitePage.HTML += "bodyHTML += getResultAsTable(\"" + query + "\", true, \"" + functionPrefix + pageName + "_" + box.tableWrapperDivID + "\");";
				if ( box.pagerPlacement == "bottom" || box.pagerPlacement == "both" ) {
					sitePage.HTML += jumpEntry;
				}
			} else {
				sitePage.HTML += "bodyHTML += '<div class=\"boxOptions\">" + sitePage.boxAdditionalOptions + "</div>';";
				sitePage.HTML += "bodyHTML += getResultAsTable(\"" + query + "\", false, \"" + functionPrefix + pageName + "_" + box.tableWrapperDivID + "\");";
			}
			sitePage.HTML += "bodyHTML += '</div>';";
			// securityBoxName is non-empty exactly when the security block was opened above, since
			// a positive level sets at least "pageTable". So this closes that block, and the next
			// line closes the evalResult guard.
			if ( !string.IsNullOrEmpty(securityBoxName) ) {
				sitePage.HTML += "}";
			}
			sitePage.HTML += "}";
		}
		/// <summary>
		/// Brings the box's table layout into the preview and sets sitePage.CSS from it. When the
		/// chosen layout differs from the one recorded as existing, the new one is recorded, the
		/// box's preview image folder is removed and the layout's assets are copied in, so no
		/// images from the old layout remain. The layout.xml is read on every call, and its filled
		/// css replaces sitePage.CSS outright.
		/// </summary>
		private void copyTableLayoutAssets(qsBox box) {
			// Comparing existing with new means assets are copied only when the selection changes;
			// an unchanged layout keeps its folder as it is.
			if ( box.existingTableLayout != box.newTableLayout ) {
				box.existingTableLayout = box.newTableLayout;
				string imageDir = box.theProject.PreviewDirPath + "/" + box.boxImageDirName;
				DirectoryInfo imageDirInfo = new DirectoryInfo(imageDir);
				if ( imageDirInfo.Exists ) {
					imageDirInfo.Delete(true);
				}
				string assetsDir = helpers_extensions.fileDirIO.templateBoxesDir + "tables/" + box.existingTableLayout + "/assets";
				DirectoryInfo assetsDirInfo = new DirectoryInfo(assetsDir);
				if ( assetsDirInfo.Exists ) {
					helpers_extensions.fileDirIO.CopyAllFilesTo(assetsDirInfo, imageDir, false);
				}
			}
			// A layout.xml with no css element gives null here, and the Replace below then throws
			// NullReferenceException.
			XElement layout = logger.loadXML(helpers_extensions.fileDirIO.templateBoxesDir + "tables/" + box.existingTableLayout + "/layout.xml");
			string css = (string)layout.Element("css");
			css = css.Replace("[image_dir]", "./" + box.boxImageDirName + "/");
			// With image folder "products_t1" and wrapper "t1_box", "[image_dir]bg.png" becomes
			// "./products_t1/bg.png" and ".[unique_table_name] td" becomes ".t1_box td". Callers
			// that add column rules afterwards need the layout css to still hold [column_css].
			sitePage.CSS = css.Replace("[unique_table_name]", box.tableWrapperDivID);
		}
		/// <summary>
		/// Card counterpart of copyTableLayoutAssets, reading from the cards template folder. It
		/// also returns the loaded layout so the caller can read its html, items and sort elements.
		/// Path.Combine with a single argument returns that string unchanged, so the paths are
		/// plain concatenations.
		/// </summary>
		private XElement copyCardLayoutAssets(qsBox box) {
			if ( box.existingCardLayout != box.newCardLayout ) {
				box.existingCardLayout = box.newCardLayout;
				string imageDir = Path.Combine(box.theProject.PreviewDirPath + "/" + box.boxImageDirName);
				DirectoryInfo imageDirInfo = new DirectoryInfo(imageDir);
				if ( imageDirInfo.Exists ) {
					imageDirInfo.Delete(true);
				}
				string assetsDir = Path.Combine(helpers_extensions.fileDirIO.templateBoxesDir + "cards/" + box.existingCardLayout + "/assets");
				DirectoryInfo assetsDirInfo = new DirectoryInfo(assetsDir);
				if ( assetsDirInfo.Exists ) {
					helpers_extensions.fileDirIO.CopyAllFilesTo(assetsDirInfo, imageDir, false);
				}
			}
			XElement layout = logger.loadXML(helpers_extensions.fileDirIO.templateBoxesDir + "cards/" + box.existingCardLayout + "/layout.xml");
			string css = (string)layout.Element("css");
			css = css.Replace("[image_dir]", "./" + box.boxImageDirName + "/");
			sitePage.CSS = css.Replace("[unique_table_name]", box.tableWrapperDivID);
			return layout;
		}
		/// <summary>
		/// Picks the pager bar's CSS class from the two display flags. Both true gives
		/// "pagerItemsAndJump", only items per page gives "pagerItems", only the jump menu gives
		/// "pagerJump", and neither gives "pagerNone".
		/// </summary>
		private string getPagerClass(qsBox box) {
			string pagerClass = "pagerNone";
			if ( box.pagerDisplayItemsPerPage && box.pagerDisplayJumpMenu ) {
				pagerClass = "pagerItemsAndJump";
			} else if ( box.pagerDisplayItemsPerPage ) {
				pagerClass = "pagerItems";
			} else if ( box.pagerDisplayJumpMenu ) {
				pagerClass = "pagerJump";
			}
			return pagerClass;
		}
#region table file
		/// <summary>
		/// Generates a data box that lists a table or view as an HTML table. Items are ordered by
		/// the div box, and three snippets (table, sort, filter) are filled and placed in
		/// sitePage.core. Then sitePage.ajaxPHP, the CSV and XML export scripts and finally the
		/// page-side HTML are built. sitePage.formName is set before the item loop because each
		/// item's header and filter calls read it, and inlineDetails is cleared first so only what
		/// this box's items add during Display is used.
		/// </summary>
		public override void getdbTableDataBox(qsBox box, string pageName, pageDivBox divBox) {
			// Views are searched along with tables. No match makes theTable null, and reading its
			// Name two lines down throws.
			dbTable theTable = box.theProject.dbTables.Concat(box.theProject.dbViews).FirstOrDefault(x => x.GUID == box.sourceGUID);
			box.theDivBox = divBox;
			// The preview image folder name is the table name and local name, lower-cased and
			// joined by "_": Products and T1 give products_t1.
			box.boxImageDirName = theTable.Name.ToLower() + "_" + box.localName.ToLower();
			// Joins the div box's used entries to the box's items by name and orders them by the
			// entry's index. Items with no used entry are left out, and the div box decides the
			// column order.
			var displayOrder = 
				from n in divBox.pageDivBoxItemList where n.isUsed
				from it in box.items
				where n.Name == it.Name
				orderby n.index
				select it;
			List<qsItem> displayOrderList = displayOrder.ToList();
			bool showFiltering = false;
			// showFiltering turns true when at least one displayed item filters, and is then
			// handed to every item's getFilterInput.
			foreach (qsItem item in displayOrderList){
				showFiltering |= item.filterByColumn;
			}
			// The query keeps its trailing space, so with a clause it reads "select * from
			// Products  WHERE price > 5;". The ending semicolon is also kept in
			// additionalWhereClause.
			string query = "select * from " + theTable.Name + " ";

			string additionalWhereClause = "" ;
			if ( !string.IsNullOrEmpty(divBox.additionalWhereClause) ) {
				query = query + " WHERE " + divBox.additionalWhereClause + ";";
				additionalWhereClause = divBox.additionalWhereClause + ";";
			}
			// formName is page name and wrapper id, e.g. home_t1_box, and is used in the snippets.
			// sitePage.formName adds ".php" and is what the items, the pager and the page script
			// receive.
			string formName = pageName + "_" + box.tableWrapperDivID;
			sitePage.formName = formName+".php";
			sitePage.CSS = "."+formName+" { /*[box class] table specific code for Theme Drop Tool 3.0 for Dream Weaver */}";
			copyTableLayoutAssets(box);
			var fileContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbtablesubbox.php");
			var fileContents_sort = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbtablesubbox_sort.php");
			var fileContents_filter = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbtablesubbox_filter.php");
			fileContents = fileContents.Replace("[unique_table_name]",formName);
			fileContents_sort = fileContents_sort.Replace("[unique_table_name]",formName);
			fileContents_filter = fileContents_filter.Replace("[unique_table_name]",formName);
			// The caption token is filled once: the div box's override comes first, then the box's
			// own caption, and with neither the token is removed.
			if ( !string.IsNullOrEmpty(divBox.captionOverride) ) {
				fileContents = fileContents.ReplaceFirst("[table_caption]","<caption>" + divBox.captionOverride + "</caption>");
			} else if ( string.IsNullOrEmpty(box.tableCaption) ){
				fileContents = fileContents.ReplaceFirst("[table_caption]","");
			} else {
				fileContents = fileContents.ReplaceFirst("[table_caption]","<caption>" + box.tableCaption + "</caption>");
			}
			string phpVariables = "";
			string headers = "";
			string filters = "";
			string rows = "";
			string postFilters = "";
			string css = "";
			// The sort list starts with an empty "Sort by" option, and one option per sortable
			// column is appended in the loop.
			string sortOptions = "<option value=\"\">Sort by</option>";
			string sortCases = "";
			string filterCases = "";
			int columnCount = 0;
			sitePage.inlineDetails = "";
			// Each displayed item adds a CSS rule for its column. All but the three helper items
			// (Record_Count, Theme_Drop, Export_Data) also add a PHP variable, a header cell, a
			// post filter and a filter input.
			foreach (qsItem item in displayOrderList) {
				css = css + "." + box.tableWrapperDivID + "_col_" + item.Name + "{" + item.getCss() + "}";
				if ( item.Name != "Record_Count" && item.Name != "Theme_Drop" && item.Name != "Export_Data" ) {
					phpVariables += item.getPhpVariable();
					headers += item.getTableHeader(theTable, sitePage.formName, pageName);
					postFilters += item.getPostFilter(theTable);
					filters += item.getFilterInput(theTable, sitePage.formName, pageName, showFiltering);
				}
				var detail = "";
				var onItemClick = "";
				// Items that are not database columns are either a helper item or a detail link.
				// Database columns get a cell and a click handler, and unless they are
				// user-defined, also a sort option, a sort case and a filter case.
				if ( item.dbColType == false ) {
					if ( item.Name == "Record_Count" || item.Name == "Theme_Drop" || item.Name == "Export_Data" ) {
						// A helper item lowers columnCount here and the increment at the end of
						// the loop raises it again, so it takes no column. Its control goes into
						// sitePage.boxAdditionalOptions, which is appended to and not reset here.
						columnCount--;
						sitePage.boxAdditionalOptions += item.itemControl.getAdditionalItem();
					} else {
						// The detail script name is the form name with ".php" turned into "_",
						// plus "detail", e.g. home_t1_box_detail.
						item.detailJSDump = sitePage.formName.Replace(".php", "_") + "detail";
						// First throws InvalidOperationException if the div box has no entry with
						// the item's GUID.
						item.pdbi = divBox.pageDivBoxItemList.First(x => x.GUID == item.GUID);
						detail = item.itemControl.Display( columnCount );
						detail = detail.ReplaceFirst("[table_name]", theTable.Name);
					}
				} else {
					if ( !item.isUserItem ) {
						sortOptions = sortOptions + "<option value=\"" + item.Name + "\">" + item.displayName + "</option>";
						sortCases = sortCases + "case '" + item.Name + "': break;";
						// Each filter case copies one posted value into $filter, e.g.
						// if(isset($_POST['price'])){$filter['price'] = $_POST['price'];}.
						filterCases = filterCases + "if(isset($_POST['" + item.Name + "'])){$filter['" + item.Name + "'] = $_POST['" + item.Name + "'];}";
					}
					item.pdbi = divBox.pageDivBoxItemList.First(x => x.GUID == item.GUID);
					detail = item.itemControl.Display( columnCount );
					// The default click passes the column name. The master and map links below
					// replace it using the text getStrBetweenTags takes between "$" and a single
					// quote in the item's foreColor output field.
					onItemClick = " onclick=\"showDetail('" + item.Name + "');\"";
					// A master link looks up the data box built on the master table, and First
					// throws if there is none. The click changes only when a display item other
					// than the master key item is chosen. An overlay master box is added to
					// sitePage.childList.
					if ( item.pdbi.linkType == Constants.LINK_PAGE_MASTER ) {
						var theMasterBox = box.theProject.boxes.Where(x => item.pdbi.masterTableGUID == x.sourceGUID && x.BoxType == Constants.BOX_TYPE_DATA).First();
						var itemVariable = item.getOutputField("foreColor");
						var varName = itemVariable.getStrBetweenTags("$","'",false);
						if ( item.pdbi.masterDisplayItemGUID != item.pdbi.masterItemGUID && !string.IsNullOrEmpty(item.pdbi.masterDisplayItemGUID) ) {
							var masterDisplayItem = theMasterBox.items.Where(x => item.pdbi.masterDisplayItemGUID == x.GUID).First();
							onItemClick = " onclick=\"showDetail('" + varName + "','" + masterDisplayItem.Name + "');\"";
						}
						if ( item.pdbi.masterOverlay == true ) {
							sitePage.childList.Add(theMasterBox);
						}
					}
					// A map link with a map table set finds that table's data box. When a map
					// display item is set, the click passes 'map' and the display item's name to
					// showDetail.
					if ( item.pdbi.linkType == Constants.LINK_MAP_DISPLAY ) {
						if ( !string.IsNullOrEmpty(item.pdbi.mapDisplayTableGUID) ) {
							var theMapBox = box.theProject.boxes.Where(x => item.pdbi.mapDisplayTableGUID == x.sourceGUID && x.BoxType == Constants.BOX_TYPE_DATA).First();
							var itemVariable = item.getOutputField("foreColor");
							var varName = itemVariable.getStrBetweenTags("$","'",false);
							if ( !string.IsNullOrEmpty(item.pdbi.mapDisplayItemGUID) ) {
								var masterDisplayMapItem = theMapBox.items.Where(x => item.pdbi.mapToDisplayItemGUID == x.GUID).First();
								onItemClick = " onclick=\"showDetail('" + varName + "','map','" + masterDisplayMapItem.Name + "');\"";
							}
						}
					}
				}
				// An item whose control returns nothing adds no cell but still counts as a column.
				// getSecuredCell wraps the cell before [onItemClick] is filled.
				if ( !string.IsNullOrEmpty(detail) ) {
					detail = item.getSecuredCell(detail);
					rows += detail.Replace("[onItemClick]", onItemClick);
				}
				columnCount++;
			}
			string multiSelectOptions = "";
			// Multi-select needs both the div box flag and some sitePage.multipleOptions. It adds
			// a checkbox cell holding the key item's value, a header, a matching filter-row cell
			// when there are filters, and an options row spanning all columns. columnCount is
			// raised first, so four columns give colspan="5".
			if (divBox.useMultiSelect) {
				if (!string.IsNullOrEmpty(sitePage.multipleOptions)){
					columnCount++;
					rows = rows + " <td id=\"" + box.tableWrapperDivID + "_multi_select\"><input type=\"checkbox\" name=\"multi_select[]\" value=\"<?php echo $row['" + box.keyItem.Name + "']; ?>\" /></td>";
					headers += " <th >Select</th>";
					if ( !string.IsNullOrEmpty(filters) ) {
						filters += " <th >Select</th>";
					}
					multiSelectOptions = "<tr><td colspan=\"" + columnCount + "\"><select name=\"multi_select_action\">" + sitePage.multipleOptions + "</select></td></tr>";
				}
			}
			// The inline detail text gets the column count, the base query, the table name, and a
			// wrapper id made of page, table and "_detail", e.g. home_Products_detail.
			if (!string.IsNullOrEmpty(sitePage.inlineDetails)) {
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[cols]", columnCount.ToString());
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[base_table]","select * from " + theTable.Name + " ");
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[table_name]", theTable.Name);
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[table_wrapper]", pageName + "_" + theTable.Name + "_detail");
			}
			fileContents = fileContents.ReplaceFirst("[inline_detail_data_evals]", sitePage.inlineDetails);
			// ReplaceLast marks the last option as selected. That is the last sortable column, or,
			// when there is none, the "Sort by" option itself, whose value="" also ends in a quote
			// and a bracket.
			sortOptions = sortOptions.ReplaceLast("\">", "\" selected=\"selected\">");
			fileContents_sort = fileContents_sort.ReplaceFirst("[sort_options]", sortOptions);
			fileContents_sort = fileContents_sort.Replace("[php_core_variables_sort]", sitePage.phpCoreVariables);
			fileContents_sort = fileContents_sort.ReplaceFirst("[sort_cases]", sortCases);
			// Each Insert lands in front of the first "?>" in sitePage.core, so the sort snippet,
			// the filter snippet and the table snippet end up in that order. If core has no "?>",
			// IndexOf gives -1 and Insert throws ArgumentOutOfRangeException.
			sitePage.core = sitePage.core.Insert( sitePage.core.IndexOf("?>"),fileContents_sort + "\r\n");
			fileContents_filter = fileContents_filter.Replace("[php_core_variables_sort]", sitePage.phpCoreVariables);
			// The filter snippet reuses the [sort_cases] token for the filter cases.
			fileContents_filter = fileContents_filter.ReplaceFirst("[sort_cases]", filterCases);
			sitePage.core = sitePage.core.Insert( sitePage.core.IndexOf("?>"),fileContents_filter + "\r\n");
			sitePage.CSS = sitePage.CSS.Replace("[column_css]", css);
			// A filter row closes the header row and opens a filterRow, so headers and filters go
			// into [table_headers] together.
			if ( !string.IsNullOrEmpty(filters) ) {
				filters = "</tr><tr class=\"filterRow\">" + filters;
			}
			fileContents = fileContents.Replace("[php_core_variables]", sitePage.phpCoreVariables + sitePage.remapped_phpCoreVariables);
			fileContents = fileContents.Replace("[php_variables]", phpVariables);
			fileContents = fileContents.Replace("[table_headers]", headers + filters);
			fileContents = fileContents.Replace("[table_rows]", rows);
			fileContents = fileContents.Replace("[multi_select_options]", multiSelectOptions);
			sitePage.core = sitePage.core.Insert( sitePage.core.IndexOf("?>"),fileContents + "\r\n");

			// The ajax file name is page, wrapper and "_ajax.php", e.g. home_t1_box_ajax.php. The
			// pager text and getResultAsTableHTML read it, so it is set before both.
			sitePage.ajaxPHPFileName = pageName + "_" + box.tableWrapperDivID + "_ajax.php";
			string securityBoxName = "";
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + box.securityLevel + "_check";
				}
			}
			string pagerHtml = "";
			// Both export scripts start from the same prefix of include, page, security, cascade
			// filter and post filters. They then run the box query, with its where clause, through
			// exportCSV or exportXML under the name page_wrapper.
			sitePage.ajaxPHP = "<?php include('config.php'); $page = '" + sitePage.pagename + "'; $security = '" + securityBoxName + "';\r\n" + sitePage.cascadeFilter + "\r\n" + postFilters + "\r\n";
			sitePage.export_csv = sitePage.ajaxPHP;
			sitePage.export_csv = sitePage.export_csv + "$exportQuery = \"" + query + "\"; exportCSV($exportQuery, '" + pageName + "_" + box.tableWrapperDivID + "'); ?>";
			sitePage.export_xml = sitePage.ajaxPHP + "$exportQuery = \"" + query + "\"; exportXML($exportQuery, '" + pageName + "_" + box.tableWrapperDivID + "'); ?>";
			sitePage.ajaxPHP = "<?php include('config.php'); $page = '" + sitePage.pagename + "'; $security = '" + securityBoxName + "';\r\n" + sitePage.cascadeFilter + "\r\n" + postFilters + "\r\n";
			// With no extra clause the ajax query still carries " WHERE 1=1", giving SELECT * FROM
			// Products  WHERE 1=1.
			string whereAddition = " WHERE 1=1";
			if ( !string.IsNullOrEmpty(additionalWhereClause) ) {
				whereAddition = " WHERE " + additionalWhereClause;
			}
			sitePage.ajaxPHP = sitePage.ajaxPHP + "$query = \"SELECT * FROM " + theTable.Name + " " + whereAddition + "\";\r\n";
			if ( box.pagerPlacement != "none" ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$pager = new pager('" + sitePage.ajaxPHPFileName + "','" + sitePage.formName + "', '" + sitePage.formName + "','" + box.pagerAllowShowAll.ToString() + "'," + int.Parse(box.pagerMidRange) + ",'" + box.pagerPreTxt + "','" + box.pagerNextTxt + "');\r\n";
				pagerHtml = "echo '<div class=\"" + getPagerClass(box) + "\">" + box.pagerItemsPerPageSet + " " + box.pagerJumpTxt + " " + box.pagerPageTxt + "</div>';";
				// The page script registers the pager only when one is shown.
				sitePage.customJS = sitePage.customJS + "registerPager('" + sitePage.formName + "','" + box.tableWrapperDivID + "');\r\n";
			}
			sitePage.ajaxPHP = sitePage.ajaxPHP + "$requestVars = " + addLowerCaseVars(sitePage.formName);
			if ( box.pagerPlacement == "top" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			// The PHP block is closed so the helper items' HTML goes out as it is, then reopened
			// for the result call.
			sitePage.ajaxPHP += "?>" + sitePage.boxAdditionalOptions + "<?php ";
			if ( box.pagerPlacement != "none" ) {
				// The ajax result call gets $pager or null depending on placement, and a function
				// name of page and wrapper with no prefix.
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", $pager, \"" + pageName + "_" + box.tableWrapperDivID + "\");";
			} else {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", null, \"" + pageName + "_" + box.tableWrapperDivID + "\");";
			}
			if ( box.pagerPlacement == "bottom" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			sitePage.ajaxPHP += "\r\n?>";
			// The page-side part is built last and overwrites sitePage.HTML. It uses the table
			// name and the bare extra clause with its semicolon, under the getSortFilterTable_
			// prefix.
			getResultAsTableHTML( theTable.Name, box, pageName, sitePage.formName, getPagerClass(box), query, additionalWhereClause, "getSortFilterTable_" );
		}
		/// <summary>
		/// Generates a data box that shows each row of a table or view as a card. In the card
		/// layout's html, each layout item's token is filled from the box item mapped to it, or
		/// else from the layout default. The filled snippet is kept in sitePage.tempDetailHTML
		/// rather than core. Then the ajax script, with a cardPager, an optional sort box and the
		/// filter inputs, is built, and the page-side script is written here directly rather than
		/// by getResultAsTableHTML.
		/// </summary>
		public override void getdbCardDataBox(qsBox box, string pageName, pageDivBox divBox) {
			dbTable theTable = box.theProject.dbTables.Concat(box.theProject.dbViews).FirstOrDefault(x => x.GUID == box.sourceGUID);
			box.theDivBox = divBox;
			// Card boxes name their image folder with "_card_", e.g. products_card_c1, so card
			// assets sit apart from a table box's folder.
			box.boxImageDirName = theTable.Name.ToLower() + "_card_" + box.localName.ToLower();
			XElement layout = copyCardLayoutAssets(box);
			string fileContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbcardsubbox.php");
			fileContents = fileContents.Replace("[unique_table_name]", pageName + "_" + box.tableWrapperDivID);
			// Replace swaps every token, so once an override caption is in, the box-caption branch
			// below finds no token left.
			if ( !string.IsNullOrEmpty(divBox.captionOverride) ) {
				fileContents = fileContents.Replace("[table_caption]", "<caption>" + divBox.captionOverride + "</caption>");
			}
			if ( string.IsNullOrEmpty(box.tableCaption) ) {
				fileContents = fileContents.Replace("[table_caption]", "");
			} else {
				fileContents = fileContents.Replace("[table_caption]", "<caption>" + box.tableCaption + "</caption>");
			}
			string cardHTML = (string)layout.Element("html");
			cardHTML = cardHTML.Replace("[img_dir]", "./" + box.boxImageDirName + "/");
			string formName = pageName + "_" + box.tableWrapperDivID + ".php";
			bool hasSorting = false;
			string postFilters = "";
			var layoutItems = layout.Element("items").Descendants("item");
			// Each layout item names a mapping whose token is that name in square brackets, so
			// "title" gives [title]. The box item whose cardLayoutMapping equals the name fills
			// it. Without such an item the layout default goes in, with [img_dir] made relative to
			// the box's folder.
			foreach ( XElement layoutItem in layoutItems ) {
				string mapping = (string)layoutItem.Element("name");
				string token = "[" + mapping + "]";
				string defaultValue = (string)layoutItem.Element("default");
				qsItem item = box.items.Find(x => x.cardLayoutMapping == mapping);
				if ( item == null ) {
					cardHTML = cardHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
					continue;
				}
				// Items that are not columns become links to the detail box. With page "home" and
				// wrapper "c1_box", detailPage is home_c1_detail, since only the last "_box"
				// changes, and detailJS is home_c1_box_detail.
				if ( !item.dbColType ) {
					pageDivBoxItem pdbi = divBox.pageDivBoxItemList.First(x => x.GUID == item.GUID);
					string detailPage = sitePage.pagename + "_" + item.Parent.tableWrapperDivID.ReplaceLast("_box", "_detail");
					string detailImageDir = "./" + item.Parent.boxImageDirName + "/";
					string detailJS = formName.Replace(".php", "_") + "detail";
					// A missing link key is logged and shown in a modal dialog, which holds
					// generation until it is closed. The link is still built, with an empty key.
					if ( string.IsNullOrEmpty(pdbi.linkKey) ) {
						string message = "No link key set for the detail link in box: " + item.Parent.Name + ". Please set a link key.";
						wpfMessageBox messageBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, message);
						logger.logError(message);
						messageBox.ShowDialog();
					}
					if ( item.itemType.ToLower() == "text" ) {
						// In-page links call showDetail with the detail page, the URL-encoded key
						// and the row's key value. Overlay and inline links point at the detail
						// page's .php file. Page links go to the chosen page with the project's
						// publish extension and target. Any other type leaves an HTML comment.
						switch ( pdbi.linkType ) {
							case Constants.LINK_DETAIL_INPAGE:
								cardHTML = cardHTML.Replace(token, "<a href=\"javascript:;\" onclick=\"showDetail('" + detailPage + "','" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "','" + detailJS + "');\">" + item.displayName + "</a>");
								break;
							case Constants.LINK_DETAIL_OVERLAY:
							case Constants.LINK_DETAIL_INLINE:
								cardHTML = cardHTML.Replace(token, "<a href=\"" + detailPage + ".php?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\">" + item.displayName + "</a>");
								break;
							case Constants.LINK_DETAIL_PAGE:
								cardHTML = cardHTML.Replace(token, "<a href=\"" + pdbi.linkPage + box.theProject.publishEXT + "?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\" target=\"" + pdbi.linkTarget + "\">" + item.displayName + "</a>");
								break;
							default:
								cardHTML = cardHTML.Replace(token, "<!-- unknown link type in " + item.Parent.Name + " -->");
								break;
						}
					} else if ( item.itemType.ToLower() == "image" ) {
						string imageTitle = item.imageTitle;
						// An image title can come from another item of the same box: a user item's
						// expression is parsed as PHP, and a column is echoed from its variable.
						// "(none)" or null keeps the fixed title.
						if ( item.imageTitleField != "(none)" && item.imageTitleField != null ) {
							qsItem titleItem = item.Parent.items.FirstOrDefault(x => x.Name == item.imageTitleField);
							if ( titleItem.isUserItem ) {
								imageTitle = sitePage.parseExpression(titleItem.userExpression, "php");
							} else {
								imageTitle = "<?php echo $" + titleItem.Name + "; ?>";
							}
						}
						// Width and height attributes are added only for the sizes that are set.
						string imageSize = "";
						if ( !string.IsNullOrEmpty(item.forceImageWidth) ) {
							imageSize = imageSize + " width=\"" + item.forceImageWidth + "\"";
						}
						if ( !string.IsNullOrEmpty(item.forceImageHeight) ) {
							imageSize = imageSize + " height=\"" + item.forceImageHeight + "\"";
						}
						switch ( pdbi.linkType ) {
							case Constants.LINK_DETAIL_INPAGE:
								cardHTML = cardHTML.Replace(token, "<a href=\"javascript:;\" onclick=\"showDetail('" + detailPage + "','" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "','" + detailJS + "');\"><img src=\"" + detailImageDir + "\" alt=\"" + item.imageAlt + "\" title=\"" + imageTitle + "\"" + imageSize + " /></a>");
								break;
							case Constants.LINK_DETAIL_OVERLAY:
							case Constants.LINK_DETAIL_INLINE:
								cardHTML = cardHTML.Replace(token, "<a href=\"" + detailPage + ".php?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\"><img src=\"" + detailImageDir + "\" alt=\"" + item.imageAlt + "\" title=\"" + imageTitle + "\"" + imageSize + " /></a>");
								break;
							case Constants.LINK_DETAIL_PAGE:
								cardHTML = cardHTML.Replace(token, "<a href=\"" + pdbi.linkPage + box.theProject.publishEXT + "?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\" target=\"" + pdbi.linkTarget + "\"><img src=\"" + detailImageDir + "\" alt=\"" + item.imageAlt + "\" title=\"" + imageTitle + "\"" + imageSize + " /></a>");
								break;
							default:
								cardHTML = cardHTML.Replace(token, "<!-- unknown image link type in " + item.Parent.Name + " -->");
								break;
						}
					}
					// Link items are finished here, so the column handling below runs only for
					// database columns.
					continue;
				}
				// Text and image columns declare a PHP variable from $row, or from the parsed
				// expression for a user item. The declaration is appended to
				// sitePage.phpCoreVariables, which keeps growing across boxes. The token then
				// echoes that variable, and for images it follows the item's imagePath.
				string varDecl;
				switch ( item.itemType.ToLower() ) {
					case "text":
						varDecl = "$" + item.VarName + " = $row['" + item.VarName + "'];\r\n";
						if ( item.isUserItem ) {
							varDecl = "$" + item.VarName + " = " + sitePage.parseExpression(item.userExpression, "php") + ";\r\n";
						}
						sitePage.phpCoreVariables += varDecl;
						cardHTML = cardHTML.Replace(token, "<?php echo $" + item.VarName + "; ?>");
						break;
					case "image":
						varDecl = "$" + item.VarName + " = $row['" + item.VarName + "'];\r\n";
						if ( item.isUserItem ) {
							varDecl = "$" + item.VarName + " = " + sitePage.parseExpression(item.userExpression, "php") + ";\r\n";
						}
						sitePage.phpCoreVariables += varDecl;
						cardHTML = cardHTML.Replace(token, item.imagePath + "<?php echo $" + item.VarName + "; ?>");
						break;
					case "button":
					case "additional":
						cardHTML = cardHTML.Replace(token, item.itemControl.getAdditionalItem());
						break;
				}
				// A token still present after the switch, such as one for an item type the switch
				// does not handle, gets the layout default. For handled types the token is already
				// gone and this does nothing.
				cardHTML = cardHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
			}
			// Sort options come from every box item marked for sorting, not only mapped ones.
			// castAsDecimal puts CAST(price AS DECIMAL) in data-sort, so the column is compared as
			// a number.
			string sortOptions = "<option value=\"\">Sort by</option>";
			List<qsItem> sortItems = box.items.FindAll(x => x.sortByColumn).ToList();
			foreach ( qsItem item in sortItems ) {
				hasSorting = true;
				string sortColumn = item.Name;
				if ( item.castAsDecimal ) {
					sortColumn = "CAST(" + item.Name + " AS DECIMAL)";
				}
				sortOptions = sortOptions + "<option value=\"" + item.Name + "\" data-sort=\"" + sortColumn + "\">" + item.Name + "</option>";
			}
			string filterInputs = "";
			List<qsItem> filterItems = box.items.FindAll(x => x.filterByColumn).ToList();
			foreach ( qsItem item in filterItems ) {
				postFilters += item.getCardPostFilter(theTable);
				filterInputs += item.getCardFilterInput(theTable, formName, pageName);
			}
			// The filter inputs are wrapped in a cardFilters div only when there are any.
			if ( !string.IsNullOrEmpty(filterInputs) ) {
				filterInputs = "<div class=\"cardFilters\">" + filterInputs + "</div>";
			}
			fileContents = fileContents.Replace("[php_core_variables]", sitePage.phpCoreVariables);
			fileContents = fileContents.Replace("[card_html]", cardHTML);
			// An empty cards-per-row value is logged and set to "3" on the div box itself, so the
			// value stays for later runs.
			if ( string.IsNullOrEmpty(divBox.cardsPerRow) ) {
				logger.logError("Cards per row not set: " + divBox.cardsPerRow);
				divBox.cardsPerRow = "3";
			}
			fileContents = fileContents.Replace("[cards_per_row]", divBox.cardsPerRow);
			sitePage.tempDetailHTML = fileContents;
			string query = "select * from " + theTable.Name + " ";
			string additionalWhereClause = "";
			if ( !string.IsNullOrEmpty(divBox.additionalWhereClause) ) {
				query = query + " WHERE " + divBox.additionalWhereClause + ";";
				additionalWhereClause = divBox.additionalWhereClause + ";";
			}
			// Card boxes register their pager on the page script whatever the pager placement.
			sitePage.customJS = sitePage.customJS + "registerPager('" + formName + "','" + box.tableWrapperDivID + "');\r\n";
			sitePage.ajaxPHPFileName = pageName + "_" + box.tableWrapperDivID + "_ajax.php";
			string securityBoxName = "";
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + box.securityLevel + "_check";
				}
			}
			string whereAddition = " WHERE 1=1";
			if ( !string.IsNullOrEmpty(additionalWhereClause) ) {
				whereAddition = " WHERE " + additionalWhereClause;
			}
			string pagerHtml = "";
			// The table name is followed directly by the where text, e.g. SELECT * FROM Products
			// WHERE 1=1.
			sitePage.ajaxPHP = "<?php include('config.php'); $page = '" + sitePage.pagename + "'; $security = '" + securityBoxName + "';\r\n" + sitePage.cascadeFilter + "\r\n" + postFilters + "$query = \"SELECT * FROM " + theTable.Name + whereAddition + "\";\r\n";
			if ( box.pagerPlacement != "none" ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$pager = new pager('" + sitePage.ajaxPHPFileName + "','" + formName + "', '" + formName + "','" + box.pagerAllowShowAll.ToString() + "'," + int.Parse(box.pagerMidRange) + ",'" + box.pagerPreTxt + "','" + box.pagerNextTxt + "');\r\n";
				pagerHtml = "echo '<div class=\"" + getPagerClass(box) + "\">" + box.pagerItemsPerPageSet + " " + box.pagerJumpTxt + " " + box.pagerPageTxt + "</div>';";
			}
			// The cardPager gets sitePage.filterInputs, the page's filter text rather than the
			// local filterInputs built above. Its single quotes are escaped because it sits inside
			// a single-quoted PHP string.
			sitePage.ajaxPHP = sitePage.ajaxPHP + "$cards = new cardPager('" + formName + "', '" + sitePage.filterInputs.Replace("'", "\\'") + "');\r\n";
			string sortHtml = "";
			// A sort box appears only when some item sorts and the div box shows sorting. The
			// layout's sort element supplies its HTML, with the options and two onclick calls
			// whose quotes are written as &quot; so they fit inside an attribute.
			if ( hasSorting ) {
				if ( divBox.displaySorting ) {
					sortHtml = layout.Element("sort") == null ? "" : (string)layout.Element("sort");
					sortHtml = "<div class=\"sortBox\">" + sortHtml + "</div>";
					if ( !string.IsNullOrEmpty(sortHtml) ) {
						sortHtml = sortHtml.Replace("[sort_options]", sortOptions);
						string sortLink = "sortCards(&quot;" + sitePage.ajaxPHPFileName + "&quot;,&quot;" + formName + "&quot;,&quot;" + formName + "&quot;);";
						sortHtml = sortHtml.Replace("[sort_asc]", sortLink);
						sortLink = "sortCardsDesc(&quot;" + sitePage.ajaxPHPFileName + "&quot;,&quot;" + formName + "&quot;,&quot;" + formName + "&quot;);";
						sortHtml = sortHtml.Replace("[sort_desc]", sortLink);
					}
				}
			}
			if ( box.pagerPlacement == "top" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			// The sortWrap div is echoed even when no sort box was made.
			sitePage.ajaxPHP = sitePage.ajaxPHP + "echo '<div class=\"sortWrap\">" + sortHtml + "</div>';";
			sitePage.ajaxPHP += "?>" + filterInputs + "<?php ";
			if ( box.pagerPlacement != "none" ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", $cards, $pager, \"" + pageName + "_" + box.tableWrapperDivID + "\");";
			} else {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", $cards, null, \"" + pageName + "_" + box.tableWrapperDivID + "\");";
			}
			if ( box.pagerPlacement == "bottom" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			sitePage.ajaxPHP += "\r\n?>";
			// The page-side script is rebuilt here with the same guard, security block and pager
			// handling as getResultAsTableHTML. It differs by using a cards_per_page input and the
			// getSortFilterCards_ prefix.
			sitePage.HTML = "if(typeof(evalResult)=='undefined' || runCount > 10){";
			securityBoxName = "";
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_js_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_jslevel_" + box.securityLevel;
				}
				sitePage.HTML += "if(checkSecurity('" + securityBoxName + "')){";
			}
			sitePage.HTML = sitePage.HTML + "bodyHTML += '<div id=\"" + box.tableWrapperDivID + "_cards\">';bodyHTML += '<form name=\"" + formName + "\" id=\"" + formName + "\">';bodyHTML += '<input type=\"hidden\" name=\"cards_per_page\" value=\"" + box.pagerDefaultItemsPerPage + "\" /></form>';";
			if ( box.pagerPlacement != "none" ) {
				// additionalWhereClause gets its WHERE only inside the pager branch, which is the
				// only place the page query is written.
				if ( !string.IsNullOrEmpty(additionalWhereClause) ) {
					additionalWhereClause = " WHERE " + additionalWhereClause;
				}
				sitePage.HTML = sitePage.HTML + "$query = \"SELECT * FROM " + theTable.Name + " " + additionalWhereClause + "\";$pager = new pager('" + sitePage.ajaxPHPFileName + "','" + formName + "', '" + formName + "','" + box.pagerAllowShowAll.ToString() + "'," + int.Parse(box.pagerMidRange) + ",'" + box.pagerPreTxt + "','" + box.pagerNextTxt + "'," + box.pagerDefaultItemsPerPage + ");";
				pagerHtml = "bodyHTML += '<div class=\"" + getPagerClass(box) + "\">" + box.pagerItemsPerPageSet + " " + box.pagerJumpTxt + " " + box.pagerPageTxt + "</div>';";
				if ( box.pagerPlacement == "top" || box.pagerPlacement == "both" ) {
					sitePage.HTML += pagerHtml;
				}
				sitePage.HTML = sitePage.HTML + "bodyHTML += getResultAsTable(\"" + query + "\", true, \"getSortFilterCards_" + pageName + "_" + box.tableWrapperDivID + "\");";
				if ( box.pagerPlacement == "bottom" || box.pagerPlacement == "both" ) {
					// A bottom pager is followed by a line break.
					sitePage.HTML = sitePage.HTML + pagerHtml + "bodyHTML += '<br />';";
				}
			} else {
				sitePage.HTML = sitePage.HTML + "bodyHTML += getResultAsTable(\"" + query + "\", false, \"getSortFilterCards_" + pageName + "_" + box.tableWrapperDivID + "\");";
			}
			sitePage.HTML += "bodyHTML += '</div>';";
			if ( !string.IsNullOrEmpty(securityBoxName) ) {
				sitePage.HTML += "}";
			}
			sitePage.HTML += "}";
		}
		#endregion
#region query file
		/// <summary>
		/// Generates a table box over a saved query. The div box's used entries give the columns by
		/// name, headers come from getQueryHeader, and CSS and variables use each item's VarName.
		/// The table and sort snippets go into sitePage.core, then the ajax script is built from
		/// the query text, and getResultAsTableHTML builds the page-side part.
		/// </summary>
		public override void getdbQueryDataBox(qsBox box, string pageName, pageDivBox divBox) {
			qsQuery theQuery = box.theProject.dbQueries.Find(x => x.GUID == box.sourceGUID);
			box.theDivBox = divBox;
			box.boxImageDirName = theQuery.Name.ToLower() + "_query";
			var displayOrder = 
				from it in divBox.pageDivBoxItemList
				where it.isUsed
				orderby it.index
				select it;
			// Find returns null when no box item has the entry's name. That null goes into the
			// list and throws NullReferenceException at its first use in the loop below.
			List<qsItem> displayOrderList = new List<qsItem>();
			foreach ( pageDivBoxItem pdbi in displayOrder ) {
				displayOrderList.Add(box.items.Find(x => x.Name == pdbi.Name));
			}
			string formName = pageName + "_" + box.tableWrapperDivID + ".php";
			sitePage.CSS = "." + pageName + "_" + box.tableWrapperDivID + " { /*[box class] table specific code for Theme Drop Tool 3.0 for Dream Weaver */}";
			copyTableLayoutAssets(box);
			var fileContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbtablesubbox.php");
			fileContents = fileContents.Replace("[unique_table_name]", pageName + "_" + box.tableWrapperDivID);
			if ( !string.IsNullOrEmpty(divBox.captionOverride) ) {
				fileContents = fileContents.Replace("[table_caption]", "<caption>" + divBox.captionOverride + "</caption>");
			} else if ( string.IsNullOrEmpty(box.tableCaption) ) {
				fileContents = fileContents.Replace("[table_caption]", "");
			} else {
				fileContents = fileContents.Replace("[table_caption]", "<caption>" + box.tableCaption + "</caption>");
			}
			string phpVariables = "";
			string headers = "";
			string rows = "";
			string css = "";
			int columnCount = 0;
			sitePage.inlineDetails = "";
			foreach (qsItem item in displayOrderList) {
				css = css + "." + box.tableWrapperDivID + "_col_" + item.VarName + "{" + item.getCss() + "}";
				phpVariables += item.getPhpVariable();
				headers += item.getQueryHeader(theQuery, formName, pageName);
				string detail = "";
				string onItemClick = "";
				// A non-column item becomes a detail link only when a query named by
				// box.queryDetailsBoxName exists; otherwise it adds no cell.
				if ( item.dbColType == false ) {
					qsQuery detailQuery = box.theProject.dbQueries.Where(x => x.Name == box.queryDetailsBoxName).FirstOrDefault();
					if ( detailQuery != null ) {
						item.detailJSDump = detailQuery.Name + "_detail";
						item.pdbi = divBox.pageDivBoxItemList.First(x => x.GUID == item.GUID);
						detail = item.itemControl.Display( columnCount );
						detail = detail.ReplaceFirst("[table_name]", theQuery.Name);
					}
				} else {
					item.pdbi = divBox.pageDivBoxItemList.First(x => x.GUID == item.GUID);
					detail = item.itemControl.Display( columnCount );
					onItemClick = " onclick=\"showDetail('" + item.VarName + "');\"";
					// Unlike the table box, an overlay master here is only added to childList and
					// keeps the default click. Without overlay, the click may pass the master
					// display item.
					if ( item.pdbi.linkType == Constants.LINK_PAGE_MASTER ) {
						var theMasterBox = box.theProject.boxes.Where(x => item.pdbi.masterTableGUID == x.sourceGUID && x.BoxType == Constants.BOX_TYPE_DATA).First();
						if ( item.pdbi.masterOverlay ) {
							sitePage.childList.Add(theMasterBox);
						} else {
							var itemVariable = item.getOutputField("foreColor");
							var varName = itemVariable.getStrBetweenTags("$","'",false);
							if ( item.pdbi.masterDisplayItemGUID != item.pdbi.masterItemGUID && !string.IsNullOrEmpty(item.pdbi.masterDisplayItemGUID) ) {
								var masterDisplayItem = theMasterBox.items.Where(x => item.pdbi.masterDisplayItemGUID == x.GUID).First();
								onItemClick = " onclick=\"showDetail('" + varName + "','" + masterDisplayItem.Name + "');\"";
							}
						}
					}
					if ( item.pdbi.linkType == Constants.LINK_MAP_DISPLAY ) {
						if ( !string.IsNullOrEmpty(item.pdbi.mapDisplayTableGUID) ) {
							var theMapBox = box.theProject.boxes.Where(x => item.pdbi.mapDisplayTableGUID == x.sourceGUID && x.BoxType == Constants.BOX_TYPE_DATA).First();
							var itemVariable = item.getOutputField("foreColor");
							var varName = itemVariable.getStrBetweenTags("$","'",false);
							if ( !string.IsNullOrEmpty(item.pdbi.mapDisplayItemGUID) ) {
								var masterDisplayMapItem = theMapBox.items.Where(x => item.pdbi.mapToDisplayItemGUID == x.GUID).First();
								onItemClick = " onclick=\"showDetail('" + varName + "','map','" + masterDisplayMapItem.Name + "');\"";
							}
						}
					}
				}
				if ( !string.IsNullOrEmpty(detail) ) {
					detail = item.getSecuredCell(detail);
					rows += detail.Replace("[onItemClick]", onItemClick);
				}
				columnCount++;
			}
			string query = theQuery.queryStr;
			// Inline details take the detail query as their base text. When it contains "where" in
			// any case, only the text getStrBetweenTagsNoCase returns from the start up to " WHERE
			// " is used.
			if (!string.IsNullOrEmpty(sitePage.inlineDetails)) {
				qsQuery detailQuery = box.theProject.dbQueries.Find(x => x.Name == box.queryDetailsBoxName);
				string detailQueryStr = detailQuery.queryStr;
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[cols]", columnCount.ToString());
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[table_name]", theQuery.Name);
				int wherePos = detailQueryStr.IndexOf("where", StringComparison.OrdinalIgnoreCase);
				if ( wherePos == -1 ) {
					sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[base_table]", detailQueryStr);
				} else {
					sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[base_table]", detailQueryStr.getStrBetweenTagsNoCase("", " WHERE ", false));
				}
				sitePage.inlineDetails = sitePage.inlineDetails.ReplaceFirst("[table_wrapper]", pageName + "_" + detailQuery.Name + "_detail");
			}
			fileContents = fileContents.ReplaceFirst("[inline_detail_data_evals]", sitePage.inlineDetails);
			sitePage.CSS = sitePage.CSS.Replace("[column_css]", css);
			fileContents = fileContents.Replace("[php_core_variables]", sitePage.phpCoreVariables + sitePage.remapped_phpCoreVariables);
			fileContents = fileContents.Replace("[php_variables]", phpVariables);
			fileContents = fileContents.Replace("[table_headers]", headers);
			fileContents = fileContents.Replace("[table_rows]", rows);
			// the table snippet shows the box's sort list (getSortOptions_) and the runtime checks a posted sort with getSort_:
			// a query box gets them from dbtablesubbox_sort.php as a data box does, over the query's columns; it has no multi-select
			string querySortOptions = "<option value=\"\">Sort by</option>";
			string querySortCases = "";
			// Sorting covers the displayed database columns that are not user items, keyed by
			// VarName.
			foreach ( qsItem item in displayOrderList.Where(x => x.dbColType && !x.isUserItem) ) {
				querySortOptions += "<option value=\"" + item.VarName + "\">" + item.displayName + "</option>";
				querySortCases += "case '" + item.VarName + "': break;";
			}
			string querySort = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbtablesubbox_sort.php");
			querySort = querySort.Replace("[unique_table_name]", pageName + "_" + box.tableWrapperDivID).ReplaceFirst("[sort_options]", querySortOptions);
			querySort = querySort.Replace("[php_core_variables_sort]", sitePage.phpCoreVariables).ReplaceFirst("[sort_cases]", querySortCases);
			sitePage.core = sitePage.core.Insert( sitePage.core.IndexOf("?>"),querySort + "\r\n");
			// Query boxes have no multi-select, so this token is cleared.
			fileContents = fileContents.Replace("[multi_select_options]", "");
			sitePage.core = sitePage.core.Insert( sitePage.core.IndexOf("?>"),fileContents + "\r\n");
			sitePage.ajaxPHPFileName = pageName + "_" + box.tableWrapperDivID + "_ajax.php";
			string securityBoxName = "";
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + box.securityLevel + "_check";
				}
			}
			string pagerHtml = "";
			sitePage.ajaxPHP = "<?php include('config.php'); $page = '" + sitePage.pagename + "'; $security = '" + securityBoxName + "';\r\n";
			// For a plain query, the ajax query is SELECT * FROM followed by the text
			// getStrBetweenTagsNoCase finds after " FROM ", so the saved query's own column list
			// is not used.
			string queryFrom = query.getStrBetweenTagsNoCase(" FROM ", "", false);
			bool isPlainQuery = true;
			string pagerNextTxt = "";
			// Query text containing "ajaxQuery" is used whole instead, and the pager gets "+" as
			// its last argument.
			if ( query.IndexOf("ajaxQuery", StringComparison.OrdinalIgnoreCase) != -1 ) {
				queryFrom = query;
				isPlainQuery = false;
				pagerNextTxt = "+";
			}
			// tableName is taken before the closing quote and semicolon are added. It goes to
			// getResultAsTableHTML with an empty where clause, which puts it after SELECT * FROM
			// on the page side as well.
			string tableName = queryFrom;
			queryFrom += "\";\r\n";
			if ( isPlainQuery ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$query = \"SELECT * FROM " + queryFrom;
			} else {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$query = \"" + queryFrom;
			}
			if ( box.pagerPlacement != "none" ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$pager = new pager('" + sitePage.ajaxPHPFileName + "','" + formName + "', '" + formName + "','" + box.pagerAllowShowAll.ToString() + "'," + int.Parse(box.pagerMidRange) + ",'" + box.pagerPreTxt + "','" + box.pagerNextTxt + "','" + pagerNextTxt + "');";
				pagerHtml = "echo '<div class=\"" + getPagerClass(box) + "\">" + box.pagerItemsPerPageSet + " " + box.pagerJumpTxt + " " + box.pagerPageTxt + "</div>';";
				sitePage.customJS = sitePage.customJS + "registerPager('" + formName + "','" + box.tableWrapperDivID + "');\r\n";
			}
			if ( box.pagerPlacement == "top" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			if ( box.pagerPlacement != "none" ) {
				// The ajax result call is named with the getSortFilterQuery_ prefix, the page name
				// and the wrapper id.
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", $pager, \"getSortFilterQuery_" + pageName + "_" + box.tableWrapperDivID + "\");";
			} else {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", null, \"getSortFilterQuery_" + pageName + "_" + box.tableWrapperDivID + "\");";
			}
			if ( box.pagerPlacement == "bottom" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			sitePage.ajaxPHP += "\r\n?>";
			getResultAsTableHTML(tableName, box, pageName, formName, getPagerClass(box), query, "", "getSortFilterTable_");
		}
		/// <summary>
		/// Card version of the query box. It fills the card layout as getdbCardDataBox does, but
		/// link items need a detail query named by box.queryDetailsBoxName. The ajax query comes
		/// from the saved query text as in getdbQueryDataBox. The card snippet goes to
		/// sitePage.tempDetailHTML, and getResultAsTableHTML builds the page side with the
		/// getSortFilterCards_ prefix.
		/// </summary>
		public override void getdbQueryCardDataBox(qsBox box, string pageName, pageDivBox divBox) {
			qsQuery theQuery = box.theProject.dbQueries.Find(x => x.GUID == box.sourceGUID);
			box.theDivBox = divBox;
			box.boxImageDirName = theQuery.Name.ToLower() + "_query_cards";
			XElement layout = copyCardLayoutAssets(box);
			string fileContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbcardsubbox.php");
			fileContents = fileContents.Replace("[unique_table_name]", pageName + "_" + box.tableWrapperDivID);
			if ( string.IsNullOrEmpty(box.tableCaption) ) {
				fileContents = fileContents.Replace("[table_caption]", "");
			} else {
				fileContents = fileContents.Replace("[table_caption]", "<caption>" + box.tableCaption + "</caption>");
			}
			string cardHTML = (string)layout.Element("html");
			cardHTML = cardHTML.Replace("[img_dir]", "./" + box.boxImageDirName + "/");
			string formName = pageName + "_" + box.tableWrapperDivID + ".php";
			var layoutItems = layout.Element("items").Descendants("item");
			foreach ( XElement layoutItem in layoutItems ) {
				string mapping = (string)layoutItem.Element("name");
				string token = "[" + mapping + "]";
				string defaultValue = (string)layoutItem.Element("default");
				qsItem item = box.items.Find(x => x.cardLayoutMapping == mapping);
				if ( item == null ) {
					cardHTML = cardHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
					continue;
				}
				if ( !item.dbColType ) {
					pageDivBoxItem pdbi = divBox.pageDivBoxItemList.First(x => x.GUID == item.GUID);
					qsQuery detailQuery = box.theProject.dbQueries.Where(x => x.Name == box.queryDetailsBoxName).FirstOrDefault();
					string message;
					// With no detail query the error is logged and shown in a modal dialog, and
					// the token becomes an HTML comment before the loop moves to the next layout
					// item.
					if ( detailQuery == null ) {
						message = "On page " + pageName + " the box " + box.Name + " has no detail query set.";
						wpfMessageBox noDetailBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, message);
						logger.logError(message);
						noDetailBox.ShowDialog();
						cardHTML = cardHTML.Replace(token, "<!-- no detail query -->");
						continue;
					}
					if ( string.IsNullOrEmpty(pdbi.linkKey) ) {
						message = "No link key set in box: " + item.Parent.Name + ". Please set a link key.";
						wpfMessageBox noKeyBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, message);
						logger.logError(message);
						noKeyBox.ShowDialog();
					}
					// The detail page is page name, detail query box name and "_detail",
					// lower-cased, so "home" and "OrderDetail" give home_orderdetail_detail.
					string detailPage = sitePage.pagename + "_" + item.Parent.queryDetailsBoxName + "_detail";
					detailPage = detailPage.ToLower();
					string detailImageDir = "./" + item.Parent.boxImageDirName + "/";
					string detailJS = detailQuery.Name + "_detail";
					if ( item.itemType.ToLower() == "text" ) {
						switch ( pdbi.linkType ) {
							case Constants.LINK_DETAIL_INPAGE:
								cardHTML = cardHTML.Replace(token, "<a href=\"javascript:;\" onclick=\"showDetail('" + detailPage + "','" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "','" + detailJS + "');\">" + item.displayName + "</a>");
								break;
							case Constants.LINK_DETAIL_OVERLAY:
							case Constants.LINK_DETAIL_INLINE:
								cardHTML = cardHTML.Replace(token, "<a href=\"" + detailPage + ".php?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\">" + item.displayName + "</a>");
								break;
							case Constants.LINK_DETAIL_PAGE:
								// With no link page the token first becomes an HTML comment. The
								// link on the next line then finds no token, so the comment stays
								// in the card.
								if ( string.IsNullOrEmpty(pdbi.linkPage) ) {
									message = "No link key set in box: " + item.Parent.Name + ". Please set a link page.";
									wpfMessageBox noPageBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, message);
									logger.logError(message);
									noPageBox.ShowDialog();
									cardHTML = cardHTML.Replace(token, "<!-- no link page -->");
								}
								// Page links here use ".php" rather than the project's publish
								// extension.
								cardHTML = cardHTML.Replace(token, "<a href=\"" + pdbi.linkPage + ".php?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\" target=\"" + pdbi.linkTarget + "\">" + item.displayName + "</a>");
								break;
							default:
								cardHTML = cardHTML.Replace(token, "<!-- unknown query link type in " + item.Parent.Name + " -->");
								break;
						}
					} else if ( item.itemType.ToLower() == "image" ) {
						string imageTitle = item.imageTitle;
						if ( item.imageTitleField != "(none)" && item.imageTitleField != null ) {
							qsItem titleItem = item.Parent.items.FirstOrDefault(x => x.Name == item.imageTitleField);
							if ( titleItem.isUserItem ) {
								imageTitle = sitePage.parseExpression(titleItem.userExpression, "php");
							} else {
								imageTitle = "<?php echo $" + titleItem.VarName + "; ?>";
							}
						}
						string imageSize = "";
						if ( !string.IsNullOrEmpty(item.forceImageWidth) ) {
							imageSize = imageSize + " width=\"" + item.forceImageWidth + "\"";
						}
						if ( !string.IsNullOrEmpty(item.forceImageHeight) ) {
							imageSize = imageSize + " height=\"" + item.forceImageHeight + "\"";
						}
						switch ( pdbi.linkType ) {
							case Constants.LINK_DETAIL_INPAGE:
								cardHTML = cardHTML.Replace(token, "<a href=\"javascript:;\" onclick=\"showDetail('" + detailPage + "','" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "','" + detailJS + "');\"><img src=\"" + detailImageDir + "\" alt=\"" + item.imageAlt + "\" title=\"" + imageTitle + "\"" + imageSize + " /></a>");
								break;
							case Constants.LINK_DETAIL_OVERLAY:
							case Constants.LINK_DETAIL_INLINE:
								cardHTML = cardHTML.Replace(token, "<a href=\"" + detailPage + ".php?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\"><img src=\"" + detailImageDir + "\" alt=\"" + item.imageAlt + "\" title=\"" + imageTitle + "\"" + imageSize + " /></a>");
								break;
							case Constants.LINK_DETAIL_PAGE:
								if ( string.IsNullOrEmpty(pdbi.linkPage) ) {
									message = "No link key set in box: " + item.Parent.Name + ". Please set a link page.";
									wpfMessageBox noPageBox = new wpfMessageBox("Error", wpfMessageBoxImage.Error, message);
									logger.logError(message);
									noPageBox.ShowDialog();
									cardHTML = cardHTML.Replace(token, "<!-- no link page -->");
								}
								cardHTML = cardHTML.Replace(token, "<a href=\"" + pdbi.linkPage + ".php?" + pdbi.linkKey.URLencode() + "=<?php echo urlencode($row['" + pdbi.linkKey + "']); ?>" + "\" target=\"" + pdbi.linkTarget + "\"><img src=\"" + detailImageDir + "\" alt=\"" + item.imageAlt + "\" title=\"" + imageTitle + "\"" + imageSize + " /></a>");
								break;
							default:
								cardHTML = cardHTML.Replace(token, "<!-- unknown query image link type in " + item.Parent.Name + " -->");
								break;
						}
					}
					continue;
				}
				string varDecl;
				switch ( item.itemType.ToLower() ) {
					case "text":
						varDecl = "$" + item.VarName + " = $row['" + item.VarName + "'];\r\n";
						if ( item.isUserItem ) {
							varDecl = "$" + item.VarName + " = " + sitePage.parseExpression(item.userExpression, "php") + ";\r\n";
						}
						sitePage.phpCoreVariables += varDecl;
						cardHTML = cardHTML.Replace(token, "<?php echo $" + item.VarName + "; ?>");
						break;
					case "image":
						varDecl = "$" + item.VarName + " = $row['" + item.VarName + "'];\r\n";
						if ( item.isUserItem ) {
							varDecl = "$" + item.VarName + " = " + sitePage.parseExpression(item.userExpression, "php") + ";\r\n";
						}
						sitePage.phpCoreVariables += varDecl;
						cardHTML = cardHTML.Replace(token, item.imagePath + "<?php echo $" + item.VarName + "; ?>");
						break;
					case "button":
					case "additional":
						cardHTML = cardHTML.Replace(token, item.itemControl.getAdditionalItem());
						break;
					// Item types the switch does not know take the layout default here.
					default:
						cardHTML = cardHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
						break;
				}
			}
			fileContents = fileContents.Replace("[php_core_variables]", sitePage.phpCoreVariables);
			fileContents = fileContents.Replace("[card_html]", cardHTML);
			if ( string.IsNullOrEmpty(divBox.cardsPerRow) ) {
				logger.logError("Query cards per row not set: " + divBox.cardsPerRow);
				divBox.cardsPerRow = "3";
			}
			fileContents = fileContents.Replace("[cards_per_row]", divBox.cardsPerRow);
			sitePage.tempDetailHTML = fileContents;
			// As with the data cards, the pager is registered whatever the placement.
			sitePage.customJS = sitePage.customJS + "registerPager('" + formName + "','" + box.tableWrapperDivID + "');\r\n";
			sitePage.ajaxPHPFileName = pageName + "_" + box.tableWrapperDivID + "_ajax.php";
			string securityBoxName = "";
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + box.securityLevel + "_check";
				}
			}
			string query = theQuery.queryStr;
			string queryFrom = query.getStrBetweenTagsNoCase(" FROM ", "", false);
			bool isPlainQuery = true;
			string pagerNextTxt = "";
			if ( query.IndexOf("ajaxQuery", StringComparison.OrdinalIgnoreCase) != -1 ) {
				queryFrom = query;
				isPlainQuery = false;
				pagerNextTxt = "+";
			}
			string tableName = queryFrom;
			queryFrom += "\";\r\n";
			sitePage.ajaxPHP = "<?php include('config.php'); $page = '" + sitePage.pagename + "'; $security = '" + securityBoxName + "';\r\n";
			if ( isPlainQuery ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$query = \"SELECT * FROM " + queryFrom;
			} else {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$query = \"" + queryFrom;
			}
			// This cardPager gets only the form name.
			sitePage.ajaxPHP += "$cards = new cardPager('" + formName + "');\r\n";
			string pagerHtml = "";
			if ( box.pagerPlacement != "none" ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "$pager = new pager('" + sitePage.ajaxPHPFileName + "','" + formName + "', '" + formName + "','" + box.pagerAllowShowAll.ToString() + "'," + int.Parse(box.pagerMidRange) + ",'" + box.pagerPreTxt + "','" + box.pagerNextTxt + "','" + pagerNextTxt + "');";
				pagerHtml = "echo '<div class=\"" + getPagerClass(box) + "\">" + box.pagerItemsPerPageSet + " " + box.pagerJumpTxt + " " + box.pagerPageTxt + "</div>';";
			}
			if ( box.pagerPlacement == "top" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			if ( box.pagerPlacement != "none" ) {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", $cards, $pager, \"getSortFilterQueryCards_" + pageName + "_" + box.tableWrapperDivID + "\");";
			} else {
				sitePage.ajaxPHP = sitePage.ajaxPHP + "echo getResultAsTable(\"" + query + "\", $cards, null, \"getSortFilterQueryCards_" + pageName + "_" + box.tableWrapperDivID + "\");";
			}
			if ( box.pagerPlacement == "bottom" || box.pagerPlacement == "both" ) {
				sitePage.ajaxPHP += pagerHtml;
			}
			sitePage.ajaxPHP += "\r\n?>";
			// getResultAsTableHTML overwrites sitePage.HTML with the page-side part, using the
			// getSortFilterCards_ prefix.
			getResultAsTableHTML(tableName, box, pageName, formName, getPagerClass(box), query, "", "getSortFilterCards_");
		}
#endregion
		/// <summary>
		/// Generates a table's add/edit form and writes its action script, page_wrapper_ajax.php,
		/// into the preview folder. The used items, in Index order, give the form cells, the INSERT
		/// and UPDATE text and the post-variable code. Unique columns and keys that are not
		/// auto-increment also get a duplicate check that runs before the insert. The layout CSS
		/// goes to sitePage.CSS, and the box's overlay size is appended to sitePage.overlaySize.
		/// </summary>
		public override void getAddEditBox(qsBox box) {
			sitePage.editBoxTemplate = false;
			dbTable theTable = box.theProject.dbTables.Find(x => x.GUID == box.sourceGUID);
			box.boxImageDirName = theTable.Name.ToLower() + "_" + box.localName.ToLower();
			// Edit layouts copy their assets from the edit template folder, and only when the
			// chosen layout changes.
			if ( box.existingTableLayout != box.newTableLayout ) {
				box.existingTableLayout = box.newTableLayout;
				string imageDir = box.theProject.PreviewDirPath + "/" + box.boxImageDirName;
				DirectoryInfo imageDirInfo = new DirectoryInfo(imageDir);
				if ( imageDirInfo.Exists ) {
					imageDirInfo.Delete(true);
				}
				string assetsDir = helpers_extensions.fileDirIO.templateEditDir + box.existingTableLayout + "/assets";
				DirectoryInfo assetsDirInfo = new DirectoryInfo(assetsDir);
				if ( assetsDirInfo.Exists ) {
					helpers_extensions.fileDirIO.CopyAllFilesTo( assetsDirInfo,imageDir, false );
				}
			}
			// The query is deferred, so each foreach below runs it again over the current items.
			var displayOrder = 
				from it in box.items
				where it.isUsed
				orderby it.Index
				select it;
			string formContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "addeditbox.php");
			// The snippet's name is the wrapper id without "_edit", so t1_edit becomes t1.
			formContents = formContents.Replace("[unique_table_name]", box.tableWrapperDivID.Replace("_edit", ""));
			if ( string.IsNullOrEmpty(box.tableCaption) ) {
				formContents = formContents.Replace("[table_caption]", "");
			} else {
				formContents = formContents.Replace("[table_caption]", "<caption>" + box.tableCaption + "</caption>");
			}
			if ( string.IsNullOrEmpty(box.tableEditCaption) ) {
				formContents = formContents.Replace("[table_edit_caption]", "");
			} else {
				formContents = formContents.Replace("[table_edit_caption]", "<caption>" + box.tableEditCaption + "</caption>");
			}
			string addCells = "";
			string labels = "";
			string editCells = "";
			string postVars = "";
			bool hasUpload = false;
			string uploadAdd = "";
			string uploadEdit = "";
			// The column list takes every used item, including an auto-increment key. With id
			// (auto key), name and price it reads INSERT INTO Products ( id, name, price) VALUES (
			// and then NULL,'$name','$price', after which the last comma becomes ")".
			string insertQuery = "INSERT INTO " + theTable.Name + " (";
			string updateQuery = "UPDATE " + theTable.Name + " SET ";
			// $key is a PHP variable joined into the double-quoted string, and the key column is
			// box.keyItem.
			string selectQuery = "SELECT * FROM " + theTable.Name + " WHERE " + box.keyItem.Name + " = '\".$key.\"'";
			formContents = formContents.Replace("[select_query]", selectQuery);
			string uniqueCheck = "";
			foreach ( qsItem item in displayOrder ) {
				insertQuery = insertQuery + " " + item.Name + ",";
			}
			insertQuery = insertQuery.ReplaceLast(",", ") VALUES (");
			foreach ( qsItem item in displayOrder ) {
				// && binds tighter than ||, so the check covers unique columns and keys that are
				// not auto-increment. Two such columns, name and code, give name = '".$name."' OR
				// code = '".$code."'.
				if ( item.dbColumn.isUnique || item.dbColumn.isKey && !item.dbColumn.isAutoIncrement ) {
					uniqueCheck = uniqueCheck + item.Name + " = '\".$" + item.Name + ".\"' OR ";
				}
				// An auto-increment key inserts NULL and is left out of the form, the UPDATE and
				// the post variables.
				if ( item.dbColumn.isKey && item.dbColumn.isAutoIncrement ) {
					insertQuery += "NULL,";
					continue;
				}
				updateQuery = updateQuery + " " + item.Name + " = '\".$" + item.Name + ".\"',";
				insertQuery = insertQuery + "'$" + item.Name + "',";
				string label = item.getLabelCell();
				labels += label;
				// Horizontal forms put all labels in one row and all inputs in the next. Vertical
				// forms give each item its own row with its label and input.
				if ( box.addBoxHorz ) {
					addCells += item.itemControl.addInputCell(false);
					editCells += item.itemControl.addInputCell(true);
				} else {
					addCells = addCells + "<tr>" + label;
					editCells = editCells + "<tr>" + label;
					addCells = addCells + item.itemControl.addInputCell(false) + "</tr>";
					editCells = editCells + item.itemControl.addInputCell(true) + "</tr>";
				}
				// Upload items put their post code in the upload snippets instead. Both snippets
				// are read at the first upload. Each post variable goes in front of
				// [upload_post_vars], which stays as the insertion point and is removed when the
				// action file is filled.
				if ( item.itemType != "upload" ) {
					postVars += item.itemControl.getPostVar();
				} else {
					if ( !hasUpload ) {
						uploadAdd = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "uploadadd.php");
						uploadEdit = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "uploadedit.php");
						hasUpload = true;
					}
					string postVar = item.itemControl.getPostVar();
					uploadAdd = uploadAdd.Insert(uploadAdd.IndexOf("[upload_post_vars]"), postVar);
					uploadEdit = uploadEdit.Insert(uploadEdit.IndexOf("[upload_post_vars]"), postVar);
				}
			}
			if ( box.addBoxHorz ) {
				addCells = "<tr>" + labels + "</tr><tr>" + addCells + "</tr>";
				editCells = "<tr>" + labels + "</tr><tr>" + editCells + "</tr>";
			}
			insertQuery = insertQuery.ReplaceLast(",", ")");
			insertQuery += "\";\r\n$result = runQuery($insertQuery);";
			insertQuery = "$insertQuery = \"" + insertQuery + "\r\n";
			// The last comma is dropped and the key condition added, giving e.g. UPDATE Products
			// SET  name = '".$name."', price = '".$price."' WHERE id = '".$key."'.
			updateQuery = updateQuery.ReplaceLast(",", "");
			updateQuery = updateQuery + " WHERE " + box.keyItem.Name + " = '\".$key.\"'";
			updateQuery += "\";\r\n$result = runQuery($updateQuery);";
			updateQuery = "$updateQuery = \"" + updateQuery + "\r\n";
			// The duplicate check selects rows that match any unique value, and if one exists it
			// echoes "Duplicate value:" with the fields and exits. It is placed in front of the
			// insert so it runs first.
			if ( !string.IsNullOrEmpty(uniqueCheck) ) {
				uniqueCheck = uniqueCheck.ReplaceLast(" OR ", "");
				string uniqueFields = uniqueCheck;
				uniqueCheck = "$uniqueQuery = \"SELECT * FROM " + theTable.Name + " WHERE " + uniqueCheck;
				uniqueCheck += "\";\r\n$uniqueResult = runQuery($uniqueQuery);\r\n";
				uniqueCheck = uniqueCheck + "if(rowCount($uniqueResult) > 0){ echo \"Duplicate value: " + uniqueFields + "\"; exit; }\r\n";
			}
			formContents = formContents.Replace("[table_rows]", addCells);
			formContents = formContents.Replace("[table_edit_rows]", editCells);
			string securityBoxName = "";
			// The action file's security comes from the project's data box on the same table, not
			// from this box. If no such box is found, the name stays empty.
			qsBox tableBox = box.theProject.boxes.FirstOrDefault(x => x.sourceGUID == box.sourceGUID && x.BoxType == Constants.BOX_TYPE_DATA);
			if ( tableBox != null ) {
				if ( tableBox.securityLevel > 0 ) {
					securityBoxName = "pageTable";
					if ( !string.IsNullOrEmpty(tableBox.securityBoxGUID) && tableBox.theProject.boxes.Exists(x => x.GUID == tableBox.securityBoxGUID) ) {
						var theBox = tableBox.theProject.boxes.First(x => x.GUID == tableBox.securityBoxGUID);
						securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + tableBox.securityLevel + "_check";
					}
				}
			}
			string actionFile = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "addeditaction.php");
			actionFile = actionFile.Replace("[page_name]", sitePage.pagename);
			actionFile = actionFile.ReplaceFirst("[security_name]", securityBoxName);
			actionFile = actionFile.Replace("[unique_table_name]", box.tableWrapperDivID.Replace("_edit", ""));
			// the id the form checks of its items look their inputs up under (ListMenuField, PasswordField: "#<wrapper, _box as _edit> [name=<item>]")
			actionFile = actionFile.Replace("[holder_id]", box.tableWrapperDivID.Replace("_box", "_edit"));
			actionFile = actionFile.Replace("[db_table_name]", theTable.Name);
			actionFile = actionFile.Replace("[key_column]", box.keyItem.Name);
			actionFile = actionFile.Replace("[insert_query]", uniqueCheck + insertQuery);
			actionFile = actionFile.Replace("[update_query]", updateQuery);
			actionFile = actionFile.Replace("[add_post_vars]", postVars);
			actionFile = actionFile.Replace("[add_upload_vars]", uploadAdd.Replace("[upload_post_vars]", ""));
			actionFile = actionFile.Replace("[edit_upload_vars]", uploadEdit.Replace("[upload_post_vars]", ""));
			actionFile = actionFile.Replace("[form_contents]", formContents);
			string addNewLink = "";
			// allowAddAsNew adds a submit button named add_as_new to the form.
			if ( box.allowAddAsNew ) {
				addNewLink = "<input type=\"submit\" name=\"add_as_new\" value=\"Add as new\" />";
			}
			actionFile = actionFile.ReplaceFirst("[add_as_new]", addNewLink);
			string outFile = box.theProject.PreviewDirPath + "/" + sitePage.pagename + "_" + box.tableWrapperDivID + "_ajax.php";
			helpers_extensions.fileDirIO.writeFileStream(outFile, actionFile);
			sitePage.CSS = "." + box.tableWrapperDivID + " { }";
			// An empty layout is set to "default" on the box itself before its layout.xml is read
			// from the edit template folder.
			if ( string.IsNullOrEmpty(box.newTableLayout) ) {
				box.newTableLayout = "default";
			}
			XElement layout = logger.loadXML(helpers_extensions.fileDirIO.templateEditDir + box.newTableLayout + "/layout.xml");
			string css = (string)layout.Element("css");
			css = css.Replace("[image_dir]", "./" + box.boxImageDirName + "/");
			// The layout CSS is keyed to the wrapper id with "_edit" turned into "_add".
			sitePage.CSS = css.Replace("[unique_table_name]", box.tableWrapperDivID.Replace("_edit", "_add"));
			// overlaySize is appended to, so each add/edit box adds another .overlay rule.
			sitePage.overlaySize += ".overlay {";
			if ( !string.IsNullOrWhiteSpace(box.overlayWidth) ) {
				sitePage.overlaySize = sitePage.overlaySize + " width:" + box.overlayWidth + ";";
			}
			if ( !string.IsNullOrWhiteSpace(box.overlayMinHeight) ) {
				sitePage.overlaySize = sitePage.overlaySize + " min-height:" + box.overlayMinHeight + ";";
			}
			sitePage.overlaySize += "}\r\n";
		}
		/// <summary>
		/// Generates a static editor preview of a table's form. The editor_assets folder is always
		/// emptied and refilled from the edit layout. The wrapper id is rebuilt and stored on the
		/// box, and editor.html and validator.html are written to the editor preview path.
		/// editBoxTemplate is true while the cells are built and is set back to false at the end.
		/// </summary>
		public override void generateEditorConfigBox(qsBox box) {
			sitePage.editBoxTemplate = true;
			dbTable theTable = box.theProject.dbTables.Find(x => x.GUID == box.sourceGUID);
			box.boxImageDirName = theTable.Name.ToLower() + "_" + box.localName.ToLower();
			string imageDir = box.theProject.previewEditorPath + "/editor_assets";
			DirectoryInfo imageDirInfo = new DirectoryInfo(imageDir);
			if ( imageDirInfo.Exists ) {
				imageDirInfo.Delete(true);
			}
			string assetsDir = helpers_extensions.fileDirIO.templateEditDir + box.newTableLayout + "/assets";
			DirectoryInfo assetsDirInfo = new DirectoryInfo(assetsDir);
			if ( assetsDirInfo.Exists ) {
				helpers_extensions.fileDirIO.CopyAllFilesTo( assetsDirInfo,imageDir, false );
			}
			// The wrapper id is the table's unique name plus the local name, with ";" as "_" and
			// lower-cased, so "db;Products" and "T1" give db_productst1.
			string wrapperID = theTable.uniqueName + box.localName;
			wrapperID = wrapperID.Replace(";", "_");
			wrapperID = wrapperID.ToLower();
			box.tableWrapperDivID = wrapperID;
			var displayOrder = 
				from it in box.items
				where it.isUsed
				orderby it.Index
				select it;
			string formContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "editorconfigbox.php");
			string pageContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.htmlSnippetDir + "editorconfig.html");
			formContents = formContents.Replace("[unique_table_name]", wrapperID);
			if ( string.IsNullOrEmpty(box.tableCaption) ) {
				formContents = formContents.Replace("[table_caption]", "");
			} else {
				formContents = formContents.Replace("[table_caption]", "<caption>" + box.tableCaption + "</caption>");
			}
			string cells = "";
			string labels = "";
			foreach ( qsItem item in displayOrder ) {
				// This admits every item except an auto-increment key.
				if ( !item.dbColumn.isKey || !item.dbColumn.isAutoIncrement ) {
					string label = item.getLabelCell();
					labels += label;
					if ( box.addBoxHorz ) {
						cells += item.itemControl.addInputCell(false);
					} else {
						cells = cells + "<tr>" + label;
						cells = cells + item.itemControl.addInputCell(false) + "</tr>";
					}
				}
			}
			if ( box.addBoxHorz ) {
				cells = "<tr>" + labels + "</tr><tr>" + cells + "</tr>";
			}
			// PHP openings in the cells become "<!--?php", so the static HTML page holds no live
			// PHP tags.
			cells = cells.Replace("<?php", "<!--?php");
			formContents = formContents.Replace("[table_rows]", cells);
			pageContents = pageContents.Replace("[editor_contents]", formContents);
			helpers_extensions.fileDirIO.writeFileStream(previewEditorPath + "/editor.html", pageContents);
			// The layout is read from templateBoxesDir plus "edit/", while the assets above came
			// from templateEditDir.
			XElement layout = logger.loadXML(helpers_extensions.fileDirIO.templateBoxesDir + "edit/" + box.newTableLayout + "/layout.xml");
			string css = (string)layout.Element("css");
			css = css.Replace("[image_dir]", "./editor_assets/");
			sitePage.CSS = css.Replace("[unique_table_name]", wrapperID);
			// sitePage.validatorJS is written as a single script block into validator.html.
			string validator = "<script type=\"text/javascript\">" + sitePage.validatorJS + "</script>";
			helpers_extensions.fileDirIO.writeFileStream(previewEditorPath + "/validator.html", validator);
			sitePage.editBoxTemplate = false;
		}
		/// <summary>
		/// Writes a table's delete script into the preview folder. Its security name comes from the
		/// project's data box on the same table, as in getAddEditBox. The file name turns "_box"
		/// into "_delete", so page "home" and wrapper "t1_box" give home_t1_delete_ajax.php.
		/// </summary>
		public override void getDeleteBox(qsBox box) {
			dbTable theTable = box.theProject.dbTables.Find(x => x.GUID == box.sourceGUID);
			string securityBoxName = "";
			qsBox tableBox = box.theProject.boxes.FirstOrDefault(x => x.sourceGUID == box.sourceGUID && x.BoxType == Constants.BOX_TYPE_DATA);
			if ( tableBox != null ) {
				if ( tableBox.securityLevel > 0 ) {
					securityBoxName = "pageTable";
					if ( !string.IsNullOrEmpty(tableBox.securityBoxGUID) && tableBox.theProject.boxes.Exists(x => x.GUID == tableBox.securityBoxGUID) ) {
						var theBox = tableBox.theProject.boxes.First(x => x.GUID == tableBox.securityBoxGUID);
						securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + tableBox.securityLevel + "_check";
					}
				}
			}
			string deleteFile = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "deletebox.php");
			deleteFile = deleteFile.ReplaceFirst("[security_name]", securityBoxName);
			deleteFile = deleteFile.Replace("[db_table]", theTable.Name);
			deleteFile = deleteFile.Replace("[key_column]", box.keyItem.Name);
			string outFile = box.theProject.PreviewDirPath + "/" + sitePage.pagename + "_" + box.tableWrapperDivID.Replace("_box", "_delete") + "_ajax.php";
			helpers_extensions.fileDirIO.writeFileStream(outFile, deleteFile);
		}
		/// <summary>
		/// Generates a child table shown under a master row, using only the used database columns
		/// in Index order. Their code fills dbtablechildbox.php, which is placed in sitePage.core.
		/// An ajax script that selects rows through qsWhere('child_where', $childParams) is written
		/// to the preview folder. sitePage.gettingChildDetail is true only while the items' Display
		/// calls run.
		/// </summary>
		public override void getdbTableChildDataBox(qsBox box, string pageName) {
			dbTable theTable = box.theProject.dbTables.Find(x => x.GUID == box.sourceGUID);
			licenseValidator validator = new licenseValidator();
			validator.productKey = AJAXrunFilterFile + connectionsXML + pageXML;
			validator.mode = licenseMode.Standard;
			box.boxImageDirName = theTable.Name.ToLower() + "_" + box.localName.ToLower();
			string output = "";
			List<qsItem> displayOrder = (
				from it in box.items
				where it.isUsed && it.dbColType
				orderby it.Index
				select it).ToList();
			string fileContents = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "dbtablechildbox.php");
			fileContents = fileContents.Replace("[unique_table_name]", pageName + "_" + box.tableWrapperDivID);
			fileContents = fileContents.Replace("[box_wrapper]", box.tableWrapperDivID);
			string phpVariables = "";
			string rows = "";
			string headers = "";
			int columnCount = 0;
			sitePage.gettingChildDetail = true;
			foreach ( qsItem item in displayOrder ) {
				string detail = "";
				string onItemClick = "";
				phpVariables += item.getPhpVariable();
				// Child headers get an empty form name.
				headers += item.getTableHeader(theTable, "", pageName);
				detail = item.itemControl.Display(columnCount);
				onItemClick = " onclick=\"showDetail('" + item.Name + "');\"";
				if ( !string.IsNullOrEmpty(detail) ) {
					detail = item.getSecuredCell(detail);
					rows += detail.Replace("[onItemClick]", onItemClick);
				}
				columnCount++;
			}
			sitePage.gettingChildDetail = false;
			// Validation runs once. Depending on the validator's state and hash, "<!-- unlicensed
			// -->" is put at the start of the ajax file's text, before the PHP.
			validator.validate();
			if ( !validator.isValid() && validator.state != licenseState.None ) {
				output += "<!-- unlicensed -->";
			}
			fileContents = fileContents.Replace("[php_core_variables]", sitePage.phpCoreVariables);
			fileContents = fileContents.Replace("[php_variables]", phpVariables);
			fileContents = fileContents.Replace("[table_headers]", headers);
			fileContents = fileContents.Replace("[table_rows]", rows);
			sitePage.core = sitePage.core.Insert( sitePage.core.IndexOf("?>"),fileContents + "\r\n");
			if ( !validator.isValid() && validator.state == licenseState.None && validator.expectedHash != validator.computeHash() ) {
				output += "<!-- unlicensed -->";
			}
			validator.close();
			output = output + "<?php include('config.php'); $page = '" + sitePage.pagename + "';\r\n$query = \"SELECT * FROM " + theTable.Name + " WHERE \".qsWhere('child_where', $childParams);\r\necho getResultAsTable($query, null, \"getChildTable_" + pageName + "_" + box.tableWrapperDivID + "\", $childParams);\r\n?>";
			// The file name swaps "_box" for "_child" and, unlike the other ajax files, has no
			// page name in front, so wrapper t1_box gives t1_child_ajax.php.
			helpers_extensions.fileDirIO.writeFileStream(box.theProject.PreviewDirPath + "/" + box.tableWrapperDivID.Replace("_box", "_child") + "_ajax.php", output);
		}
		// the $security a detail box's ajax file and page part set before getDetail checks it: the name its security level
		// and sign-in box give, as a data box's ajax file sets it
		private string detailSecurity(qsBox box) {
			string securityBoxName = "";
			if ( box.securityLevel > 0 ) {
				securityBoxName = "pageTable";
				if ( !string.IsNullOrEmpty(box.securityBoxGUID) && box.theProject.boxes.Exists(x => x.GUID == box.securityBoxGUID) ) {
					var theBox = box.theProject.boxes.First(x => x.GUID == box.securityBoxGUID);
					securityBoxName = "security_" + theBox.Name + "_box_" + theBox.Name + "_col_" + theBox.signinSecureCol + "_level_" + box.securityLevel + "_check";
				}
			}
			// The result is a whole PHP statement ending in CRLF. A level of 0 gives $security =
			// '';, and a positive level with no matching sign-in box gives 'pageTable'.
			return "$security = '" + securityBoxName + "';\r\n";
		}
		/// <summary>
		/// Records the new card layout as existing, empties the box's preview image folder and
		/// copies the detail layout's assets into it. It does not compare layouts itself;
		/// getDetailBox calls it only on a change or when falling back to another layout.
		/// </summary>
		private void copyDetailLayoutAssets(qsBox box) {
			box.existingCardLayout = box.newCardLayout;
			string imageDir = Path.Combine(box.theProject.PreviewDirPath + "/" + box.boxImageDirName);
			DirectoryInfo imageDirInfo = new DirectoryInfo(imageDir);
			if ( imageDirInfo.Exists ) {
				imageDirInfo.Delete(true);
			}
			string assetsDir = Path.Combine(helpers_extensions.fileDirIO.templateDetailsDir, box.existingCardLayout + "/assets");
			DirectoryInfo assetsDirInfo = new DirectoryInfo(assetsDir);
			if ( assetsDirInfo.Exists ) {
				helpers_extensions.fileDirIO.CopyAllFilesTo(assetsDirInfo, imageDir, false);
			}
		}
		/// <summary>
		/// Generates a detail box for one table row. It fills the detail layout's html from the
		/// mapped box items and wraps it in a PHP function getDetail_page_wrapper($row), kept in
		/// sitePage.tempDetailHTML. It writes an ajax script that runs the detail query through
		/// getDetail, and sets sitePage.detailHTML to the same security and query code. The
		/// function, the ajax file and the pager registration are made only when core does not
		/// already hold that function.
		/// </summary>
		public override void getDetailBox(qsBox box, string pageName, pageDivBox divBox) {
			string wrapperID = box.tableWrapperDivID;
			licenseValidator validator = new licenseValidator();
			validator.productKey = AJAXrunFilterFile + connectionsXML + pageXML;
			validator.mode = licenseMode.Standard;
			validator.validate();
			if ( !validator.isValid() && validator.state != licenseState.None ) {
				// When validation fails in a state other than None, or in None with the hash
				// mismatch checked below, the wrapper id passed to getDetail gets a leading "_".
				wrapperID = "_" + wrapperID;
			}
			dbTable theTable = box.theProject.dbTables.Find(x => x.GUID == box.sourceGUID);
			box.boxImageDirName = theTable.Name.ToLower() + "_" + box.localName.ToLower();
			if ( box.existingCardLayout != box.newCardLayout ) {
				copyDetailLayoutAssets(box);
			}
			if ( !validator.isValid() && validator.state == licenseState.None && validator.expectedHash != validator.computeHash() ) {
				wrapperID = "_" + wrapperID;
			}
			validator.close();
			// Each detail box appends its own .detailOverlay rule, holding whichever of width and
			// minimum height are set.
			sitePage.overlaySize += ".detailOverlay {";
			if ( !string.IsNullOrWhiteSpace(box.overlayWidth) ) {
				sitePage.overlaySize = sitePage.overlaySize + " width:" + box.overlayWidth + ";";
			}
			if ( !string.IsNullOrWhiteSpace(box.overlayMinHeight) ) {
				sitePage.overlaySize = sitePage.overlaySize + " min-height:" + box.overlayMinHeight + ";";
			}
			sitePage.overlaySize += "}\r\n";
			XElement layout = logger.loadXML(Path.Combine(helpers_extensions.fileDirIO.templateDetailsDir, box.existingCardLayout, "layout.xml"));
			// A layout with no css element is logged, and the first folder listed in the detail
			// template directory is used instead. It is stored as the box's new layout and its
			// assets are copied, which also records it as existing.
			if ( layout.Element("css") == null ) {
				logger.logError("Detail layout not found: " + box.existingCardLayout + ", using the first available layout.");
				List<string> layouts = helpers_extensions.fileDirIO.getDirectoriesList(helpers_extensions.fileDirIO.templateDetailsDir);
				layout = logger.loadXML(Path.Combine(helpers_extensions.fileDirIO.templateDetailsDir, layouts.First(), "layout.xml"));
				box.newCardLayout = layouts.First();
				copyDetailLayoutAssets(box);
			}
			string css = (string)layout.Element("css");
			css = css.Replace("[image_dir]", "./" + box.boxImageDirName + "/");
			sitePage.CSS = css.Replace("[unique_table_name]", box.tableWrapperDivID);
			string formName = pageName + "_" + box.tableWrapperDivID + ".php";
			string detailHTML = (string)layout.Element("html");
			detailHTML = detailHTML.Replace("[img_dir]", "./" + box.boxImageDirName + "/");
			detailHTML = detailHTML.Replace("[unique_table_name]", box.tableWrapperDivID);
			string phpOutputs = "";
			var layoutItems = layout.Element("items").Descendants("item");
			foreach ( XElement layoutItem in layoutItems ) {
				string mapping = (string)layoutItem.Element("name");
				string token = "[" + mapping + "]";
				string defaultValue = (string)layoutItem.Element("default");
				qsItem item = box.items.Find(x => x.cardLayoutMapping == mapping);
				if ( item == null ) {
					detailHTML = detailHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
					continue;
				}
				// Text and image items add the item's output-field line to phpOutputs, which
				// becomes the function's opening code. A user text item echoes its expression
				// parsed against the row.
				switch ( item.itemType.ToLower() ) {
					case "text":
						phpOutputs = phpOutputs + "\t" + item.getOutputField("value");
						string value = "<?php echo $" + item.VarName + "; ?>";
						if ( item.isUserItem ) {
							value = "<?php echo " + sitePage.parseExpression(item.userExpression, "row") + "; ?>";
						}
						detailHTML = detailHTML.Replace(token, value);
						break;
					case "image":
						phpOutputs = phpOutputs + "\t" + item.getOutputField("value");
						detailHTML = detailHTML.Replace(token, item.imagePath + "<?php echo $" + item.VarName + "; ?>");
						break;
					case "button":
					case "additional":
						detailHTML = detailHTML.Replace(token, item.itemControl.getAdditionalItem());
						break;
					default:
						detailHTML = detailHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
						break;
				}
			}
			phpOutputs = "\t$php = $row;\r\n" + phpOutputs;    // the row the user items' expressions read (getPhpVariable)
			// The detail query adds the condition qsWhere builds from $detailParams, and getDetail
			// is called with the page name and the wrapper id chosen above.
			string detailQuery = "$detailQuery = \"SELECT * FROM " + theTable.Name + " WHERE \".qsWhere('detail_where', $detailParams);\r\n$detailResult = getDetail($detailQuery, \"" + pageName + "_" + wrapperID + "\", $detailParams);\r\n";
			detailQuery = detailSecurity(box) + detailQuery;
			// Checking core stops a second detail box with the same page and wrapper from writing
			// the function, ajax file and registration again.
			if ( !sitePage.core.Contains("function getDetail_" + pageName + "_" + box.tableWrapperDivID) ) {
				sitePage.tempDetailHTML = "function getDetail_" + pageName + "_" + box.tableWrapperDivID + "($row){\r\n" + phpOutputs + "\r\n?>" + detailHTML + "<?php\r\n}\r\n";
				string ajaxOutput = "<?php include('config.php'); $page = '" + sitePage.pagename + "';\r\n" + detailQuery + "?>";
				// The ajax file swaps "_box" for "_detail", e.g. home_t1_detail_ajax.php.
				helpers_extensions.fileDirIO.writeFileStream(box.theProject.PreviewDirPath + "/" + sitePage.pagename + "_" + box.tableWrapperDivID.Replace("_box", "_detail") + "_ajax.php", ajaxOutput);
				sitePage.customJS = sitePage.customJS + "registerPager('" + formName + "','detail','" + box.tableWrapperDivID + "');\r\n";
			}
			sitePage.detailHTML = "<?php\r\n" + detailQuery + "?>";
		}
		/// <summary>
		/// Query counterpart of getDetailBox. The layout's tokens echo $row values by VarName
		/// directly, the detail query is the saved query text followed by the qsWhere condition,
		/// and the ajax file keeps the wrapper id unchanged. Assets are recopied only when the
		/// chosen layout changes, and there is no fallback for a layout.xml without css.
		/// </summary>
		public override void getQueryDetailBox(qsBox box, string pageName, pageDivBox divBox) {
			qsQuery theQuery = box.theProject.dbQueries.Find(x => x.GUID == box.sourceGUID);
			// The image folder is just the lower-cased query name.
			box.boxImageDirName = theQuery.Name.ToLower();
			if ( box.existingCardLayout != box.newCardLayout ) {
				box.existingCardLayout = box.newCardLayout;
				string imageDir = Path.Combine(box.theProject.PreviewDirPath + "/" + box.boxImageDirName);
				DirectoryInfo imageDirInfo = new DirectoryInfo(imageDir);
				if ( imageDirInfo.Exists ) {
					imageDirInfo.Delete(true);
				}
				string assetsDir = Path.Combine(helpers_extensions.fileDirIO.templateDetailsDir, box.existingCardLayout + "/assets");
				DirectoryInfo assetsDirInfo = new DirectoryInfo(assetsDir);
				if ( assetsDirInfo.Exists ) {
					helpers_extensions.fileDirIO.CopyAllFilesTo(assetsDirInfo, imageDir, false);
				}
			}
			sitePage.overlaySize += ".detailOverlay {";
			if ( !string.IsNullOrWhiteSpace(box.overlayWidth) ) {
				sitePage.overlaySize = sitePage.overlaySize + " width:" + box.overlayWidth + ";";
			}
			if ( !string.IsNullOrWhiteSpace(box.overlayMinHeight) ) {
				sitePage.overlaySize = sitePage.overlaySize + " min-height:" + box.overlayMinHeight + ";";
			}
			sitePage.overlaySize += "}\r\n";
			XElement layout = logger.loadXML(Path.Combine(helpers_extensions.fileDirIO.templateDetailsDir, box.existingCardLayout, "layout.xml"));
			string css = (string)layout.Element("css");
			css = css.Replace("[image_dir]", "./" + box.boxImageDirName + "/");
			sitePage.CSS = css.Replace("[unique_table_name]", box.tableWrapperDivID);
			string formName = pageName + "_" + box.tableWrapperDivID + ".php";
			string detailHTML = (string)layout.Element("html");
			detailHTML = detailHTML.Replace("[img_dir]", "./" + box.boxImageDirName + "/");
			detailHTML = detailHTML.Replace("[unique_table_name]", box.tableWrapperDivID);
			var layoutItems = layout.Element("items").Descendants("item");
			foreach ( XElement layoutItem in layoutItems ) {
				string mapping = (string)layoutItem.Element("name");
				string token = "[" + mapping + "]";
				string defaultValue = (string)layoutItem.Element("default");
				qsItem item = box.items.Find(x => x.cardLayoutMapping == mapping);
				if ( item == null ) {
					detailHTML = detailHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
					continue;
				}
				switch ( item.itemType.ToLower() ) {
					case "text":
						string value = "<?php echo $row['" + item.VarName + "']; ?>";
						if ( item.isUserItem ) {
							value = "<?php echo " + sitePage.parseExpression(item.userExpression, "row") + "; ?>";
						}
						detailHTML = detailHTML.Replace(token, value);
						break;
					case "image":
						detailHTML = detailHTML.Replace(token, item.imagePath + "<?php echo $row['" + item.VarName + "']; ?>");
						break;
					case "button":
					case "additional":
						detailHTML = detailHTML.Replace(token, item.itemControl.getAdditionalItem());
						break;
					default:
						detailHTML = detailHTML.Replace(token, defaultValue.Replace("[img_dir]", "./" + box.boxImageDirName + "/"));
						break;
				}
			}
			string query = theQuery.queryStr;
			// The qsWhere result follows the query text after a single space, so the saved query
			// must end at a point where a condition can follow.
			string detailQuery = "$detailQuery = \"" + query + " \".qsWhere('detail_where', $detailParams);\r\n$detailResult = getDetail($detailQuery, \"" + pageName + "_" + box.tableWrapperDivID + "\", $detailParams);\r\n";
			detailQuery = detailSecurity(box) + detailQuery;
			if ( !sitePage.core.Contains("function getDetail_" + pageName + "_" + box.tableWrapperDivID) ) {
				sitePage.tempDetailHTML = "function getDetail_" + pageName + "_" + box.tableWrapperDivID + "($row){\r\n?>" + detailHTML + "<?php\r\n}";
				string ajaxOutput = "<?php include('config.php'); $page = '" + sitePage.pagename + "';\r\n" + detailQuery + "?>";
				string outFile = box.theProject.PreviewDirPath + "/" + sitePage.pagename + "_" + box.tableWrapperDivID + "_ajax.php";
				helpers_extensions.fileDirIO.writeFileStream(outFile, ajaxOutput);
				// The registration passes the wrapper id both as the form name and as the box,
				// with 'querydetail' as the kind.
				sitePage.customJS = sitePage.customJS + "registerPager('" + box.tableWrapperDivID + "','querydetail','" + box.tableWrapperDivID + "');\r\n";
			}
			sitePage.detailHTML = "<?php\r\n" + detailQuery + "?>";
		}
		/// <summary>
		/// Writes a config file for one database connection into the preview project folder, and
		/// with withEditor also a trimmed copy into the editor folder. The snippet's include path,
		/// host, port, database, user and password tokens are filled from the connection element.
		/// </summary>
		public override void generateConfigFile(XElement conn, string outPHPfile, bool withEditor) {
			string config = helpers_extensions.fileDirIO.readFileStream(helpers_extensions.fileDirIO.phpSnippetDir + "config.php");
			string port = "";
			// A port is written as ":" plus its value, so 3307 gives ":3307". An empty Port
			// element leaves the token empty.
			if ( !conn.Element("Port").IsEmpty ) {
				port = ":" + (string)conn.Element("Port");
			}
			// Files whose name does not contain "editor" include a path from the string table,
			// with its first character dropped and backslashes turned into slashes. Editor files
			// include ../functions.php.
			if ( outPHPfile.IndexOf("editor") == -1 ) {
				config = config.Replace("[include_path]", "include_once('" + StringTable.Get(61423).Substring(1).Replace("\\", "/") + "');");
			} else {
				config = config.Replace("[include_path]", "include_once('../functions.php');");
			}
			config = config.Replace("[db_host]", (string)conn.Element("Host"));
			config = config.Replace("[db_port]", port);
			config = config.Replace("[db_name]", (string)conn.Element("Database"));
			config = config.Replace("[db_user]", (string)conn.Element("Username"));
			config = config.Replace("[db_password]", (string)conn.Element("Password"));
			helpers_extensions.fileDirIO.writeFileStream(previewProjectFolder + "/" + outPHPfile, config);
			if ( withEditor ) {
				// The editor copy keeps only the text between the two editor config markers, wraps
				// it in its own PHP tags, and is saved under the same file name.
				config = "<?php\r\n" + config.getStrBetweenTags("[editor_config_start]", "[editor_config_end]", false) + "\r\n?>";
				helpers_extensions.fileDirIO.writeFileStream(previewEditorPath + "/" + outPHPfile, config);
			}
		}
		// a menu box: its items as nested lists, each linking to a page of the project or to its own URL
		public override void getMenuBox(qsBox box, string pageName, pageDivBox divBox) {
			// Both sitePage.HTML and sitePage.CSS are replaced. The list starts from the items
			// whose parent is PHPConstants.z_root, and the orientation becomes a second class on
			// the ul.
			sitePage.HTML = "<ul class=\"qsMenu " + box.menuOrientation + "\" id=\"" + box.tableWrapperDivID + "\">" + getMenuItems(box, PHPConstants.z_root) + "</ul>";
			sitePage.CSS = "#" + box.tableWrapperDivID + " a.current { font-weight: bold; }";
		}
		/// <summary>
		/// Returns the li elements of one level, ordered by index, with each item's children found
		/// by its GUID and nested in an inner ul only when there are any. A link uses the item's
		/// URL, or its page plus the publish extension when the URL is empty. An item for the
		/// current page gets class "current", and the title attribute text is HTML-encoded.
		/// </summary>
		private string getMenuItems(qsBox box, string parent) {
			string items = "";
			foreach ( navItem item in box.navItems.Where(x => x.parent == parent).OrderBy(x => x.index) ) {
				string link = string.IsNullOrEmpty(item.URL) ? item.page + box.theProject.publishEXT : item.URL;
				string current = item.page == sitePage.pagename ? " class=\"current\"" : "";
				string target = string.IsNullOrEmpty(item.target) ? "" : " target=\"" + item.target + "\"";
				string children = getMenuItems(box, item.GUID);
				items += "<li><a href=\"" + link + "\" title=\"" + System.Net.WebUtility.HtmlEncode(item.HTMLtitle) + "\"" + target + current + ">" + item.title + "</a>" + (children == "" ? "" : "<ul>" + children + "</ul>") + "</li>";
			}
			return items;
		}
		// a sign-in box: the form of its layout, or once signed in the layout's greeting; the page signs in and out through
		// signin() of the site's runtime with the box's user table and columns
		public override void getSigninBox(qsBox box, string pageName, pageDivBox divBox) {
			// An empty layout name falls back to "default", and both layout.xml and
			// LAYOUT_REQUIREMENTS.XML are read from that sign-in template folder.
			string layoutName = string.IsNullOrEmpty(box.newCardLayout) ? "default" : box.newCardLayout;
			XElement layout = logger.loadXML(Path.Combine(helpers_extensions.fileDirIO.templateSigninDir, layoutName, "layout.xml"));
			XElement requirements = logger.loadXML(Path.Combine(helpers_extensions.fileDirIO.templateSigninDir, layoutName, "LAYOUT_REQUIREMENTS.XML"));
			// Single quotes are removed from the box name because it goes into single-quoted PHP
			// strings. The message variable also turns every non-word character into "_", so
			// "Member's Login" gives $signinMessage_Members_Login.
			string boxName = box.Name.Replace("'", "");
			string message = "$signinMessage_" + System.Text.RegularExpressions.Regex.Replace(boxName, @"\W", "_");
			string form = (string)layout.Element("html") ?? "";
			string signedIn = (string)layout.Element("signedin") ?? "";
			string css = (string)layout.Element("css") ?? "";
			// Each requirement param is resolved against the box's login values, and its [tag] is
			// replaced in both the form and the signed-in HTML.
			foreach ( XElement param in requirements.Descendants("param") ) {
				XML_ItemProperty property = new XML_ItemProperty(param, box.loginValues);
				form = form.Replace("[" + property.tag + "]", property.newValue);
				signedIn = signedIn.Replace("[" + property.tag + "]", property.newValue);
			}
			form = form.Replace("[unique_table_name]", box.tableWrapperDivID).Replace("[box_name]", boxName);
			// [user] echoes the session entry named sGroup_ plus the box name, escaped with
			// htmlspecialchars.
			signedIn = signedIn.Replace("[unique_table_name]", box.tableWrapperDivID).Replace("[box_name]", boxName).Replace("[user]", "<?php echo htmlspecialchars($_SESSION['sGroup_" + boxName + "']); ?>");
			sitePage.CSS = css.Replace("[unique_table_name]", box.tableWrapperDivID);
			// The page shows the signed-in HTML when qsSignedIn holds for the box. Otherwise it
			// shows any sign-in message through presentError, followed by the form.
			sitePage.HTML = "<?php if (qsSignedIn('" + boxName + "')) { ?>" + signedIn + "<?php } else { if (" + message + " != '') { echo presentError(" + message + "); } ?>" + form + "<?php } ?>";
			// The sign-in and sign-out pages are passed only if a page of that name exists in one
			// of the project's groups; otherwise an empty string is passed.
			List<string> pages = box.theProject.groups.SelectMany(g => g.PageList).Select(p => p.Name).ToList();
			string onPage = pages.Contains(box.signinPage) ? box.signinPage + box.theProject.publishEXT : "";
			string outPage = pages.Contains(box.signoutPage) ? box.signoutPage + box.theProject.publishEXT : "";
			// The signin() call is appended to sitePage.pluginPHPActions and stores its result in
			// the message variable the page checks above. The MD5 flag is written as PHP true or
			// false.
			sitePage.pluginPHPActions += message + " = signin('" + boxName + "', '" + box.signinTable + "', '" + box.signinUserCol + "', '" + box.signinPasswordCol + "', '" + box.signinSecureCol + "', " + (box.signinEncodedMD5 ? "true" : "false") + ", '" + onPage + "', '" + outPage + "');\r\n";
		}
		/// <summary>
		/// Builds nested div markup and CSS from a flat list of div elements, each naming its
		/// parent. For one parent it takes the children in index order and, for each, adds a CSS
		/// rule and an opening div, recurses into that child by name, adds a "_clear" div when the
		/// clear flag is set, then closes the div. indent gains a tab per level, and the results
		/// accumulate in the divClass passed in.
		/// </summary>
		private void buildDivTree(XElement divs, divClass result, string parentName, string indent) {
			indent += "\t";
			var children = divs.Elements("div").Where(x => (string)x.Element("parent") == parentName).OrderBy(x => (int)x.Element("index"));
			foreach ( XElement div in children ) {
				result.css = result.css + "." + (string)div.Element("name") + "{" + (string)div.Element("style") + "}";
				result.div = result.div + indent + "<div class=\"" + (string)div.Element("name") + "\">\r\n";
				buildDivTree(divs, result, (string)div.Element("name"), indent);
				// A div with no clear element makes this bool conversion throw.
				if ( (bool)div.Element("clear") ) {
					result.div = result.div + "<div class=\"" + (string)div.Element("name") + "_clear\"></div>";
				}
				result.div = result.div + indent + "</div>\r\n";
			}
		}
	}
}
