/*
 * Builds the markup and code text for an integer item: a text input with an optional check
 * placeholder, plus a generated C# line that parses the posted value to a nullable int.
 */
using System;
using helpers_extensions;

namespace mainAppWindow
{
    class DBInt : ItemField
    {
        public DBInt()
        {

        }

        public override string Display(int index)
        {
            return "Int";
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

            s += @"<label for="""+theItem.Name+@""">"+theItem.Name+" :</label> ";

            s += @"<input type=""text"" id=""" + theItem.Name +  @""" name=""" + theItem.Name + @""" class=""rinp"" value=""";
            // Edit mode fills the value with the <%=Name%> placeholder; new entry uses
            // defaultValue unchanged.
            if (forEdit)
            {
                s += "<%=" + theItem.Name + "%>";
            }
            else
            {
                s += theItem.defaultValue;
            }
            s += @""">";

            if (theItem.required)
            {
                s += "<%=check_" + theItem.Name + "%>";
            }

            s += "<br>";
            return s;
        }

        /// <summary>
        /// The emitted line gives null for a missing or empty field. Any other text goes to
        /// Convert.ToInt32, which throws FormatException on non-numeric input such as 12a.
        /// </summary>
        public override string getPostVar()
        {
            string s = @"int? " + theItem.Name + @" = string.IsNullOrEmpty(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]) ? (int?)null : Convert.ToInt32(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]);
";

            return s;
        }
    }
}
