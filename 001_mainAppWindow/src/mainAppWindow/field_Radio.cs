/*
 * Builds the input markup for a radio-button item field by joining StringTable entries around
 * properties of theItem, the item this ItemField subclass works on. addInputCell picks one of
 * three branches: a literal option list kept in radioList, a list described by radioSelectedTable
 * and its related column settings, or a fallback that names the source table of the item's parent.
 * Inside the first two branches the forEdit flag picks the edit-form or new-entry variant.
 * Display, getAdditionalItem and getPostVar return fixed or name-based fragments and share no
 * state beyond theItem.
 */
using A;
using DBClassLibrary;
using System;
using System.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    class field_Radio : ItemField
    {
        public field_Radio() { }

        public override string Display(int index)
        {
            return StringTable.Get(74960);
        }

        public override string getAdditionalItem()
        {
            return StringTable.Get(6073);
        }

        /// <summary>
        /// Every branch appends to the same opening fragment (entry 72146), and entry 37845 is
        /// appended to all of them before returning.
        /// </summary>
        public override string addInputCell(bool forEdit)
        {
            string html = StringTable.Get(72146);
            if (theItem.radioListType)
            {
                if (!string.IsNullOrEmpty(theItem.radioList))
                {
                    // Options are split on both carriage return and line feed with empty entries
                    // dropped, so "a\r\nb\r\n\r\n" yields just ["a", "b"].
                    string[] options = theItem.radioList.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    if (forEdit)
                    {
                        foreach (string option in options)
                        {
                            // In edit mode the marker from entry 75043 is simply removed from each
                            // option; nothing here derives a checked fragment from it.
                            string label = option.Replace(StringTable.Get(75043), "");
                            string value = label;
                            // When the delimiter from entry 42432 occurs, the text between it and
                            // entry 1963 becomes the value and that delimited part is cut from the
                            // label; otherwise value and label stay the same text.
                            if (label.Contains(StringTable.Get(42432)))
                            {
                                value = label.getStrBetweenTags(StringTable.Get(42432), StringTable.Get(1963), false);
                                label = label.Replace(StringTable.Get(42432) + value + StringTable.Get(1963), "");
                            }
                            html += StringTable.Get(75066) + theItem.Name + StringTable.Get(75093) + value.Trim() + StringTable.Get(75138);
                            html += StringTable.Get(75145) + value + StringTable.Get(75154) + theItem.Name + StringTable.Get(75181);
                            html += StringTable.Get(75256) + label.Trim() + StringTable.Get(41832);
                        }
                    }
                    else
                    {
                        // checkFirst is true only for a required field whose list has no 75043
                        // marker at all, so exactly the first option gets checkedAttr; otherwise
                        // each marked option gets it. Example: required, options "A" and "B" with
                        // no marker, so A is checked and B is not.
                        bool checkFirst = theItem.required && !theItem.radioList.Contains(StringTable.Get(75043));
                        foreach (string option in options)
                        {
                            string checkedAttr = "";
                            string label = option;
                            if (option.Contains(StringTable.Get(75043)) || checkFirst)
                            {
                                checkFirst = false;
                                checkedAttr = StringTable.Get(75297);
                                label = option.Replace(StringTable.Get(75043), "");
                            }
                            string value = label;
                            if (label.Contains(StringTable.Get(42432)))
                            {
                                value = label.getStrBetweenTags(StringTable.Get(42432), StringTable.Get(1963), false);
                                label = label.Replace(StringTable.Get(42432) + value + StringTable.Get(1963), "");
                            }
                            html += StringTable.Get(75066) + theItem.Name + StringTable.Get(75093) + value.Trim() + StringTable.Get(14484) + checkedAttr + StringTable.Get(56296) + label.Trim() + StringTable.Get(41832);
                        }
                    }
                }
                else
                {
                    // Requires a table in theProject.dbTables whose GUID equals the parent's
                    // sourceGUID, since its Name is read at once.
                    dbTable source = theItem.Parent.theProject.dbTables.Find(t => t.GUID == theItem.Parent.sourceGUID);
                    html += StringTable.Get(75332) + source.Name + StringTable.Get(72632) + theItem.Name + StringTable.Get(72671);
                }
            }
            else if (theItem.radioSelectedTable != StringTable.Get(9807) && !string.IsNullOrEmpty(theItem.radioSelectedColumn))
            {
                // This writes back to theItem, so later calls also see the display column equal to
                // the selected column, and the separate display-column fragment below is skipped.
                if (theItem.radioDisplayColumn == StringTable.Get(9836))
                {
                    theItem.radioDisplayColumn = theItem.radioSelectedColumn;
                }
                // The parts are appended in a fixed order: selected column, optional display
                // column, table, optional where clause, optional unique part on the selected
                // column, then optional ordering.
                html += StringTable.Get(29872);
                html += StringTable.Get(72682);
                html += theItem.radioSelectedColumn;
                if (theItem.radioSelectedColumn != theItem.radioDisplayColumn)
                {
                    html += StringTable.Get(5791) + theItem.radioDisplayColumn;
                }
                html += StringTable.Get(54042) + theItem.radioSelectedTable;
                if (!string.IsNullOrEmpty(theItem.radioWhereClause))
                {
                    html += StringTable.Get(41876) + theItem.radioWhereClause;
                }
                if (theItem.radioIsUnique)
                {
                    html += StringTable.Get(72717) + theItem.radioSelectedColumn;
                }
                if (theItem.radioOrderbyColumn != StringTable.Get(9836))
                {
                    html += StringTable.Get(72738) + theItem.radioOrderbyColumn;
                    // Entry 41175 is the default direction; entry 41186 replaces it only when
                    // radioDescending is set.
                    string direction = StringTable.Get(41175);
                    if (theItem.radioDescending)
                    {
                        direction = StringTable.Get(41186);
                    }
                    html += direction;
                }
                html += StringTable.Get(72759);

                if (forEdit)
                {
                    html += StringTable.Get(75431) + theItem.Name + StringTable.Get(75548) + theItem.radioSelectedColumn + StringTable.Get(73087);
                    html += StringTable.Get(73098) + theItem.radioSelectedColumn + StringTable.Get(73119) + theItem.VarName + StringTable.Get(75181);
                    html += StringTable.Get(75609) + theItem.radioDisplayColumn + StringTable.Get(75664);
                }
                else
                {
                    // Both required checks use the same flag, so the fragment from entry 75727 and
                    // the required literal below are added together or not at all.
                    if (theItem.required)
                    {
                        html += StringTable.Get(75727);
                    }
                    html += StringTable.Get(75431) + theItem.Name + StringTable.Get(75548) + theItem.radioSelectedColumn + StringTable.Get(75790);
                    if (theItem.required)
                    {
                        html += ".'\" required=\"required'";    // after the value: the echo's closing '"/>' ends the attribute
                    }
                    html += StringTable.Get(75824) + theItem.radioDisplayColumn + StringTable.Get(75847);
                    html += StringTable.Get(75898);
                }
            }
            else
            {
                // Same parent-source lookup and precondition as the radio-list fallback, with a
                // different leading fragment (entry 75941).
                dbTable source = theItem.Parent.theProject.dbTables.Find(t => t.GUID == theItem.Parent.sourceGUID);
                html += StringTable.Get(75941) + source.Name + StringTable.Get(72632) + theItem.Name + StringTable.Get(72671);
            }

            return html + StringTable.Get(37845);
        }

        public override string getPostVar()
        {
            // The item's Name is inserted twice between three fixed table entries.
            string str = StringTable.Get(6413) + theItem.Name + StringTable.Get(6491) + theItem.Name + StringTable.Get(6558);
            return str;
        }
    }
}
