/*
 * A user control whose XAML body becomes MainContent. It also offers a separate UIElement slot,
 * NextToSeparatorButtonContent, and a Pane property that exposes the Children collection of the
 * PART_Host element defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace EvmeVia.WpfTools.Views
{
    /// <summary>
    /// Interaction logic for sideBar.xaml
    /// </summary>
    [ContentProperty("MainContent")]
    public partial class SideBar : UserControl
    {

        public static readonly DependencyProperty NextToSeparatorButtonContentProperty =
            DependencyProperty.Register(nameof(NextToSeparatorButtonContent),
                typeof(UIElement), typeof(SideBar), null);
        public static readonly DependencyProperty MainContentProperty =
            DependencyProperty.Register(nameof(MainContent), 
                typeof(object), typeof(SideBar), null);
        /// <summary>
        /// Registered with no metadata, so its value stays null until the constructor assigns it.
        /// </summary>
        public static readonly DependencyProperty PaneProperty =
            DependencyProperty.Register(nameof(Pane), 
                typeof(UIElementCollection), typeof(SideBar), null);

        public SideBar()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because PART_Host only exists once the
            // XAML is loaded. Pane then holds the live Children collection, so elements added
            // through it show up inside the host.
            Pane = PART_Host.Children;
        }

        public UIElementCollection Pane
        {
            get { return (UIElementCollection)GetValue(PaneProperty); }
            set { SetValue(PaneProperty, value); }
        }

        public UIElement NextToSeparatorButtonContent
        {
            get { return (UIElement)GetValue(NextToSeparatorButtonContentProperty); }
            set { SetValue(NextToSeparatorButtonContentProperty, value); }
        }

        public object MainContent
        {
            get => GetValue(MainContentProperty);
            set => SetValue(MainContentProperty, value);
        }

        /// <summary>
        /// Only calls the base implementation; no template parts are looked up here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
    }
}
