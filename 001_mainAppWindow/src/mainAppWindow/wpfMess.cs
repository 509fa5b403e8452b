using DBClassLibrary;
namespace mainAppWindow
{
    public class wpfMess
    {
        private string _image;
        private string _message;
        public wpfMess(wpfMessageBoxImage image, string message)
        {
            this.SetImage(image);
            this.sMessage = message;
        }

        public string sImage
        {
            get
            {
                return this._image;
            }
            set
            {
                this._image = value;
            }
        }
        public string sMessage
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
            }
        }

        private void SetImage(wpfMessageBoxImage image)
        {
            string imagePath;
            switch (image)
            {
                case wpfMessageBoxImage.Alert:
                    {
                        imagePath = StringTable.Get(20044);
                        break;
                    }
                case wpfMessageBoxImage.Error:
                    {
                        imagePath = StringTable.Get(20163);
                        break;
                    }
                case wpfMessageBoxImage.Information:
                    {
                        imagePath = StringTable.Get(20282);
                        break;
                    }
                case wpfMessageBoxImage.OK:
                    {
                        imagePath = StringTable.Get(20399);
                        break;
                    }
                case wpfMessageBoxImage.Question:
                    {
                        imagePath = StringTable.Get(20512);
                        break;
                    }
                default:
                    {
                        imagePath = StringTable.Get(20629);
                        break;
                    }
            }
            this.sImage = imagePath;
        }
    }
}
