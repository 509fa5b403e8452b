/*
 * Builds the HTML for an email field on a generated page. Display makes the labelled email input,
 * or hidden inputs when the item has a security level. It then fills its $pattern slot with
 * getAdditionalItem, which loads the CartButPro.html snippet and fills in the table, item, image
 * and cart option markup. Each cart option goes to one of four builders, chosen by its radio and
 * list flags. Column-driven options emit SELECT text between cartLoopStart and cartLoopEnd
 * markers, followed by a row template whose $-prefixed column names are filled later.
 */
using A;
using System;
using System.Linq;
using helpers_extensions;

namespace mainAppWindow
{
    class EmailCapture : ItemField, IItemField
    {
        public EmailCapture()
            : base()
        {
            
        }

        public override string Display(int index) // the emailCapture field
        {
            string label = ""; // what the field is called

            // Only index 0 gets the "Email" caption; any other index builds the same markup with
            // an empty label.
            if (index == 0)
            {
                label = "Email";
            }

            string defValue = theItem.defaultValue;

            if (!string.IsNullOrEmpty(this.theItem.securityBoxGUID))
            {
                // The security box is looked up by GUID among the project's boxes. When it is
                // found, the default becomes instruction text naming its signin column; otherwise
                // the item's own default is kept and an error is logged.
                qsBox securityBox = this.theItem.Parent.theProject.boxes.FirstOrDefault(c => c.GUID == this.theItem.securityBoxGUID);
                if (securityBox != null)
                {
                    defValue = "Select a value from your " + securityBox.Name + " / " + securityBox.Name + "." + securityBox.signinSecureCol + " column, you can usually use email address, should match the column Default field. Was " + theItem.securityLevel;
                }
                else
                {
                    logger.logError("item [" + theItem.Name + "] has no security lockout, this may be an error");
                }
            }

            // $VAR stays in the returned markup for the caller to fill; $pattern is swapped for
            // the cart markup after the branch below.
            string item = "<div>" + label + "<div  > <input  type = 'email'   name='" + "$VAR" + "'/>" + "$pattern" + "</div></div>";
            // A security level above zero replaces the visible email box with two hidden inputs,
            // both named $VAR. The first one carries defValue, which is the only place defValue is
            // used.
            if (theItem.securityLevel > 0)
            {
                item = "<div><legend><div  >" + "<input  type = 'hidden'    name='" + "$VAR" + "' value='" + defValue + "'/></div></legend></div>"
                + "<div><legend>" + label + "<div  > <input id = 'fcapsetSecurity_email'   type = 'hidden'   name='" + "$VAR" + "'/>" + "$pattern" + "</div></legend></div><div id = 'fcapsetSecurityinpu_email'>";
            }

            item = item.Replace("$pattern", getAdditionalItem());

            return item;
        }

        public override string getAdditionalItem() // adds a cart with buttons at the options display location
        {
            const string options = "options";
            string dataManagementFolder = fileDirIO.htmlSnippetDir;
            string htmlTemplateCartText = fileDirIO.readFileStream(dataManagementFolder + @"\CartButPro.html");
            htmlTemplateCartText = htmlTemplateCartText.Replace("$tableName", mainAppWindow.sitePage.parseExpression(theItem.googleAmount, options));
            htmlTemplateCartText = htmlTemplateCartText.Replace("$itemName", mainAppWindow.sitePage.parseExpression(theItem.googleName, options));

            // The image name is the text between '[' and ']' in googleImage. An empty result is
            // logged, but the build goes on and ends with no path prefix.
            string imageName = ExtesionMethods.getStrBetweenTags(theItem.googleImage, "[", "]", false);
            if (imageName == "")
            {
                logger.logError("No image name found for the cart item");
            }
            // A name matching one of the parent's images gives that image's path plus '/' as a
            // prefix for the parsed googleImage expression.
            imageItem image = theItem.Parent.imagesList.FirstOrDefault(c => c.Name == imageName);
            if (image != null)
            {
                imageName = image.imagePath + "/";
            }
            else
            {
                imageName = "";     // a bracketed name that is no image of the box is a column, which the expression reads
            }
            htmlTemplateCartText = htmlTemplateCartText.Replace("$imagePath", imageName + mainAppWindow.sitePage.parseExpression(theItem.googleImage, options));

            string cartButtons = "";
            int i = 0;
            // Radio plus list goes to addRadioBoxlistItem, radio alone to addRadioBoxItem, list
            // alone to addListItem, and neither to the checkbox form addCartOptionItem. Each entry
            // is followed by a br separator.
            foreach (CartOption cartOption in theItem.cartOptions)
            {
                if (cartOption.cartOptionradioType)
                {
                    if (cartOption.cartOptionListType)
                        cartButtons += addRadioBoxlistItem(cartOption, i) + "<br/>";
                    else
                        cartButtons += addRadioBoxItem(cartOption, i) + "<br/>";
                }
                else
                {
                    if (cartOption.cartOptionListType)
                        cartButtons += addListItem(cartOption, i) + "<br/>";
                    else
                        cartButtons += addCartOptionItem(cartOption, i) + "<br/>";
                }
                i++;
            }

            // Drops the separator after the last option, so options A and B give A<br/>B rather
            // than A<br/>B<br/>.
            cartButtons = cartButtons.ReplaceLast("<br/>", "");
            // With no cart options the string is empty, and both option placeholders stay
            // untouched in the template.
            if (!string.IsNullOrEmpty(cartButtons))
            {
                // optionsBelowCartButton picks which placeholder receives the option table; the
                // $GUID in the wrapper id is not filled here.
                if (theItem.optionsBelowCartButton)
                    htmlTemplateCartText = htmlTemplateCartText.ReplaceFirst("$additionalOptionsBelow", @"<div><table><tbody id = 'cartOptionsWrapper_$GUID'><tr>" + cartButtons + "</tr></tbody></table></div>");
                else
                    htmlTemplateCartText = htmlTemplateCartText.ReplaceFirst("$additionalOptions", @"<div><table><tbody id = 'cartOptionsWrapper_$GUID'><tr>" + cartButtons + "</tr></tbody></table></div>");
            }

            return htmlTemplateCartText;
        }

        public string addRadioBoxlistItem(CartOption cartOption, int i) // serves radio limited list and radio combo
        {
            // add to extra item to cart
            string optionsOut = "";

            if (!string.IsNullOrEmpty(cartOption.cartOptionList)) // radioColumnComboLimitedOptions
            {
                // Splitting on CR and LF with empty entries dropped means "S\r\nM\r\nL" yields
                // three radios S, M and L, and blank lines add nothing.
                string[] lines = cartOption.cartOptionList.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Only the first radio is checked, because myFirst is cleared after it. All radios
                // share the option name as name and id, so they form one group.
                string myFirst = @" checked ";
                optionsOut = cartOption.cartOptionName + "<br/>";

                foreach (string option in lines)
                {
                    optionsOut += @"<input type='radio' name='" + cartOption.cartOptionName + "'  $classes id='" + cartOption.cartOptionName + "' value='" + option + "'" + myFirst + " />" + option;
                    myFirst = "";
                }
            }
            else // radio from a column only
            {
                // Without a fixed list, only a span placeholder carrying the option name in its id
                // is emitted.
                optionsOut = @"<span id='cartOptionsWrapper_" + cartOption.cartOptionName + "' class='$classes'>Call cart loop for " + theItem.Name + "</span>";
            }

            return optionsOut + "<br/>";
        }

        public string addRadioBoxItem(CartOption cartOption, int i) // radio buttons filled from a column
        {
            string optionsOut = cartOption.cartOptionName + @"<cartLoopStart>";

            // 'Select a column' marks an unset choice, so the display column falls back to the
            // selected column; this is written back into the cartOption itself.
            if (cartOption.cartOptionDisplayColumn == "Select a column")
                cartOption.cartOptionDisplayColumn = cartOption.cartOptionSelectedColumn;

            optionsOut += " SELECT ";
            optionsOut = optionsOut + cartOption.cartOptionSelectedColumn + " ";
            // The display column is added only when it differs. For example, selected sku, display
            // label, table products, unique, and ordered by label descending gives SELECT sku ,
            // label FROM products GROUP BY sku ORDER BY label DESC, spacing aside.
            if (cartOption.cartOptionSelectedColumn != cartOption.cartOptionDisplayColumn)
                optionsOut = optionsOut + ", " + cartOption.cartOptionDisplayColumn + " ";
            optionsOut = optionsOut + " FROM " + cartOption.cartOptionSelectedTable + " ";
            if (!string.IsNullOrEmpty(cartOption.cartOptionWhereClause))
                optionsOut = optionsOut + " WHERE " + cartOption.cartOptionWhereClause + " ";
            if (cartOption.cartOptionIsUnique)
                optionsOut = optionsOut + " GROUP BY " + cartOption.cartOptionSelectedColumn + " ";

            if (cartOption.cartOptionOrderbyColumn != "Select a column")
            {
                optionsOut = optionsOut + " ORDER BY " + cartOption.cartOptionOrderbyColumn + " ";
                string descending = " ASC ";
                if (cartOption.cartOptionDescending)
                    descending = " DESC ";
                optionsOut += descending;
            }

            optionsOut += "<cartLoopEnd>";
            // The $ names in value and label stand for column values of each result row.
            optionsOut = optionsOut + @"<input type='radio' name='col" + cartOption.cartOptionName + @"' class='cartText' id='" + cartOption.cartOptionName + @"'  value='$" + cartOption.cartOptionSelectedColumn + @"' /><label class='cartBut ownecommcartBut1otColors1'>$" + cartOption.cartOptionDisplayColumn + "</label>";
            optionsOut += " End of cart";

            return optionsOut;
        }

        public string addListItem(CartOption cartOption, int i)
        {
            // add to extra item to cart
            string optionsOut = "";

            if (!string.IsNullOrEmpty(cartOption.cartOptionList))
            {
                string[] lines = cartOption.cartOptionList.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // The blank prompt entry is written before the first option only, so lines Red and
                // Blue give the prompt, Red and Blue.
                string myFirst = @"<option value='' >Select from list</option>  ";
                optionsOut = cartOption.cartOptionName + "<br/>" + @"<select name='" + cartOption.cartOptionName + @"' $classes > ";

                foreach (string option in lines)
                {
                    optionsOut += @"  " + myFirst + @"<option>" + option + @"</option>";
                    myFirst = "";
                }

                optionsOut += @"</select><br/>";
            }
            else
                optionsOut = @"<span id='cartOptionsWrapper_" + cartOption.cartOptionName + "' class='$classes'>Call cart loop for " + theItem.Name + "</span>";

            return optionsOut;
        }

        public string addCartOptionItem(CartOption cartOption, int i)
        {
            // Checkbox form with the same query text as addRadioBoxItem; each row gets a checkbox
            // with the fixed value $Val.
            string displayCartOperationItem = cartOption.cartOptionName + @"<cartLoopStart> call cart loop for  " + cartOption.cartOptionName + " ";

            if (cartOption.cartOptionDisplayColumn == "Select a column")
                cartOption.cartOptionDisplayColumn = cartOption.cartOptionSelectedColumn;

            displayCartOperationItem += " SELECT ";
            displayCartOperationItem = displayCartOperationItem + cartOption.cartOptionSelectedColumn + " ";
            if (cartOption.cartOptionSelectedColumn != cartOption.cartOptionDisplayColumn)
                displayCartOperationItem = displayCartOperationItem + ", " + cartOption.cartOptionDisplayColumn + " ";
            displayCartOperationItem = displayCartOperationItem + " FROM " + cartOption.cartOptionSelectedTable + " ";
            if (!string.IsNullOrEmpty(cartOption.cartOptionWhereClause))          
                displayCartOperationItem = displayCartOperationItem + " WHERE " + cartOption.cartOptionWhereClause + " ";          
            if (cartOption.cartOptionIsUnique)
                displayCartOperationItem = displayCartOperationItem + " GROUP BY " + cartOption.cartOptionSelectedColumn + " ";

            if (cartOption.cartOptionOrderbyColumn != "Select a column")
            {
                displayCartOperationItem = displayCartOperationItem + " ORDER BY " + cartOption.cartOptionOrderbyColumn + " ";
                string descending = " ASC ";
                if (cartOption.cartOptionDescending)
                    descending = " DESC ";
                displayCartOperationItem += descending;
            }          

            displayCartOperationItem += "<cartLoopEnd>";
            displayCartOperationItem = displayCartOperationItem + @"<span class='cartBut ownecommcartBut1otColors1'><input type='checkbox' class='cartText' value='$Val' />$" + cartOption.cartOptionDisplayColumn + "</span>";
            displayCartOperationItem += " End of cart";

            return displayCartOperationItem;
        }

        public override string addInputCell(bool forEdit)
        {
            // When editing, the value is a :=col<Name>: token, so a field named Email gives value
            // =':=colEmail:'. Otherwise the item's default is used, and an empty default drops the
            // attribute.
            string defVal = @" value =':=col" + theItem.Name + @":' ";

            if (!forEdit)
            {
                defVal = @" value ='" + theItem.defaultValue + @"' ";
                if (theItem.defaultValue == "")
                    defVal = "";
            }

            string item = "<td class='colEmail'> <input class='colEmail' type='email' name='col" + theItem.Name + "' " + defVal + " title='" + theItem.defaultValue + "'/></td>";
            return item;
        }

        public override string getPostVar()
        {
            // A hidden field with the same col<Name> name and id, preset to noValue.
            return "<input type='hidden' id = 'col" + theItem.Name + "'  name='col" + theItem.Name + "' value='noValue' />";
        }
    }
}
