/*
 * Builds the markup and code text for a free-text item shown as a four-row, fifty-column textarea,
 * with a generated C# line that reads the posted value as a string.
 */
using System;
using helpers_extensions;

namespace mainAppWindow
{
    class DBVarChar : ItemField
    {
        public DBVarChar()
        {
            
        }

        public override string Display(int index)
        {
            
            return "VarChar";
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
            // The content goes in the textarea body, not a value attribute: the <%=Name%>
            // placeholder when editing, otherwise defaultValue.
            if (forEdit)
            {
                s += @"<textarea id=""" + theItem.Name + @""" name=""" + theItem.Name + @""" class=""rinp"" rows=""4"" cols=""50""><%=" + theItem.Name + "%></textarea>";
            }
            else
            {
                s += @"<textarea id=""" + theItem.Name + @""" name=""" + theItem.Name + @""" class=""rinp"" rows=""4"" cols=""50"">";
                s+=theItem.defaultValue;
                s += @"</textarea> ";
            }
            if (theItem.required)
            {
                s += "<%=check_" + theItem.Name + "%>";
            }
            s += "<br>";
            return s;
        }

        /// <summary>
        /// The emitted declaration ends with a space rather than a line break. It keeps no
        /// empty-to-null handling such as the date and int items have.
        /// </summary>
        public override string getPostVar()
        {
            string s = @"string " + theItem.Name + @" = Convert.ToString(HttpContext.Current.Request.Form[""" + theItem.Name + @"""]); ";
            

            return s;
        }

    }
}
