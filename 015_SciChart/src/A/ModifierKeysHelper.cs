/*
 * Reads the current WPF keyboard modifier state and turns it into the chart's MouseModifier flags.
 */
using System.Windows;
using System.Windows.Input;
using SciChart.Core.Utility.Mouse;

namespace A
{
    internal static class ModifierKeysHelper
    {
        /// <summary>
        /// Each pressed key adds its own flag, so holding Ctrl and Shift gives Ctrl | Shift, and
        /// holding nothing gives None.
        /// </summary>
        internal static MouseModifier GetCurrentMouseModifier()
        {
            var modifier = MouseModifier.None;
            var isAlt = IsModifierPressed(ModifierKeys.Alt);
            var isCtrl = IsModifierPressed(ModifierKeys.Control);
            var isShift = IsModifierPressed(ModifierKeys.Shift);
            if (isAlt)
            {
                modifier = modifier | MouseModifier.Alt;
            }
            if (isCtrl)
            {
                modifier = modifier | MouseModifier.Ctrl;
            }
            if (isShift)
            {
                modifier = modifier | MouseModifier.Shift;
            }
            return modifier;
        }

        internal static bool IsModifierPressed(ModifierKeys modifierKey)
        {
            // HasFlag is true only when every bit of modifierKey is set in Keyboard.Modifiers, so
            // other keys held at the same time do not change the result.
            return Keyboard.Modifiers.HasFlag(modifierKey);
        }
    }
}
