namespace mainAppWindow {
	// css and markup of a div tree (PHP.buildDivTree)
	public class divClass {
		public string css = "";
		public string div = "";
	}
}
