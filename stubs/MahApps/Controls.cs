// Stand-in for MahApps.Metro's MetroWindow and SplitView (called members only): a plain WPF
// window that keeps the title brush it is given, and a content control that shows its pane
// docked to the left of its content.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public bool WindowTransitionsEnabled { get; set; } = true;

        /// <summary>
        /// Kept only: a plain window draws the system title bar.
        /// </summary>
        public Brush WindowTitleBrush { get; set; }
    }

    public class SplitView : ContentControl
    {
        public static readonly DependencyProperty PaneProperty =
            DependencyProperty.Register(nameof(Pane), typeof(object), typeof(SplitView), null);

        public object Pane
        {
            get { return GetValue(PaneProperty); }
            set { SetValue(PaneProperty, value); }
        }

        static SplitView()
        {
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            var pane = new FrameworkElementFactory(typeof(ContentPresenter));
            pane.SetValue(DockPanel.DockProperty, Dock.Left);
            pane.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(PaneProperty));
            panel.AppendChild(pane);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            TemplateProperty.OverrideMetadata(typeof(SplitView),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(SplitView)) { VisualTree = panel }));
        }
    }
}
