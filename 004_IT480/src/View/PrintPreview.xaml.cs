using System.Windows;

namespace IT_480.View
{
    /// <summary>The print preview: a window whose content is a DocumentViewer.</summary>
    public partial class PrintPreview : Window
    {
        public PrintPreview()
        {
            this.InitializeComponent();
        }
    }
}
