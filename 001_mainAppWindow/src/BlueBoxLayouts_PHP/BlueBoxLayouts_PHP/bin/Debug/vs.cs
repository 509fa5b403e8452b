using DBClassLibrary;
using A;
using mainAppWindow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
namespace A
{
    internal class DeleteBox : qsBox, IBoxLayout
    {
        public DeleteBox()
        {
        }
        public DeleteBox(XElement element, dbTable table, qsProject project) : base(element, table.GUID, project)
        {
            allowedToDrop = false;
            List<CustomCode> customCodes = customCode;
            CustomCode code = new CustomCode();
            code.CodeType = StringTable.Get(8862);
            code.EventName = StringTable.Get(8875);
            customCodes.Add(code);
            foreach (XElement columnElement in element.Descendants(StringTable.Get(7055)).Descendants(StringTable.Get(578)))
            {
                qsItem item = new qsItem(columnElement, this);
                item.dbColumn = table.genericDatasetList.Find(column => column.Name == item.Name);
                if (item.dbColumn == null)
                {
                    project.reloadReset = true;
                }
                else
                {
                    this.items.Add(item);
                }
            }
            searchkeyItem();
        }
        public override void saveLayouts(string name, mainAppWindow.pageDivBox divBox)
        {
            theProject.language.getDeleteBox(this);
        }
        public override void returnLayoutXML(XElement element)
        {
        }
    }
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
namespace mainAppWindow
{
    public partial class treeItemMenus : UserControl
    {
        private mainProject _mainP;
        private qsProject _theProject;
        private TreeViewItem _treeNode;
        private mainProject mainP
        {
            get
            {
                return this._mainP;
            }
            set
            {
                this._mainP = value;
            }
        }
        private qsProject theProject
        {
            get
            {
                return this._theProject;
            }
            set
            {
                this._theProject = value;
            }
        }
        public TreeViewItem treeNode
        {
            get
            {
                return this._treeNode;
            }
            set
            {
                this._treeNode = value;
            }
        }
        public treeItemMenus(qsProject p, mainProject m)
        {
            this.theProject = p;
            this.mainP = m;
            this.InitializeComponent();
        }
        private void _cmnuNewMenu_Click(object sender, RoutedEventArgs e)
        {
            newMenu newMenu1 = new newMenu(this.theProject);
            bool? nullable = newMenu1.ShowDialog();
            if (nullable.GetValueOrDefault() & nullable.HasValue)
            {
                MenuBox nD = new MenuBox(createProject.createBox(Constants.BOX_TYPE_MENU, newMenu1._txtBoxName.Text), this.theProject);
                this.theProject.boxes.Add(nD);
                TreeViewItem menuNode = new TreeViewItem();
                menuNode.Header = new treeItemBox(nD);
                menuNode.Tag = nD.GUID;
                menuNode.Selected += new RoutedEventHandler(this.mainP.trvBox_Selected);
                this.treeNode.Items.Add(menuNode);
            }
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
namespace mainAppWindow
{
    public partial class treeDivItem : UserControl
    {
        public treeDivItem(pageDivBoxItem pdbi)
        {
            this.InitializeComponent();
            this.DataContext = pdbi;
            qsItem item = pdbi.parent.box.items.First(boxItem => boxItem.GUID == pdbi.GUID);
            if (item.dbColType && item.itemType == StringTable.Get(1174) || !item.dbColType && item.Name != StringTable.Get(2528))
            {
                this._cmDivItem.Visibility = Visibility.Collapsed;
            }
        }
        private void _mnuEditDivItem_Click(object sender, RoutedEventArgs e)
        {
            pageDivBoxItem dataContext = this.DataContext as pageDivBoxItem;
            divBoxItem_Editor divBoxItemEditor = new divBoxItem_Editor(dataContext);
            divBoxItemEditor.ShowDialog();
        }
    }
}
