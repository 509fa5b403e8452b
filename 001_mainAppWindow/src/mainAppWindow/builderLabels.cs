namespace mainAppWindow
{
    // captions of the box and page nodes of the project tree (treeItemBox, treeItemPage)
    public static class builderLabels
    {
        public const string builderBoxType = "Data:",
                            builderBoxField = "Detail:",
                            builderBoxInputField = "Add:",
                            builderBoxEditRecord = "Edit:",
                            builderBoxMenu = "Menu:",
                            builderBoxSignin = "Sign In:",
                            builderBoxQuery = "Query:",
                            builderBoxUnknown = "Box:",
                            builderDeletePageQuestion1 = "Delete this page from the site?",
                            builderBrowserPreview = "Default Browser",
                            builderBrowserAdd = "Add Browser...";
    }
}
