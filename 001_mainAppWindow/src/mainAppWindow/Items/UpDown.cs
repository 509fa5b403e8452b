/*
 * Builds the markup and code text for a reorderable multi-value item. Both the setup fragment and
 * the new-entry form cell render one row per option, sorted by displayOrder. Each row has UP and
 * DWN buttons and a text input, and the rows are followed by an add-option button. These call the
 * page script functions uponclick, downonclick and addTxtBox with the row id and
 * theItem.displayAs. The edit-mode cell emits server-side placeholders instead of rows.
 */
using System.Collections.Generic;
using System.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    class UpDown : ItemField
    {
        public UpDown()
        {
            
        }

        public override string Display(int index)
        {
            return "Multiple Input";
        }

        /// <summary>
        /// Setup rows name their inputs after theItem.pk, so all values post together as pk[].
        /// Their script calls pass true as the last argument, while the form cell passes false.
        /// </summary>
        public override string getAdditionalItem()
        {
            string options = "";
            options = "<div id=" + "\"" + theItem.pk + "_multiItemDIV\"" + ">";

            if (theItem.options.Count > 0)
            {
                // t numbers rows from 1. For pk 5 with options of displayOrder 2 and 1, the
                // order-1 option becomes row 5-1 with input id 5_1, and the other becomes 5-2.
                int t = 1;
                // OrderBy is a stable sort, so options sharing a displayOrder keep their order
                // from theItem.options.
                List<ItemOption> wpmOptions = new List<ItemOption>(theItem.options.OrderBy(c => c.displayOrder));
                foreach (ItemOption o in wpmOptions)
                {
                    if (t == 1)
                    {
                        options += @"<div id=""" + theItem.pk + "-" + t.ToString() + @""" class=""option fies""><button type=""button"" class=""up"" onclick=""uponclick('" + theItem.pk + "-" + t.ToString() + @"')"">UP</button><input type=""text"" name=""" + theItem.pk + @"[]"" id=""" + theItem.pk + "_" + t.ToString() + @""" value=""" + o.Value + @"""><button name=""_" + theItem.pk + @""" type=""button"" onclick=""downonclick('" + theItem.pk + "-" + t.ToString() + @"', '" + theItem.displayAs + @"', true)"">DWN</button></div>";
                    }
                    else
                    {
                        options += @"<div id=""" + theItem.pk + "-" + t.ToString() + @""" class=""option fies""><button type=""button"" class=""up"" onclick=""uponclick('" + theItem.pk + "-" + t.ToString() + @"')"">UP</button><input type=""text"" name=""" + theItem.pk + @"[]"" id=""" + theItem.pk + "_" + t.ToString() + @""" value=""" + o.Value + @"""><button name=""_" + theItem.pk + @""" type=""button"" onclick=""downonclick('" + theItem.pk + "-" + t.ToString() + @"', '" + theItem.displayAs + @"', true)"">DWN</button></div>";
                    }
                    t += 1;
                }

            }
            else
            {
                // With no options, a single empty row numbered 1 is emitted so the item still has
                // an input.
                options += @"<div id=""" + theItem.pk + "-1" + @""" class=""option fies""><button type=""button"" class=""up"" onclick=""uponclick('" + theItem.pk + "-1')" + @""">UP</button><input type=""text"" name=""" + theItem.pk + @"[]"" id=""" + theItem.pk + "_1" + @""" value=""""><button name=""_" + theItem.pk + @""" type=""button"" onclick=""downonclick('" + theItem.pk + "-1', '" + theItem.displayAs + @"', true)"">DWN</button></div>";

            }
            options += "</div>";
            options += @"<div class=""newAdds"">
	<button type=""button"" onclick=""addTxtBox('" + theItem.pk + @"', '" + theItem.displayAs + @"', true);"" title=""add another option"">add option</button><br><br>
</div>";
            options = addWrappingDiv(options);
            return options;
        }

        public override string addInputCell(bool forEdit)
        {
            string s = "";

            // The label reads UpDown: followed by the name, plus a comma and additionalData when
            // that is non-empty, e.g. UpDown: sizes, pick three.
            s += @"<label for=""" + theItem.Name + @""">UpDown: " + theItem.Name;
            if (!string.IsNullOrEmpty(theItem.additionalData))
            {
                s += ", " + theItem.additionalData;
            }
            s += @"</label>";
            // In edit mode no rows are built here. A hidden Name_answers input takes its value
            // from the Name_answer_amt placeholder, and the multi_Name placeholder is emitted
            // where the rows would go.
            if (forEdit)
            {
                s += @"<input type=""hidden"" id=""" + theItem.Name + @"_answers"" name=""" + theItem.Name + @"_answers"" value=""<%=" + theItem.Name + @"_answer_amt%>"" >";
                s += "<%=multi_" + theItem.Name + "%>";
                
            }
            else
            {
                
                // New-entry rows differ from setup rows: their inputs are named Name[], have ids
                // Name_1 and Name_2, and carry the required attribute. The row divs and button
                // names still use pk.
                if (theItem.options.Count > 0)
                {
                    List<ItemOption> wpmOptions = new List<ItemOption>(theItem.options.OrderBy(c => c.displayOrder));
                    s += @"<div id=""" + theItem.pk + @"_multiItemDIV"">";

                    int t = 1;
                    foreach (ItemOption o in wpmOptions)
                    {
                        
                        s += @"<div id=""" + theItem.pk + "-" + t.ToString() + @""" class=""option fies""><button type=""button"" class=""up"" onclick=""uponclick('" + theItem.pk + "-" + t.ToString() + @"')"">UP</button><input type=""text"" name=""" + theItem.Name + @"[]"" id=""" + theItem.Name + "_" + t.ToString() + @""" required value=""" + o.Value + @"""><button name=""_" + theItem.pk + @""" type=""button"" onclick=""downonclick('" + theItem.pk + "-" + t.ToString() + @"', '" + theItem.displayAs + @"', false)"">DWN</button></div>";

                        t+=1;
                    }
                    s += "</div>";
                    s += @"<div class=""newAdds"">
	<button type=""button"" onclick=""addTxtBox('" + theItem.pk + @"', '" + theItem.displayAs + @"', false);"" title=""add another option"">add option</button><br><br>
</div>";
                }
                else
                {
                    s += @"<div id=""" + theItem.pk + @"_multiItemDIV"">";
                    s += @"<div id=""" + theItem.pk + "-1" + @""" class=""option fies""><button type=""button"" class=""up"" onclick=""uponclick('" + theItem.pk + "-1')" + @""">UP</button><input type=""text"" name=""" + theItem.Name + @"[]"" id=""" + theItem.Name + "_1" + @""" required value=""""><button name=""_" + theItem.pk + @""" type=""button"" onclick=""downonclick('" + theItem.pk + "-1', '" + theItem.displayAs + @"', false)"">DWN</button></div>";
                    s += "</div>";
                    s += @"<div class=""newAdds"">
	<button type=""button"" onclick=""addTxtBox('" + theItem.pk + @"', '" + theItem.displayAs + @"', false);"" title=""add another option"">add option</button><br><br>
</div>";
                }

            }
            // This comes after both branches, so the check placeholder appears in edit and
            // new-entry cells alike.
            if (theItem.required)
            {
                s += "<%=check_" + theItem.Name + "%>";
            }
            s += "<br>";

            return s;
        }

        /// <summary>
        /// The emitted text only declares a string fileUploaded_Name and an int Name_exit_cnt set
        /// to 0; it reads nothing from the form.
        /// </summary>
        public override string getPostVar()
        {
            string s = @"string fileUploaded_" + theItem.Name + @";
" + "int " + theItem.Name + @"_exit_cnt = 0;";

            return s;
        }

        
    }
}
