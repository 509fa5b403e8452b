using DBClassLibrary;
using System;
using System.ComponentModel;
namespace A
{
    internal class ItemEventArgs : EventArgs
    {
        internal UF item;
        internal Exception error;
        internal DateTime startTime;
        internal DateTime endTime;
        public UF Item
        {
            get
            {
                return this.item;
            }
        }
        public Exception Error
        {
            get
            {
                return this.error;
            }
        }
        internal ItemEventArgs()
        {
        }
    }
}
namespace A
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class LabelControl : System.Windows.Forms.Control
    {
        private TF settings = new TF();
        [Browsable(false)]
        public TF Settings
        {
            get
            {
                return this.settings;
            }
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(StringTable.Get(100619), base.Font, System.Drawing.SystemBrushes.WindowText, new System.Drawing.PointF(0f, 0f));
        }
    }
}
