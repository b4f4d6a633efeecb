/*
 * A sealed user control that carries two content values, one for the opened state and one for the
 * closed state, plus an IsOpened flag. It sets its own type as the default style key, so its look
 * comes from a style keyed by SideBarItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace EvmeVia.WpfTools.Views
{
    /// <summary>
    /// A side bar item is an item that can be added to the side bar control (SideBar) to add custom items to be placed there as the user requires.
    /// </summary>
    [ContentProperty("OpenedContent")]
    public sealed class SideBarItem : UserControl
    {

        /// <summary>
        /// Registered with null metadata, so the default is false and changing the value runs no
        /// code in this class.
        /// </summary>
        public static readonly DependencyProperty IsOpenedProperty =
            DependencyProperty.Register(nameof(IsOpened), 
                typeof(bool), typeof(SideBarItem), null);

        public SideBarItem()
        {
            // Makes implicit style lookup use a style keyed by the SideBarItem type instead of the
            // UserControl style.
            DefaultStyleKey = typeof(SideBarItem);
        }

        #region Properties

        public static readonly DependencyProperty OpenedContentProperty =
                    DependencyProperty.Register(nameof(OpenedContent),
                        typeof(object), typeof(SideBarItem), null);

        public object OpenedContent
        {
            get { return GetValue(OpenedContentProperty); }
            set { SetValue(OpenedContentProperty, value); }
        }

        public static readonly DependencyProperty ClosedContentProperty =
                    DependencyProperty.Register(nameof(ClosedContent),
                        typeof(object), typeof(SideBarItem), null);

        public object ClosedContent
        {
            get { return GetValue(ClosedContentProperty); }
            set { SetValue(ClosedContentProperty, value); }
        }

        public bool IsOpened
        {
            get { return (bool)GetValue(IsOpenedProperty); }
            set { SetValue(IsOpenedProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only calls the base implementation; no named template parts are looked for.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        #endregion
    }
}
