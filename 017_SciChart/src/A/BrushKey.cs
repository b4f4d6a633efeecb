/*
 * Identifies a brush drawn at a given size, or a single framework element, for use as a dictionary
 * key. A key made from an element compares and hashes by that element alone. A key made from a
 * size and brush compares width and height exactly, then the brush. Linear gradients are compared
 * by value, so two separately built but identical gradients give equal keys, while every other
 * brush falls back to its own Equals and GetHashCode.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SciChart.Core.Extensions;

namespace A {
    internal class BrushKey {
        // Fields
        private readonly Brush _brush;
        /// <summary>
        /// Non-null only for element keys; for those, size stays at 0 by 0 and the brush at null.
        /// </summary>
        private readonly FrameworkElement _element;
        private readonly Size _size;

        // Constructors
        public BrushKey(Size size, Brush brush) {
            this._size = size;
            this._brush = brush;
        }

        public BrushKey(FrameworkElement element) {
            this._element = element;
        }

        // Methods
        public override int GetHashCode() {
            if (this._element != null) {
                return this._element.GetHashCode();
            }

            // Width and height are XORed, so a 100 by 50 key and a 50 by 100 key start from the
            // same hash; Equals still tells them apart.
            int num = this._size.Width.GetHashCode() ^ this._size.Height.GetHashCode();
            if (this._brush is LinearGradientBrush) {
                // XOR makes the stop hash ignore stop order, while Equals compares stops index by
                // index, and opacity is not hashed at all. Keys that differ only in those ways
                // share a hash, and Equals decides between them.
                using (GradientStopCollection.Enumerator enumerator = ((LinearGradientBrush)this._brush).GradientStops.GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        GradientStop current = enumerator.Current;
                        num ^= current.Color.GetHashCode();
                        num ^= current.Offset.GetHashCode();
                    }
                }
                num ^= ((LinearGradientBrush)this._brush).StartPoint.GetHashCode();
                num ^= ((LinearGradientBrush)this._brush).EndPoint.GetHashCode();
            } else {
                num ^= this._brush.GetHashCode();
            }
            return num;
        }

        public override bool Equals(object obj) {
            BrushKey brushKey = obj as BrushKey;
            if (brushKey == null) {
                return false;
            }
            if (this._element != null) {
                return this._element.Equals(brushKey._element);
            }
            if (brushKey._size.Width != this._size.Width) {
                return false;
            }
            if (brushKey._size.Height != this._size.Height) {
                return false;
            }
            LinearGradientBrush linearGradientBrush = this._brush as LinearGradientBrush;

            if (linearGradientBrush != null) {

                LinearGradientBrush linearGradientBrush2 = brushKey._brush as LinearGradientBrush;
                if (linearGradientBrush2 == null) {
                    return false;
                }
                if (linearGradientBrush.StartPoint != linearGradientBrush2.StartPoint) {
                    return false;
                }
                if (linearGradientBrush.EndPoint != linearGradientBrush2.EndPoint) {
                    return false;
                }
                GradientStopCollection gradientStops = linearGradientBrush.GradientStops;
                GradientStopCollection gradientStops2 = linearGradientBrush2.GradientStops;
                if (gradientStops.Count != gradientStops2.Count) {
                    return false;
                }
                // Any difference above double.Epsilon, the smallest positive double, counts, so
                // opacities must in effect match exactly.
                if (Math.Abs(brushKey._brush.Opacity - this._brush.Opacity) > double.Epsilon) {
                    return false;
                }
                for (int i = 0; i < gradientStops.Count; i++) {
                    GradientStop gradientStop = gradientStops[i];
                    GradientStop gradientStop2 = gradientStops2[i];
                    if (gradientStop.Color != gradientStop2.Color) {
                        return false;
                    }
                    if (gradientStop.Offset != gradientStop2.Offset) {
                        return false;
                    }
                }
                return true;
            }
            // Reached for any brush here that is not a LinearGradientBrush, even when the other
            // key holds one.
            return this._brush.Equals(brushKey._brush);
        }
    }
}
