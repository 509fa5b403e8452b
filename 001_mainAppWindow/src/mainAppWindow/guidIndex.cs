namespace mainAppWindow
{
    public class guidIndex
    {
        private string _GUID;
        public string GUID
        {
            get { return this._GUID; }
            set { this._GUID = value; }
        }
        private int _index;

        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        public guidIndex(string g, int i)
        {
            GUID = g;
            index = i;
        }
    }

}
