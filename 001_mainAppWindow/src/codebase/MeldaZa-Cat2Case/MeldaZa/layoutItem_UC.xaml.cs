using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using helpers_extensions;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for layoutItem_UC.xaml
    /// </summary>
    public class layoutItem_UC : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        AppData.appData _myAppData;
        internal System.Windows.Controls.TextBlock _cardLayout1;
        internal System.Windows.Controls.TextBlock _stackCardLayout;
        internal System.Windows.Controls.ComboBox _itemNameList;
        internal System.Windows.Controls.TextBlock _counterValue;

        public layoutItem_UC(AppData.appData appData)
        {
            InitializeComponent();
            this._myAppData = appData;
        }

        void _itemNameList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
                if (this._cardLayout1.Tag != null)
                {
                    System.Windows.Controls.ComboBox cb = sender as System.Windows.Controls.ComboBox;

                    string itemItemID = cb.SelectedItem as string;

                    //check to see if any item is already mapped to this layout
                    AppData.appData._cat2case_dataE _cat2case_dataE = this._myAppData._cat2case_data.FirstOrDefault(p => p.cardLayoutMapping == (string) this._cardLayout1.Tag);
                    if(_cat2case_dataE != null)
                    {

                        //clear every previous mapping to this layout
                        List<AppData.appData._cat2case_dataE> _cat2case_dataE_List = this._myAppData._cat2case_data.Where(p => p.cardLayoutMapping == (string) this._cardLayout1.Tag).ToList();
                        foreach (AppData.appData._cat2case_dataE eV in _cat2case_dataE_List)
                            eV.cardLayoutMapping = "";
                    }

                    AppData.appData._cat2case_dataE _cat2case_dataEToUpdate = this._myAppData._cat2case_data.Find(p=>p.Name == itemItemID);
                    if(_cat2case_dataEToUpdate!=null)
                        _cat2case_dataEToUpdate.cardLayoutMapping = (string) this._cardLayout1.Tag;
                }
        }

        private bool _isInitialized = false;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_isInitialized)
            {
                return;
            }
            _isInitialized = true;
            System.Uri resourceLocater = new System.Uri("/MeldaZa;component/mainappwindow/boxtablelayout.xaml", UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute(), 
        System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this._cardLayout1 = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 2:
                    this._stackCardLayout = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 3:
                    this._itemNameList = ((System.Windows.Controls.ComboBox)(target));
                    this._itemNameList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this._itemNameList_SelectionChanged);
                    return;
                case 4:
                    this._counterValue = ((System.Windows.Controls.TextBlock)(target));
                    return;
            }
            this._isInitialized = true;
        }
    }
}
