/*
 * Builds the markup and code text for a single-line text item: a text input wrapped in an rinp
 * div, an optional check placeholder, and a generated C# string declaration.
 */
using System;
using helpers_extensions;

namespace mainAppWindow
{
    class Textbox : ItemField
    {

        public Textbox()
        {
            
        }

        public override string Display(int index)
        {
            return "Textbox";
        }

        public override string getAdditionalItem()
        {
            string options = "";
            options += "";
            

            return options;
        }

        public override string addInputCell(bool forEdit)
        {
            string s = "";

            s += @"<label for=""" + theItem.Name + @""">" + theItem.Name + " :</label> ";

            s += @"<div class=""rinp""><input type=""text"" id=""" + theItem.Name + @""" name=""" + theItem.Name + @""" class=""rinp"" value=""";
            // Edit mode writes the <%=Name%> placeholder into the value attribute; otherwise
            // defaultValue goes in unchanged.
            if (forEdit)
            {
                s += "<%=" + theItem.Name + "%>";
            }
            else
            {
                s += theItem.defaultValue;
            }
            s += @"""></div>";
            if (theItem.required)
            {
                s += "<%=check_" + theItem.Name + "%>";
            }

            s += "<br>";

            
            return s;
        }

        /// <summary>
        /// For Name city the result is one declaration of a string city from the posted field,
        /// followed by a line break.
        /// </summary>
        public override string getPostVar()
        {
            string s = @"string " + theItem.Name + @" = Convert.ToString(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]);
";

            return s;
        }

    }
}
