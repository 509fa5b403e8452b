/*
 * Produces the HTML form markup and the PHP post-handling line for a checkbox item, reading its
 * name and defaults from theItem. addInputCell writes a hidden empty input under the plain name,
 * then a checkbox posted as mirror[name]; getPostVar writes the PHP that reads that mirror entry
 * back. Display and getAdditionalItem add nothing.
 */
using A;
using System;

namespace mainAppWindow
{
    internal class CheckboxField : ItemField, IItemField
    {
        public CheckboxField()
            : base()
        {
        }

        public override string Display(int index)
        {
            return "";
        }

        public override string getAdditionalItem()
        {
            return "";
        }

        public override string addInputCell(bool forEdit)
        {
            string returnData = @"<input type=""hidden"" name=""" + theItem.Name + @""" value="""" />";
            string checkVal = "0";
            if (!string.IsNullOrEmpty(theItem.checkboxDefaultValue))
            {
                checkVal = theItem.checkboxDefaultValue;
            }
            if (forEdit)
            {
                // In edit mode this hidden input precedes the checkbox under the same mirror key;
                // PHP keeps the last value for a repeated key, so a checked box overrides it and
                // an unchecked one leaves checkVal.
                returnData = returnData + Environment.NewLine + @"<input class=""eleInput"" type=""hidden"" name=""mirror[" + theItem.Name + @"]"" value=""" + checkVal + @""" />";
            }
            return returnData + Environment.NewLine + @"      <input type=""checkbox"" name=""mirror[" + theItem.Name + @"]"" " +
                                                                    @"value=""" + checkVal + @""" " +
                                                                    @"onclick=""javascript:if(this.checked == true) this.value=1; else this.value=0;"" />";
        }

        public override string getPostVar()
        {
            // Unlike addInputCell, this falls back to defaultValue, not checkboxDefaultValue; for
            // Name "active" with neither set it yields: $active =
            // isset($_POST["mirror"]["active"]) ? $_POST["mirror"]["active"] : "0";
            string defaultVal = @"0";
            if (!string.IsNullOrEmpty(theItem.defaultValue))
            {
                defaultVal = theItem.defaultValue;
            }
            return "$" + theItem.Name + @" = isset($_POST[""mirror""][""" + theItem.Name + @"""]) " +
                            @"? $_POST[""mirror""][""" + theItem.Name + @"""] " +
                            @": """ + defaultVal + @"""; ";
        }
    }
}
