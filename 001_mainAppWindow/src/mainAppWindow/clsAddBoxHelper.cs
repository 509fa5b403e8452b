// The helper EditItemAddBox asks, when it is made, whether this install may only show photos (checkPhotoOnly), in which
// case the editor closes its image-upload and watermark panels. Written from that one caller: the answer is the
// licence's, the restriction the free version has (as the project tree leaves out plug-ins for it).
using DBClassLibrary;

namespace mainAppWindow
{
    public enum WRDF_enumWRDFContextType { E }

    public class clsAddBoxHelper
    {
        private A.TF license = new A.TF();

        public string dbFile { get; set; }

        public WRDF_enumWRDFContextType WRDF_Context { get; set; }

        public bool loadTextItem()
        {
            license.OG = StringTable.Get(1185);
            license.GG = A.PF.C;
            return license.OC();
        }

        public bool checkPhotoOnly()
        {
            return license.QG();
        }

        public void CloseCIWDF()
        {
            license.CC();
        }
    }
}
