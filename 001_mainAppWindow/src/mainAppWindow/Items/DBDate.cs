/*
 * Builds the markup and code text for a date item: a native date input and a generated C# line
 * that turns the posted text into a nullable DateTime.
 */
using System;
using helpers_extensions;

namespace mainAppWindow
{
    class DBDate : ItemField
    {
        public DBDate()
        {

        }

        public override string Display(int index)
        {

            return "Date";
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

            s += @"<div class=""rinp"" id=""wrap_" + theItem.Name + @"""><input type=""date"" id=""" + theItem.Name + @""" name=""" + theItem.Name + @""" class=""rinp"" value=""";
            // When editing, the value attribute holds the <%=Name%> placeholder; otherwise it
            // holds defaultValue as-is. The required flag adds no check placeholder for this type.
            if (forEdit)
            {
                s += "<%=" + theItem.Name + "%>";
            }
            else
            {
                s += theItem.defaultValue;
            }
            s += @"""><%=wrap_" + theItem.Name + "%></div><br>";
            return s;
        }

        /// <summary>
        /// For Name due, the emitted line yields null when the field is missing or empty, and
        /// otherwise Convert.ToDateTime of the posted text.
        /// </summary>
        public override string getPostVar()
        {
            string s = @"DateTime? " + theItem.Name + @" = string.IsNullOrEmpty(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]) ? (DateTime?)null : Convert.ToDateTime(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]);
";

            return s;
        }
    }
}
