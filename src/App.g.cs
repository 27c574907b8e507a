// InitializeComponent, as Silverlight's build would generate it from App.xaml.
using System;
using System.Windows;

namespace ForeignKeyForSilverlight
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/ForeignKeyForSilverlight;component/App.xaml", UriKind.Relative));
        }
    }
}
