namespace mainAppWindow
{
    public abstract class ItemField
    {
        public string vKey_guid = "";
        Item item;
        public Item theItem
        {
            get { return item; }
            set { item = value; }
        }

        public abstract string Display(int index);
        public abstract string getAdditionalItem();
        public abstract string addInputCell(bool forEdit);
        public abstract string getPostVar();
    }
}
