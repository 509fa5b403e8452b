using mainAppWindow;

namespace A
{
	// the item fields qsItem.ChangeItemType creates for ReadOnly, Date, FileUpload, Email and PayPal Cart items.
	// Display gives the item's cell in data boxes ($VarName, set by qsItem.getPhpVariable); edit cells show the value of the record the edit form selected ($row).
	internal class ReadOnlyField : ItemField, IItemField
	{
		public override string Display(int index)
		{
			return "<td class='tdCell'><?php echo $" + theItem.VarName + "; ?></td>";
		}

		public override string getAdditionalItem()
		{
			return "";
		}

		public override string addInputCell(bool forEdit)
		{
			string value = forEdit ? "<?php echo htmlspecialchars($row['" + theItem.Name + "'], ENT_QUOTES); ?>" : theItem.defaultValue;
			return "<td><input class='textInput' type='text' readonly='readonly' name='" + theItem.Name + "' value='" + value + "' /></td>";
		}

		public override string getPostVar()
		{
			return "\n$" + theItem.Name + " = htmlspecialchars($_POST['" + theItem.Name + "'],ENT_QUOTES);\n";
		}
	}

	internal class DateField : ItemField, IItemField
	{
		public override string Display(int index)
		{
			return "<td class='tdCell'><?php echo $" + theItem.VarName + "; ?></td>";
		}

		public override string getAdditionalItem()
		{
			return "";
		}

		public override string addInputCell(bool forEdit)
		{
			string value = forEdit ? "<?php echo htmlspecialchars($row['" + theItem.Name + "'], ENT_QUOTES); ?>" : theItem.dateSelectedValue;
			string html = "<td><input class='dateInput' type='date' name='" + theItem.Name + "' value='" + value + "'";
			if (!string.IsNullOrEmpty(theItem.dateMin))
			{
				html += " min='" + theItem.dateMin + "'";
			}
			if (!string.IsNullOrEmpty(theItem.dateMax))
			{
				html += " max='" + theItem.dateMax + "'";
			}
			if (theItem.required)
			{
				html += " required='required'";
			}
			return html + " /></td>";
		}

		public override string getPostVar()
		{
			return "\n$" + theItem.Name + " = htmlspecialchars($_POST['" + theItem.Name + "'],ENT_QUOTES);\n";
		}
	}

	internal class FileUploadField : ItemField, IItemField
	{
		public override string Display(int index)
		{
			return "<td class='tdCell'><a href='" + theItem.uploadFolder + "/<?php echo $" + theItem.VarName + "; ?>'><?php echo $" + theItem.VarName + "; ?></a></td>";
		}

		public override string getAdditionalItem()
		{
			return "";
		}

		public override string addInputCell(bool forEdit)
		{
			string html = "<td><input class='fileInput' type='file' name='" + theItem.Name + "'";
			if (!string.IsNullOrEmpty(theItem.fileTypes))
			{
				html += " accept='" + theItem.fileTypes + "'";
			}
			if (theItem.required && !forEdit)
			{
				html += " required='required'";
			}
			return html + " /></td>";
		}

		// the uploaded file goes into uploadFolder when it is of the item's file type (fileTypes, else one of the image types the
		// editor offers); the column keeps its file name
		public override string getPostVar()
		{
			string name = theItem.fileUnique ? "uniqid() . '_' . basename($_FILES['" + theItem.Name + "']['name'])" : "basename($_FILES['" + theItem.Name + "']['name'])";
			string types = string.IsNullOrEmpty(theItem.fileTypes) ? ".png,.jpg,.gif" : theItem.fileTypes;
			return "\nif (isset($_FILES['" + theItem.Name + "']) && $_FILES['" + theItem.Name + "']['error'] == UPLOAD_ERR_OK && in_array(strtolower(strrchr($_FILES['" + theItem.Name + "']['name'], '.')), explode(',', '" + types + "'))) {\n" +
				"\t$" + theItem.Name + " = " + name + ";\n" +
				"\tmove_uploaded_file($_FILES['" + theItem.Name + "']['tmp_name'], '" + theItem.uploadFolder + "/' . $" + theItem.Name + ");\n" +
				"} else {\n\t$" + theItem.Name + " = isset($row['" + theItem.Name + "']) ? $row['" + theItem.Name + "'] : '';\n}\n";
		}
	}

	internal class EmailField : ItemField, IItemField
	{
		public override string Display(int index)
		{
			return "<td class='tdCell'><a href='mailto:<?php echo $" + theItem.VarName + "; ?>'><?php echo $" + theItem.VarName + "; ?></a></td>";
		}

		public override string getAdditionalItem()
		{
			return "";
		}

		public override string addInputCell(bool forEdit)
		{
			string value = forEdit ? "<?php echo htmlspecialchars($row['" + theItem.Name + "'], ENT_QUOTES); ?>" : theItem.defaultValue;
			string html = "<td><input class='textInput' type='email' name='" + theItem.Name + "' value='" + value + "'";
			if (theItem.required)
			{
				html += " required='required'";
			}
			return html + " /></td>";
		}

		public override string getPostVar()
		{
			return "\n$" + theItem.Name + " = filter_var($_POST['" + theItem.Name + "'], FILTER_SANITIZE_EMAIL);\n";
		}
	}

	internal class PayPalCartField : ItemField, IItemField
	{
		public override string Display(int index)
		{
			return "<td class='tdCell'>" + getAdditionalItem() + "</td>";
		}

		// a PayPal add-to-cart button for the row's item, then the item's cart options
		public override string getAdditionalItem()
		{
			string html = "<form target='paypal' action='https://www.paypal.com/cgi-bin/webscr' method='post'>" +
				"<input type='hidden' name='cmd' value='_cart' /><input type='hidden' name='add' value='1' />" +
				"<input type='hidden' name='business' value='" + theItem.Parent.theProject.paypalEmail + "' />" +
				"<input type='hidden' name='item_name' value='" + sitePage.parseExpression(theItem.paypalName, "php") + "' />" +
				"<input type='hidden' name='amount' value='" + sitePage.parseExpression(theItem.paypalAmount, "php") + "' />" +
				"<input type='hidden' name='currency_code' value='" + theItem.paypalCurrency + "' />";
			foreach (CartOption option in theItem.cartOptions)
			{
				html += option.cartOptionName + " <input type='text' name='" + option.cartOptionName + "' /><br/>";
			}
			return html + "<input type='submit' value='Add to cart' /></form>";
		}

		public override string addInputCell(bool forEdit)
		{
			return "<td>" + getAdditionalItem() + "</td>";
		}

		public override string getPostVar()
		{
			return "";
		}
	}
}
