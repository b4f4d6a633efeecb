/*
 * Checks that MouseManager.Dispatch hands a mouse-down only to receivers whose
 * CanReceiveMouseEvents answers true, using a small receiver that records each press point and
 * marks the args handled.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Core.Utility.Mouse;
using Xunit;

namespace SciChart.Core.Tests
{
    public class MouseTests
    {
        /// <summary>
        /// Stub receiver: IsEnabled drives CanReceiveMouseEvents, and only the down handler does
        /// any work, since the test dispatches presses only.
        /// </summary>
        private sealed class Receiver : IReceiveMouseEvents
        {
            public readonly List<Point> Downs = new List<Point>();

            public bool IsEnabled { get; set; }

            public bool CanReceiveMouseEvents()
            {
                return IsEnabled;
            }

            public void OnModifierMouseDown(ModifierMouseArgs e)
            {
                Downs.Add(e.MousePoint);
                e.Handled = true;
            }

            public void OnModifierMouseMove(ModifierMouseArgs e)
            {
            }

            public void OnModifierMouseUp(ModifierMouseArgs e)
            {
            }

            public void OnModifierMouseWheel(ModifierMouseArgs e)
            {
            }

            public void OnMasterMouseLeave(ModifierMouseArgs e)
            {
            }
        }

        [Fact]
        public void AMousePressReachesTheReceiversThatCanTakeIt()
        {
            var enabled = new Receiver { IsEnabled = true };
            var disabled = new Receiver();
            var args = new ModifierMouseArgs(new Point(3, 4), MouseButtons.Left, MouseModifier.None, 0, true);

            // The disabled receiver comes first, so its empty list can only come from the
            // CanReceiveMouseEvents check, not from the press already being handled.
            MouseManager.Dispatch(new IReceiveMouseEvents[] { disabled, enabled }, args, (r, e) => r.OnModifierMouseDown(e));

            Assert.Equal(new[] { new Point(3, 4) }, enabled.Downs);
            Assert.Empty(disabled.Downs);
            Assert.True(args.Handled);
        }
    }
}
