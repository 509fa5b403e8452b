using A;
namespace mainAppWindow
{
    public abstract class ItemField
    {
        public string vKey_guid = "";
        qsItem item;
        public qsItem theItem
        {
            get { return item; }
            set { item = value; }
        }

        public abstract string Display(int index);
        public abstract string getAdditionalItem();
        public abstract string addInputCell(bool forEdit);
        public abstract string getPostVar();

        // the item fields in Items (Checkbox, UpDown) wrap their options in a div named after the item and show the default value in add forms
        protected string addWrappingDiv(string html)
        {
            return "<div id=\"" + theItem.Name + "_wrap\">" + html + "</div>";
        }

        protected string getDefault()
        {
            return "<input type=\"text\" id=\"" + theItem.Name + "\" name=\"" + theItem.Name + "\" value=\"" + theItem.defaultValue + "\" size=\"100\">";
        }
    }
}
