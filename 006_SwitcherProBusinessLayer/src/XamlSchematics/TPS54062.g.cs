#pragma warning disable 1591

namespace XamlSchematics {
    
    
    /// <summary>
    /// TPS54062
    /// </summary>
    public class TPS54062 : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        #line 17 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal XamlSchematics.TPS54062 UserControl;
        
        #line default
        #line hidden
        
        #line 19 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Canvas LayoutRoot;
        
        #line default
        #line hidden
        
        #line 22 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Base;
        
        #line default
        #line hidden
        
        #line 51 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot0;
        
        #line default
        #line hidden
        
        #line 52 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes0;
        
        #line default
        #line hidden
        
        #line 53 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value0;
        
        #line default
        #line hidden
        
        #line 54 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock0;
        
        #line default
        #line hidden
        
        #line 57 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot1;
        
        #line default
        #line hidden
        
        #line 58 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes1;
        
        #line default
        #line hidden
        
        #line 59 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value1;
        
        #line default
        #line hidden
        
        #line 60 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock1;
        
        #line default
        #line hidden
        
        #line 64 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot2;
        
        #line default
        #line hidden
        
        #line 65 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes2;
        
        #line default
        #line hidden
        
        #line 66 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value2;
        
        #line default
        #line hidden
        
        #line 67 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock2;
        
        #line default
        #line hidden
        
        #line 68 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Cer2;
        
        #line default
        #line hidden
        
        #line 71 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot3;
        
        #line default
        #line hidden
        
        #line 72 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes3;
        
        #line default
        #line hidden
        
        #line 73 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value3;
        
        #line default
        #line hidden
        
        #line 74 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock3;
        
        #line default
        #line hidden
        
        #line 75 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Cer3;
        
        #line default
        #line hidden
        
        #line 78 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot4;
        
        #line default
        #line hidden
        
        #line 79 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes4;
        
        #line default
        #line hidden
        
        #line 80 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value4;
        
        #line default
        #line hidden
        
        #line 81 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock4;
        
        #line default
        #line hidden
        
        #line 84 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot5;
        
        #line default
        #line hidden
        
        #line 85 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes5;
        
        #line default
        #line hidden
        
        #line 86 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value5;
        
        #line default
        #line hidden
        
        #line 87 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock5;
        
        #line default
        #line hidden
        
        #line 90 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot6;
        
        #line default
        #line hidden
        
        #line 91 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes6;
        
        #line default
        #line hidden
        
        #line 92 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value6;
        
        #line default
        #line hidden
        
        #line 93 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock6;
        
        #line default
        #line hidden
        
        #line 96 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot7;
        
        #line default
        #line hidden
        
        #line 97 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes7;
        
        #line default
        #line hidden
        
        #line 98 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value7;
        
        #line default
        #line hidden
        
        #line 99 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock7;
        
        #line default
        #line hidden
        
        #line 100 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Cer7;
        
        #line default
        #line hidden
        
        #line 103 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot8;
        
        #line default
        #line hidden
        
        #line 104 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes8;
        
        #line default
        #line hidden
        
        #line 105 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value8;
        
        #line default
        #line hidden
        
        #line 106 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock8;
        
        #line default
        #line hidden
        
        #line 107 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Cer8;
        
        #line default
        #line hidden
        
        #line 110 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot9;
        
        #line default
        #line hidden
        
        #line 111 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes9;
        
        #line default
        #line hidden
        
        #line 112 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value9;
        
        #line default
        #line hidden
        
        #line 113 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock9;
        
        #line default
        #line hidden
        
        #line 114 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Cer9;
        
        #line default
        #line hidden
        
        #line 117 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot10;
        
        #line default
        #line hidden
        
        #line 118 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes10;
        
        #line default
        #line hidden
        
        #line 119 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value10;
        
        #line default
        #line hidden
        
        #line 120 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock10;
        
        #line default
        #line hidden
        
        #line 123 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot11;
        
        #line default
        #line hidden
        
        #line 124 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes11;
        
        #line default
        #line hidden
        
        #line 125 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value11;
        
        #line default
        #line hidden
        
        #line 126 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock11;
        
        #line default
        #line hidden
        
        #line 129 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot12;
        
        #line default
        #line hidden
        
        #line 130 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes12;
        
        #line default
        #line hidden
        
        #line 131 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value12;
        
        #line default
        #line hidden
        
        #line 132 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock12;
        
        #line default
        #line hidden
        
        #line 135 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot13;
        
        #line default
        #line hidden
        
        #line 136 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes13;
        
        #line default
        #line hidden
        
        #line 137 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value13;
        
        #line default
        #line hidden
        
        #line 138 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock13;
        
        #line default
        #line hidden
        
        #line 141 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Shapes.Rectangle Hotspot14;
        
        #line default
        #line hidden
        
        #line 142 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Refdes14;
        
        #line default
        #line hidden
        
        #line 143 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Value14;
        
        #line default
        #line hidden
        
        #line 144 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Lock14;
        
        #line default
        #line hidden
        
        #line 145 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.Image Cer14;
        
        #line default
        #line hidden
        
        #line 150 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label1;
        
        #line default
        #line hidden
        
        #line 151 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label2;
        
        #line default
        #line hidden
        
        #line 152 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label3;
        
        #line default
        #line hidden
        
        #line 153 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label4;
        
        #line default
        #line hidden
        
        #line 154 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label5;
        
        #line default
        #line hidden
        
        #line 155 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label6;
        
        #line default
        #line hidden
        
        #line 156 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label7;
        
        #line default
        #line hidden
        
        #line 157 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label8;
        
        #line default
        #line hidden
        
        #line 158 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label11;
        
        #line default
        #line hidden
        
        #line 159 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label12;
        
        #line default
        #line hidden
        
        #line 160 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label13;
        
        #line default
        #line hidden
        
        #line 161 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label14;
        
        #line default
        #line hidden
        
        #line 162 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label15;
        
        #line default
        #line hidden
        
        #line 163 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label16;
        
        #line default
        #line hidden
        
        #line 164 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label17;
        
        #line default
        #line hidden
        
        #line 165 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label18;
        
        #line default
        #line hidden
        
        #line 166 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label20;
        
        #line default
        #line hidden
        
        #line 167 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
        internal System.Windows.Controls.TextBlock Label21;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/SwitcherProBusinessLayer;component/webcontrols/schematiccontrols/xaml/tps54062.x" +
                    "aml", System.UriKind.Relative);
            
            #line 1 "..\..\..\webcontrols\SchematicControls\xaml\tps54062.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.UserControl = ((XamlSchematics.TPS54062)(target));
            return;
            case 2:
            this.LayoutRoot = ((System.Windows.Controls.Canvas)(target));
            return;
            case 3:
            this.Base = ((System.Windows.Controls.Image)(target));
            return;
            case 4:
            this.Hotspot0 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 5:
            this.Refdes0 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.Value0 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 7:
            this.Lock0 = ((System.Windows.Controls.Image)(target));
            return;
            case 8:
            this.Hotspot1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 9:
            this.Refdes1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 10:
            this.Value1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.Lock1 = ((System.Windows.Controls.Image)(target));
            return;
            case 12:
            this.Hotspot2 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 13:
            this.Refdes2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 14:
            this.Value2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 15:
            this.Lock2 = ((System.Windows.Controls.Image)(target));
            return;
            case 16:
            this.Cer2 = ((System.Windows.Controls.Image)(target));
            return;
            case 17:
            this.Hotspot3 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 18:
            this.Refdes3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 19:
            this.Value3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 20:
            this.Lock3 = ((System.Windows.Controls.Image)(target));
            return;
            case 21:
            this.Cer3 = ((System.Windows.Controls.Image)(target));
            return;
            case 22:
            this.Hotspot4 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 23:
            this.Refdes4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 24:
            this.Value4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.Lock4 = ((System.Windows.Controls.Image)(target));
            return;
            case 26:
            this.Hotspot5 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 27:
            this.Refdes5 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 28:
            this.Value5 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 29:
            this.Lock5 = ((System.Windows.Controls.Image)(target));
            return;
            case 30:
            this.Hotspot6 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 31:
            this.Refdes6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 32:
            this.Value6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 33:
            this.Lock6 = ((System.Windows.Controls.Image)(target));
            return;
            case 34:
            this.Hotspot7 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 35:
            this.Refdes7 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 36:
            this.Value7 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 37:
            this.Lock7 = ((System.Windows.Controls.Image)(target));
            return;
            case 38:
            this.Cer7 = ((System.Windows.Controls.Image)(target));
            return;
            case 39:
            this.Hotspot8 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 40:
            this.Refdes8 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 41:
            this.Value8 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 42:
            this.Lock8 = ((System.Windows.Controls.Image)(target));
            return;
            case 43:
            this.Cer8 = ((System.Windows.Controls.Image)(target));
            return;
            case 44:
            this.Hotspot9 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 45:
            this.Refdes9 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 46:
            this.Value9 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 47:
            this.Lock9 = ((System.Windows.Controls.Image)(target));
            return;
            case 48:
            this.Cer9 = ((System.Windows.Controls.Image)(target));
            return;
            case 49:
            this.Hotspot10 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 50:
            this.Refdes10 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 51:
            this.Value10 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 52:
            this.Lock10 = ((System.Windows.Controls.Image)(target));
            return;
            case 53:
            this.Hotspot11 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 54:
            this.Refdes11 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 55:
            this.Value11 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 56:
            this.Lock11 = ((System.Windows.Controls.Image)(target));
            return;
            case 57:
            this.Hotspot12 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 58:
            this.Refdes12 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 59:
            this.Value12 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 60:
            this.Lock12 = ((System.Windows.Controls.Image)(target));
            return;
            case 61:
            this.Hotspot13 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 62:
            this.Refdes13 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 63:
            this.Value13 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 64:
            this.Lock13 = ((System.Windows.Controls.Image)(target));
            return;
            case 65:
            this.Hotspot14 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 66:
            this.Refdes14 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 67:
            this.Value14 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 68:
            this.Lock14 = ((System.Windows.Controls.Image)(target));
            return;
            case 69:
            this.Cer14 = ((System.Windows.Controls.Image)(target));
            return;
            case 70:
            this.Label1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 71:
            this.Label2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 72:
            this.Label3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 73:
            this.Label4 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 74:
            this.Label5 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 75:
            this.Label6 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 76:
            this.Label7 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 77:
            this.Label8 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 78:
            this.Label11 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 79:
            this.Label12 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 80:
            this.Label13 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 81:
            this.Label14 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 82:
            this.Label15 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 83:
            this.Label16 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 84:
            this.Label17 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 85:
            this.Label18 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 86:
            this.Label20 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 87:
            this.Label21 = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
