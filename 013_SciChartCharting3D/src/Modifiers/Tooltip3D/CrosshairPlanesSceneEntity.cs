/*
 * Draws a 3D crosshair through the last hit point of a tooltip modifier: two translucent planes
 * that cross there, plus opaque lines through the point along the chart's axes. The caller stores
 * the point with UpdateHitVertex, and each RenderScene call then rebuilds all geometry from that
 * point and the parent surface's world dimensions. The quads and line mesh are created, drawn and
 * disposed within the same call, so nothing survives between frames except the stored point.
 */
using System;
using System.Windows.Media;
using SciChart.Charting3D.Common.Helpers;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Internal;
using SciChart.Charting3D.Primitives;
using static SciChart.Charting3D.Primitives.DepthStencilStates;
using SciChart.Charting3D.Visuals.Primitives;
using SciChart.Core.Extensions;

namespace SciChart.Charting3D.Modifiers.Tooltip3D
{
    public class CrosshairPlanesSceneEntity : BaseSceneEntity<BRATETORSceneEntity>, ICrosshairSceneEntity
    {
        /// <summary>
        /// Supplies the parent surface, for world dimensions, and the fill colour of the planes.
        /// </summary>
        private readonly TooltipModifier3D _tooltipModifier;
        /// <summary>
        /// Stays the zero vector until UpdateHitVertex is first called, so the crosshair is drawn
        /// through the origin until then.
        /// </summary>
        private Vector3 _lastHitVertex;

        public CrosshairPlanesSceneEntity(TooltipModifier3D tooltipModifier) : base(new BRATETORSceneEntity())
        {
            _tooltipModifier = tooltipModifier;
        }

        public void UpdateHitVertex(Vector3 vector)
        {
            _lastHitVertex = vector;
        }

        /// <summary>
        /// Draws nothing while hidden; otherwise it reads the world dimensions fresh each frame, so
        /// the planes follow any resize of the chart.
        /// </summary>
        public override void RenderScene(IRenderPassInfo3D rpi)
        {
            if (!IsVisible)
            {
                return;
            }
            Vector3 worldDimensions = _tooltipModifier.ParentSurface.WorldDimensions;
            DrawPlanes(worldDimensions);
        }

        private void DrawPlanes(Vector3 worldDimensions)
        {
            // The box is centred on X and Z but runs upward from zero on Y. For example, world
            // dimensions (300, 200, 300) give Min (-150, 0, -150) and Max (150, 200, 150).
            var boundingBox = new BoundingBox(
                new Vector3(-worldDimensions.X * 0.5f, 0, -worldDimensions.Z * 0.5f),
                new Vector3(worldDimensions.X * 0.5f, worldDimensions.Y, worldDimensions.Z * 0.5f));
            var colorFill = _tooltipModifier.CrosshairPlanesFill;
            // The X-constant plane and the Z-constant plane are each split into two halves at the
            // hit point. Each half appears twice, once in each vertex order: quads 0 and 2, 1 and
            // 3, 4 and 6, and 5 and 7 are reverses of each other.
            Quad[] quads = new Quad[8];
            //plane 1
            quads[0] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, 0F, boundingBox.Min.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, boundingBox.Min.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z)
            });
            //plane 2
            quads[1] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, boundingBox.Max.Z),
                new Vector3(_lastHitVertex.X, 0F, boundingBox.Max.Z),
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z)
            });
            //plane 3
            quads[2] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, boundingBox.Min.Z),
                new Vector3(_lastHitVertex.X, 0F, boundingBox.Min.Z)
            });
            //plane 4
            quads[3] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, 0F, boundingBox.Max.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, boundingBox.Max.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z)
            });
            //plane 5
            quads[4] = new Quad(colorFill, new[]
            {
                new Vector3(boundingBox.Min.X, 0F, _lastHitVertex.Z),
                new Vector3(boundingBox.Min.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X , boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X , 0F, _lastHitVertex.Z)
            });
            //plane 6
            quads[5] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(boundingBox.Max.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(boundingBox.Max.X, 0F, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z)
            });
            //plane 7
            quads[6] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(boundingBox.Min.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(boundingBox.Min.X, 0F, _lastHitVertex.Z)
            });
            //plane 8
            quads[7] = new Quad(colorFill, new[]
            {
                new Vector3(_lastHitVertex.X, 0F, _lastHitVertex.Z),
                new Vector3(boundingBox.Max.X, 0F, _lastHitVertex.Z),
                new Vector3(boundingBox.Max.X, boundingBox.Max.Y, _lastHitVertex.Z),
                new Vector3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z)
            });
            // The quads are ordered relative to the camera position before drawing, because the
            // fill may be translucent. Each quad is disposed straight after drawing.
            Array.Sort(quads, new CameraSortComparer<Quad>(RootSceneEntity.Viewport3D.CameraController.Position));
            quads.ForEachDo(x => x.Draw());
            quads.ForEachDo(x => x.Dispose());
            using (var vertexBuffer = new LinesMesh(1, false, true))
            {
                // The line colour keeps the fill's RGB but forces alpha to 255, so the lines stay
                // opaque even when the planes are faint.
                vertexBuffer.SetVertexColor(Color.FromArgb(255, colorFill.R, colorFill.G, colorFill.B));
                // Each line is added only when the hit point, with that line's own axis coordinate
                // set to zero, lies inside the axis cube. For a hit at (10, 50, -20) in the box
                // above, this line runs from (-150, 50, -20) to (150, 50, -20).
                if (AxisCubeBounds.Contains(0, _lastHitVertex.Y, _lastHitVertex.Z, worldDimensions))
                {
                    vertexBuffer.SetVertex3(boundingBox.Min.X, _lastHitVertex.Y, _lastHitVertex.Z);
                    vertexBuffer.SetVertex3(boundingBox.Max.X, _lastHitVertex.Y, _lastHitVertex.Z);
                }

                if (AxisCubeBounds.Contains(_lastHitVertex.X, _lastHitVertex.Y, 0, worldDimensions))
                {
                    vertexBuffer.SetVertex3(_lastHitVertex.X, _lastHitVertex.Y, boundingBox.Min.Z);
                    vertexBuffer.SetVertex3(_lastHitVertex.X, _lastHitVertex.Y, boundingBox.Max.Z);
                }

                if (AxisCubeBounds.Contains(_lastHitVertex.X, 0, _lastHitVertex.Z, worldDimensions))
                {
                    vertexBuffer.SetVertex3(_lastHitVertex.X, boundingBox.Min.Y, _lastHitVertex.Z);
                    vertexBuffer.SetVertex3(_lastHitVertex.X, boundingBox.Max.Y, _lastHitVertex.Z);
                }
                // Depth testing is turned off so the lines draw on top of the planes. Both states
                // are popped in reverse order of their pushes to restore the engine's stacks.
                BrateZaEngine3D.PushBlendState(BrateZaEngine3D.GetWallBlendStateKeepSelectionBuffer());
                BrateZaEngine3D.PushDepthStencilState(DepthTestDisabledState.SELLAVEXDepthStencilState);
                // The mesh is frozen only after every vertex is set; the using block disposes it
                // after the draw.
                vertexBuffer.Freeze();
                vertexBuffer.Draw(false);
                BrateZaEngine3D.PopDepthStencilState();
                BrateZaEngine3D.PopBlendState();
            }
            boundingBox.Dispose();
        }
    }
}
