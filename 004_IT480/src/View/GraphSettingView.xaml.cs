using System.Windows;

namespace IT_480.View
{
    /// <summary>The graph settings: channel colours and lines, X and Y ranges, theme colours.</summary>
    public partial class GraphSettingView : Window
    {
        public GraphSettingView()
        {
            this.InitializeComponent();
        }
    }
}
