using System.Windows;

namespace IT_480.View
{
    /// <summary>The version window; the password shows the program number.</summary>
    public partial class VersionView : Window
    {
        public VersionView()
        {
            this.InitializeComponent();
        }
    }
}
