// InitializeComponent, as Silverlight's build would generate it from Page.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ForeignKeyForSilverlight
{
    public partial class Page
    {
        internal Grid LayoutRoot;
        internal RadGridView radGridViewEditorSettings;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/ForeignKeyForSilverlight;component/Page.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.radGridViewEditorSettings = (RadGridView)this.FindName("radGridViewEditorSettings");
        }
    }
}
