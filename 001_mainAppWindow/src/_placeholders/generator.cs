// Placeholder declarations until issue 6 (001 site generation) lands: the page builder and the menu and sign-in
// generators (notes 03 §1.4-1.5); every body throws NotImplementedException.
using System;
using A;

namespace A
{
    public partial class qsPage
    {
        public void buildPage(bool batch) { throw new NotImplementedException(); }
    }
}

namespace mainAppWindow
{
    public partial class PHP
    {
        public override void getMenuBox(M box, string pageName, pageDivBox divBox) { throw new NotImplementedException(); }
        public override void getSigninBox(M box, string pageName, pageDivBox divBox) { throw new NotImplementedException(); }
    }
}
