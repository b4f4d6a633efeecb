/*
 * Value key holding a font's family, size and style, with field-by-field equality and a hash that
 * mixes all three.
 */
using System;

namespace SciChart.Charting3D.Visuals.Primitives
{
    internal struct FontKey
    {
        internal String FontFamily;
        internal uint FontSize;
        internal Font3DStyle FontStyle;
        
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public bool Equals(FontKey other)
        {
            return string.Equals(FontFamily, other.FontFamily) && FontSize == other.FontSize && FontStyle == other.FontStyle;
        }

        public override int GetHashCode()
        {
            // A null family hashes as 0; each step multiplies by 397 before XOR-ing in the next
            // field.
            return (((FontFamily == null ? 0 : FontFamily.GetHashCode()) * 397) ^ (int)FontSize) * 397 ^ (int)FontStyle;
        }
    }
}
