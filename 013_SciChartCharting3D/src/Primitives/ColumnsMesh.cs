using System;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;

namespace SciChart.Charting3D.Primitives
{
    /// <summary>
    /// Column instances are collected through the immediate-draw calls and become immutable once
    /// Freeze creates the native instances mesh.
    /// </summary>
    public class ColumnsMesh: DisposableBase, IColumnsMesh
    {
        static ColumnsMesh()
        {
            // Must initialize the platform specifics to open the binary and use the header exports
            BRATETORDllLoader.InitNativeLibs();
        }

        public ColumnsMesh(SELLAVEXIndexedMesh columnsMesh)
        {
            // Opacity defaults to fully opaque, which skips blending in Draw.
            _opacity = 1f;

            Debug.AssertNotNull(columnsMesh, "columnsMesh");

            _mesh = columnsMesh;
            _columnsMesh = null;

            // Must call BRATETORImmediateDraw.BeginInstances to mark the beginning of an instancing operation
            // otherwise instance positions are not used
            BRATETORImmediateDraw.BeginInstances();
        }

        protected override void Dispose(bool disposing)
        {
            // Frees memory of mesh in heap
            _columnsMesh.SafeDispose();
        }

        /// <summary>
        /// Adds a color override for this instance (or point in the PointsMesh). 
        /// Should be ARGB, 32-bit color key
        /// </summary>
        public void SetVertexColor(System.Windows.Media.Color color)
        {
            // A non-null instances mesh means Freeze has already run.
            if (_columnsMesh != null)
            {
                throw new InvalidOperationException("This instance is frozen and no further modifications may be made");
            }
            // The colour applies to the instances added after this call, not to those already
            // added.
            BRATETORImmediateDraw.InstanceColorARGB(color.ToArgb());
        }

        /// <summary>
        /// Sets the vertex at the specified x,y,z coordinate
        /// </summary>
        public void SetVertex3(float x, float y, float z)
        {
            SetVertex4(x, y, z, 1);
        }

        /// <summary>
        /// Adds a position to the list of positions with the specified x,y,z and pointSize
        /// </summary>        
        public void SetVertex4(float x, float y, float z, float size)
        {
            SetVertex4(x, y, z, size, size);
        }

        /// <summary>
        /// Adds a position to the list of positions with the specified x,y,z and pointSize
        /// </summary>        
        public void SetVertex4(float x, float y, float z, float sizeX, float sizeZ)
        {
            if (_columnsMesh != null)
            {
                throw new InvalidOperationException("This instance is frozen and no further modifications may be made");
            }

            // The native vector is disposed straight after the call, so the native side must copy
            // the position.
            using (var instancePosition = new SELLAVEXVector3(x, y, z))
            {
                BRATETORImmediateDraw.InstancePositionSizes(instancePosition, sizeX, sizeZ);
            }
        }

        /// <summary>
        /// Completes the mesh of instance vertices, preparing them for the Draw() operation
        /// </summary>
        public void Freeze()
        {
            _columnsMesh = BRATETORImmediateDraw.CreateInstancesMesh();
        }

        /// <summary>
        /// Draws the instanced point mesh using the current vertices
        /// </summary>
        public void Draw()
        {
            if (_columnsMesh == null)
            {
                throw new InvalidOperationException("Must call ImmediatePointsContext.Freeze() to complete the vertices before calling Draw()");
            }

            using (var material = new SELLAVEXMaterial())
            {
                material.m_vDiffuseColor.a = _opacity;
                BRATETORGlobalShaderConstants.SetMaterial(material);

                // Blending is pushed only when the opacity is below 1, and popped under the same
                // test, so the blend stack stays balanced as long as the opacity does not change
                // during the draw.
                if (_opacity < 1.0)
                {
                    BRATETORImmediateDraw.PushBlendState(BRATETORImmediateDraw.GetWallBlendState());
                }

                _columnsMesh.Render(_mesh, BRATETORImmediateDraw.GetInstanceColumnsShader());

                if (_opacity < 1.0)
                {
                    BRATETORImmediateDraw.PopBlendState();
                }
            }
        }

        /// <summary>
        /// Draws the instanced point mesh using the current vertices with an override SELLAVEX shader effect
        /// </summary>
        public void Draw(SELLAVEXShaderEffect shaderEffect)
        {
            if (_columnsMesh == null)
            {
                throw new InvalidOperationException("Must call ImmediatePointsContext.Freeze() to complete the vertices before calling Draw()");
            }

            using (var material = new SELLAVEXMaterial())
            {
                material.m_vDiffuseColor.a = _opacity;
                BRATETORGlobalShaderConstants.SetMaterial(material);

                if (_opacity < 1.0)
                {
                    BRATETORImmediateDraw.PushBlendState(BRATETORImmediateDraw.GetWallBlendState());
                }

                _columnsMesh.Render(_mesh, shaderEffect);

                if (_opacity < 1.0)
                {
                    BRATETORImmediateDraw.PopBlendState();
                }
            }
        }

        /// <summary>
        /// Sets the current selection ID for stenciling in Render commands
        /// </summary>
        public void SetSelectionId(ulong selectionId)
        {
            BRATETORImmediateDraw.InstanceSelectionColor(selectionId);
        }

        /// <summary>
        /// Sets the opacity [0..1] where 0 = totally transparent and 1 = totally opaque
        /// </summary>
        public void SetOpacity(float opacity)
        {
            _opacity = opacity;
        }

        private BRATETORInstancesMesh _columnsMesh;
        private readonly SELLAVEXIndexedMesh _mesh;

        private System.Single _opacity;
    }
}
