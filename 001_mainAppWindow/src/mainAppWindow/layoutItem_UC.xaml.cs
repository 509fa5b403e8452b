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
using A;

namespace mainAppWindow
{
    /// <summary>
    /// Interaction logic for layoutItem_UC.xaml
    /// </summary>
    public partial class layoutItem_UC : System.Windows.Controls.UserControl
    {
        qsBox _myAppData;

        public layoutItem_UC(qsBox appData)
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
                    qsItem _cat2case_dataE = this._myAppData.items.FirstOrDefault(p => p.cardLayoutMapping == (string) this._cardLayout1.Tag);
                    if(_cat2case_dataE != null)
                    {

                        //clear every previous mapping to this layout
                        List<qsItem> _cat2case_dataE_List = this._myAppData.items.Where(p => p.cardLayoutMapping == (string) this._cardLayout1.Tag).ToList();
                        foreach (qsItem eV in _cat2case_dataE_List)
                            eV.cardLayoutMapping = "";
                    }

                    qsItem _cat2case_dataEToUpdate = this._myAppData.items.Find(p=>p.Name == itemItemID);
                    if(_cat2case_dataEToUpdate!=null)
                        _cat2case_dataEToUpdate.cardLayoutMapping = (string) this._cardLayout1.Tag;
                }
        }
    }
}
