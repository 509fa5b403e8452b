/*
 * Generates the PHP and HTML fragments for a "Last Updated" field on a generated page.
 * addInputCell returns a text input for the add form or the edit form, and getPostVar returns the
 * PHP line that reads the posted value. Both use theItem.Name, so the input's name attribute and
 * the $_POST key always match.
 */
using A;

namespace mainAppWindow
{
    class Field_Update : mainAppWindow.ItemField, IItemField
    {
        public Field_Update()
        {
        }

        public override string Display(int index)
        {
            return "Last Updated";
        }

        public override string getAdditionalItem()
        {
            return "textBox";
        }

        /// <summary>
        /// For add forms, an empty defaultValue is overwritten on theItem itself, so later calls
        /// also see the placeholder text. Quotes and backslashes are then stripped from the copy
        /// handed to ClearField so it cannot break out of that JavaScript string. Edit forms
        /// instead echo the escaped row column into value and pass the field name to ClearField.
        /// </summary>
        public override string addInputCell(bool forEdit)
        {
            string theScript = "";
            string editValue = "<?php echo htmlspecialchars($row['" + theItem.Name + "'], ENT_QUOTES);?>";
            if (!forEdit)
            {
                if (theItem.defaultValue == "")
                {
                    theItem.defaultValue = "Input Default Value";
                };
                string defNull = theItem.defaultValue.Replace("'", "");
                defNull = defNull.Replace("\\", "");
                string html = "<input class='textInput' type='text' style='width:220px; height:30px; color:#999;' name='" + theItem.Name +
                    "' onfocus=\"ClearField(this,'" + defNull + "')\">";
                theScript = html;
            }
            else
            {
                theScript = "<input class='textInput' type='text' style='width:220px; height:30px; color:#999;' name='" + theItem.Name +
                    "' value='" + editValue + "' onfocus=\"ClearField(this,'" + theItem.Name + "')\">";
            }
            return theScript;
        }

        public override string getPostVar()
        {
            // For a field named "updated" this yields "$updated =
            // htmlspecialchars($_POST['updated'],ENT_QUOTES);" between newlines.
            return "\n//htmlspecialchars used to stop html injection\n$" + theItem.Name + " = htmlspecialchars($_POST['" + theItem.Name + "'],ENT_QUOTES);\n";
        }
    }
}
