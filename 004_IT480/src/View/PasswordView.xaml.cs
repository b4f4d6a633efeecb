using System.Windows;

namespace IT_480.View
{
    /// <summary>The password entry; the text is masked as it is typed.</summary>
    public partial class PasswordView : Window
    {
        public PasswordView()
        {
            this.InitializeComponent();
        }
    }
}
