namespace mainAppWindow
{
    public enum generatorBlockType
    {
        imageContent,
    }

    public enum detailBoxMode
    {
        none,
    }

    // what the item fields need to know of the block the generator is writing
    public class generatorVariables
    {
        public static string phpRowVar = "php";          // the row array sitePage.parseExpression reads values from
        public static string updateItemBlock = "";
        public static string ViewItemBlock = "";

        public string prefix = "";
        public generatorBlockType blockType;
        public detailBoxMode detailBoxMode = detailBoxMode.none;
        public bool wasForEdit = false;

        public bool isQueryBoxField()
        {
            return false;
        }

        public bool isInQueryBox()
        {
            return false;
        }

        public bool forEdit()
        {
            return sitePage.editBoxTemplate;
        }

        // no block the generator writes carries SQL to substitute (updateItemBlock and ViewItemBlock are empty)
        public void addSQLSubstitution()
        {
        }
    }

    public static class ProductName
    {
        public const string definition = "MeldaZa";
    }
}
