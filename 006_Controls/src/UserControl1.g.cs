#pragma warning disable 1591

namespace GoogleCart {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class UserControl1 : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 1193 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.TextBox _txbMerchantID;
        
        #line default
        #line hidden
        
        
        #line 1203 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.TextBox _txbCurrency;
        
        #line default
        #line hidden
        
        
        #line 1213 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.TextBox _txbCartTopBar;
        
        #line default
        #line hidden
        
        
        #line 1225 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.TextBox _txbCartPos;
        
        #line default
        #line hidden
        
        
        #line 1235 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.TextBox _txbCartOverride;
        
        #line default
        #line hidden
        
        
        #line 1245 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.TextBox _txbAnalytics;
        
        #line default
        #line hidden
        
        
        #line 1254 "UserControl1.xaml"
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Windows.Controls.CheckBox _chbUseSandbox;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/GoogleCart;component/usercontrol1.xaml", System.UriKind.Relative);
            
            #line 1 "UserControl1.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this._txbMerchantID = ((System.Windows.Controls.TextBox)(target));
            return;
            case 2:
            this._txbCurrency = ((System.Windows.Controls.TextBox)(target));
            return;
            case 3:
            this._txbCartTopBar = ((System.Windows.Controls.TextBox)(target));
            return;
            case 4:
            this._txbCartPos = ((System.Windows.Controls.TextBox)(target));
            return;
            case 5:
            this._txbCartOverride = ((System.Windows.Controls.TextBox)(target));
            return;
            case 6:
            this._txbAnalytics = ((System.Windows.Controls.TextBox)(target));
            return;
            case 7:
            this._chbUseSandbox = ((System.Windows.Controls.CheckBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
