using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Determines the fill and cull mode during mesh rendering.
    /// </summary>
    public class RasterizerStates
    {
        /// <summary>
        /// This is the native fill and cull state. Each static getter wraps a new one.
        /// </summary>
        private readonly SELLAVEXRasterizerState _sellavexRasterizerState;

        /// <summary>
        /// The native libraries must be loaded before any of the state getters below run.
        /// </summary>
        static RasterizerStates()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// The constructor is private, so instances only come from the static presets.
        /// </summary>
        private RasterizerStates(SELLAVEXRasterizerState sellavexRasterizerState)
        {
            _sellavexRasterizerState = sellavexRasterizerState;
        }

        /// <summary>
        /// Gets the default mode. Mesh is filled and back faces are visible.
        /// </summary>
        public static RasterizerStates Default => new(BRATETORRasterizerStates.GetFillDoubleSideState());

        /// <summary>
        /// Gets the mode which culls back faces.
        /// </summary>
        public static RasterizerStates CullBackFacesState => new(BRATETORRasterizerStates.GetCullBackFacesState());

        /// <summary>
        /// Gets the wireframe mode.
        /// </summary>
        public static RasterizerStates WireframeState => new(BRATETORRasterizerStates.GetWireframeState());

        /// <summary>
        /// Gets the coplanar lines mode.
        /// </summary>
        public static RasterizerStates CoplanarLinesState => new(BRATETORRasterizerStates.GetCoplanarLinesState());

        /// <summary>
        /// Gets the <see cref="RasterizerStates"/> instance as traditional C++ struct <see cref="SELLAVEXRasterizerState"/>.
        /// </summary>
        public SELLAVEXRasterizerState SELLAVEXRasterizerState => _sellavexRasterizerState;
    }
}
