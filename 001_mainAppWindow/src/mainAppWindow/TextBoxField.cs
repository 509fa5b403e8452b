/*
 * Builds the markup for a labelled single-line text input, together with the matching PHP
 * post-variable line. While building the HTML, addInputCell also sets flags on sitePage saying
 * whether a rich text editor or a maxlength script is needed. For edit forms it appends JavaScript
 * snippets to sitePage, each read from the snippet directory with "divIDname" replaced by this
 * input's id. Each field appends its own snippet copies, so the page-level strings grow with every
 * field that uses them.
 */
using A;
using System;
using helpers_extensions;

namespace mainAppWindow
{
    class TextBoxField : mainAppWindow.ItemField, IItemField
    {
        public TextBoxField()
        {
        }

        public override string Display(int index)
        {
            return "Single Text input";
        }

        public override string getAdditionalItem()
        {
            return "textBox";
        }

        public override string addInputCell(bool forEdit)
        {
            string theScript = "";
            // The id is derived from the parent's wrapper div id. For example, "tbl1wrapperdiv"
            // with the field "title" gives "tbl1textBoxDiv_title", which is the id the snippets
            // target.
            string divId = theItem.Parent.tableWrapperDivID.Replace("wrapperdiv", "textBoxDiv") + "_" + theItem.Name;
            // For add forms the value stays empty; for edit forms it is a PHP echo of the escaped
            // row column.
            if (forEdit)
                theScript = "<?php echo htmlspecialchars($row['" + theItem.Name + "'], ENT_QUOTES);?>";

            string html = @"<div class='post_tb element'>
	<label class='lbl_left'>" + theItem.displayName + @"</label>
	<div>
	    <input id='" + divId + @"' class='textInput' name='" + theItem.Name + @"' type='text' style='width:" + theItem.textBoxWidth + @"px; height:" + theItem.textBoxHeight + "px'";
            if (theItem.required)
                html += " required='required'";
            // textareaMaxInputLength is trimmed before the check, so it must not be null, and a
            // value made only of whitespace means no limit.
            if (!string.IsNullOrEmpty(theItem.textareaMaxInputLength.Trim()))
            {
                html += " maxlength='" + theItem.textareaMaxInputLength + "'";
            }
            if (theItem.useRTE == true)
            {
                sitePage.usingRTE = true;
                html += " data-rte='ckeditor'";
                // With the rich text editor on edit forms, rteRetainMaxlength.js is added only
                // when a limit is set, while rteRemove.js is always added.
                if (forEdit)
                {
                    string tempstr;
                    if (!string.IsNullOrEmpty(theItem.textareaMaxInputLength.Trim()))
                    {
                        tempstr = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + @"rteRetainMaxlength.js");
                        tempstr = tempstr.Replace("divIDname", divId);
                        sitePage.rteMaxlenght = sitePage.rteMaxlenght + tempstr;
                    }
                    tempstr = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + @"rteRemove.js");
                    tempstr = tempstr.Replace("divIDname", divId);
                    sitePage.rteRemove = sitePage.rteRemove + tempstr;
                }
            }
            else
            {
                // Without the rich text editor, a limit marks the page as needing the maxlength
                // script, but the snippet itself is added only for edit forms.
                if (!string.IsNullOrEmpty(theItem.textareaMaxInputLength.Trim()))
                {
                    sitePage.usingTextAreaMaxlength = true;
                    if (forEdit)
                    {
                        string tempstr = fileDirIO.readFileStream(fileDirIO.javascriptSnippetDir + @"textareaMaxlength.js");
                        tempstr = tempstr.Replace("divIDname", divId);
                        sitePage.validatorJS = sitePage.validatorJS + tempstr;
                    }
                }
            }
            // The input tag stays open up to here so the optional attributes above can be appended
            // before value and the closing tags.
            html = html + " value='" + theScript + "'></div></div><br>";
            return html;
        }

        public override string getPostVar()
        {
            return "\n//htmlspecialchars used to stop html injection\n$" + theItem.Name + " = htmlspecialchars($_POST['" + theItem.Name + "'],ENT_QUOTES);\n";
        }
    }
}
