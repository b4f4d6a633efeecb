/*
 * Wraps a native SELLAVEXBlendState taken from BRATETORBlendStates. Each static property builds a
 * new wrapper on every read, so two reads never return the same instance.
 */
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    public class BlendStates
    {
        private readonly SELLAVEXBlendState _sellavexBlendState;

        static BlendStates()
        {
            // Loads the native libraries before any static property asks BRATETORBlendStates for a
            // state.
            BRATETORDllLoader.InitNativeLibs();
        }

        private BlendStates(SELLAVEXBlendState sellavexBlendState)
        {
            _sellavexBlendState = sellavexBlendState;
        }

        public static BlendStates Default
        {
            get { return new BlendStates(BRATETORBlendStates.GetDefaultBlendState()); }
        }

        public static BlendStates AlphaBlendState
        {
            get { return new BlendStates(BRATETORBlendStates.GetAlphaBlendState()); }
        }

        public static BlendStates HudAlphaBlendState
        {
            get { return new BlendStates(BRATETORBlendStates.GetHudAlphaBlendState()); }
        }

        public SELLAVEXBlendState SELLAVEXBlendState
        {
            get { return _sellavexBlendState; }
        }
    }
}
