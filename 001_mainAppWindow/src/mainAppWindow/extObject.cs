using DBClassLibrary;
namespace mainAppWindow
{
    public class extObject
    {
        private string _Name;
        private string _GUID;
        private string _ExtObjectType;

        public extObject()
        {
        }

        //from XML
        public extObject(System.Xml.Linq.XElement XMLExtObject)
        {
            this.Name = (string)XMLExtObject.Element(StringTable.Get(596));
            this.GUID = (string)XMLExtObject.Element(StringTable.Get(19990));
            this.ExtObjectType = (string)XMLExtObject.Attribute(StringTable.Get(587));
        }

        //to XML (what the XML constructor reads)
        public System.Xml.Linq.XElement saveExtObject()
        {
            return new System.Xml.Linq.XElement(StringTable.Get(2827),
                new System.Xml.Linq.XAttribute(StringTable.Get(587), this.ExtObjectType ?? ""),
                new System.Xml.Linq.XElement(StringTable.Get(596), this.Name),
                new System.Xml.Linq.XElement(StringTable.Get(19990), this.GUID));
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
     
        public string GUID
        {
            get
            {
                return this._GUID;
            }
            set
            {
                this._GUID = value;
            }
        }
        public string ExtObjectType
        {
            get
            {
                return this._ExtObjectType;
            }
            set
            {
                this._ExtObjectType = value;
            }
        }
    }
}
