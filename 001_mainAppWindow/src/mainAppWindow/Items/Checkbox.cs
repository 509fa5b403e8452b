/*
 * Builds the markup and code text for a checkbox-type form item from the shared theItem settings.
 * It produces a setup fragment keyed by theItem.pk and a form cell keyed by theItem.Name that
 * holds server-side <%= %> placeholders. It also generates a C# line that reads the posted value
 * as a string.
 */
using System;
using helpers_extensions;

namespace mainAppWindow
{
    class Checkbox : ItemField
    {
        public Checkbox()
        {
            
        }

        public override string Display(int index)
        {
            return "Checkbox";
        }

        /// <summary>
        /// The init button calls a script function named bb_ followed by the pk, and the hidden
        /// input carries defaultValue. For pk 7 the two ids are options_7 and values_7.
        /// </summary>
        public override string getAdditionalItem()
        {
            string options = "";
            options = @"<button class=""bb"" type=""button"" onclick=""bb_"+theItem.pk + @"();"">init</button>";
            options += @"<div id=""options_"+theItem.pk + @"""></div>";

            options += @"<input type=""hidden"" name=""values_" + theItem.pk + @""" id=""values_"+theItem.pk+ @""" value=""" + theItem.defaultValue + @""" >";
            options =  addWrappingDiv(options);
            return options;

        }

        public override string addInputCell(bool forEdit)
        {
            string s = "";

            s += @"<label for=""" + theItem.Name + @""">Checkbox: " + theItem.Name + @"</label>";
            // In edit mode the cell is a plain text field filled from the <%=Name%> placeholder;
            // otherwise getDefault supplies the markup.
            if (forEdit)
            {
                s += @"<input type=""text"" id=""" + theItem.Name + @""" name=""" + theItem.Name + @""" value =""<%=" + theItem.Name + @"%>"" size=""100"">";
            }
            else
            {
                s += getDefault();
            }
            s += "";
            if (theItem.required)
            {
                s += "<%=check_" + theItem.Name + "%>";
            }
            s += @"<%=wrap_" + theItem.Name + "%>";
            s += "<br>";

            return s;
        }

        public override string getPostVar()
        {
            string s = @"string " + theItem.Name + @" = Convert.ToString(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]);
";

            return s;
        }

        
    }
}
