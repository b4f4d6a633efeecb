using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Determines the behaviour of depth test during rendering.
    /// </summary>
    public class DepthStencilStates
    {
        /// <summary>
        /// This is the native state that is handed to the renderer. Each static getter wraps a new
        /// one.
        /// </summary>
        private readonly SELLAVEXDepthStencilState _sellavexDepthStencilState;

        /// <summary>
        /// The native libraries must be loaded before any native state getter runs, and the static
        /// properties below call into them.
        /// </summary>
        static DepthStencilStates()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// The constructor is private, so instances only come from the static presets.
        /// </summary>
        private DepthStencilStates(SELLAVEXDepthStencilState sellavexDepthStencilState)
        {
            _sellavexDepthStencilState = sellavexDepthStencilState;
        }

        /// <summary>
        /// Gets the default depth state, when X lies before Y, when Y is smaller than X.
        /// </summary>
        public static DepthStencilStates Default => new(BRATETORDepthStencilStates.GetDefaultDepthState());

        /// <summary>
        /// Turns the depth test off.
        /// </summary>
        public static DepthStencilStates DepthTestDisabledState => new(BRATETORDepthStencilStates.GetDepthTestDisabledState());

        /// <summary>
        /// Turns the depth test on, but doesn't write to depth buffer.
        /// </summary>
        public static DepthStencilStates DepthWriteDisabledState => new(BRATETORDepthStencilStates.GetDepthWriteDisabledState());

        /// <summary>
        /// Gets the <see cref="DepthStencilStates"/> instance as traditional C++ struct <see cref="SELLAVEXDepthStencilState"/>.
        /// </summary>
        public SELLAVEXDepthStencilState SELLAVEXDepthStencilState => _sellavexDepthStencilState;
    }
}
