/*
 * Builds six clip planes from the axis cube's descriptors and each axis's side clipping setting: a
 * positive and a negative plane for each of the X, Y and Z axes. The planes are cached in a field
 * between calls, and an axis whose HasChanges flag is false keeps the planes stored for it by an
 * earlier call, so the cache only matters if the same instance is reused. Each call converts the
 * three axis descriptors into native ones, sizes a native plane calculator from their range sizes,
 * then reads the planes it needs from it. Callers receive fresh copies, and Dispose releases the
 * cached planes.
 */
using System;
using SciChart.Charting3D.Axis;
using SciChart.Charting3D.Common.Helpers;
using SciChart.Charting3D.Internal;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Primitives;
using SciChart.Core.Extensions;
using Plane = SciChart.Charting3D.Primitives.Plane;

namespace SciChart.Charting3D.Common.Helpers
{
    public class WorldClipPlanesCalculator : IDisposable, IWorldClipPlanesCalculator
    {
        /// <summary>
        /// Cached planes by slot: 0 and 1 hold the X axis positive and negative ZY planes, 2 and 3
        /// the Y axis XZ planes, and 4 and 5 the Z axis XY planes. Calculate writes only the slots
        /// of axes that report changes.
        /// </summary>
        private readonly Plane[] m_apWorldClipPlanes;

        /// <summary>
        /// Every slot starts as an all-zero plane, so an axis that has not reported changes
        /// contributes zeros to the first result.
        /// </summary>
        public WorldClipPlanesCalculator()
        {
            m_apWorldClipPlanes = new[]
            {
                new Plane(0f, 0f, 0f, 0f),
                new Plane(0f, 0f, 0f, 0f),
                new Plane(0f, 0f, 0f, 0f),
                new Plane(0f, 0f, 0f, 0f),
                new Plane(0f, 0f, 0f, 0f),
                new Plane(0f, 0f, 0f, 0f)
            };
        }

        /// <summary>
        /// Never clears HasChanges on any axis, so while a flag stays set every call recomputes
        /// that axis's slots. A clipping value other than None, Default or VisibleRange throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Plane[] Calculate(IAxis3D xAxis, IAxis3D yAxis, IAxis3D zAxis, IAxisCubeDescriptor axisCubeDescriptor)
        {
            using (var xAxisDescriptor = new BRATETORAxisDescriptor())
            using (var yAxisDescriptor = new BRATETORAxisDescriptor())
            using (var zAxisDescriptor = new BRATETORAxisDescriptor())
            {
                // Conversion has to come before SetSize, because SetSize reads m_fRangeSize, which
                // each conversion fills from the descriptor's AxisSize.
                axisCubeDescriptor.XAxisDescriptor.ToBratetorAxisDescriptor(xAxisDescriptor);
                axisCubeDescriptor.YAxisDescriptor.ToBratetorAxisDescriptor(yAxisDescriptor);
                axisCubeDescriptor.ZAxisDescriptor.ToBratetorAxisDescriptor(zAxisDescriptor);
                var planeCalculator = new BRATETORAxisPlaneCalculator();
                planeCalculator.SetSize(xAxisDescriptor.m_fRangeSize, yAxisDescriptor.m_fRangeSize,
                    zAxisDescriptor.m_fRangeSize);
                // On the X axis, Default clips like VisibleRange, so unless a side is None its
                // slot gets the plane from the calculator.
                if (xAxis.HasChanges)
                {
                    switch (xAxis.PositiveSideClipping)
                    {
                        case AxisSideClipping.None:
                            m_apWorldClipPlanes[0].Assign(0.0f, 0.0f, 0.0f, 0.0f);
                            break;
                        case AxisSideClipping.Default:
                        case AxisSideClipping.VisibleRange:
                            // The plane's normal and distance are copied into the cached plane
                            // before the native plane is disposed at the end of the using
                            // statement.
                            using (var planePositiveZy = planeCalculator.GetPlanePositiveZY())
                                m_apWorldClipPlanes[0].Assign(planePositiveZy.n.x, planePositiveZy.n.y, planePositiveZy.n.z,
                                    planePositiveZy.d);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    switch (xAxis.NegativeSideClipping)
                    {
                        case AxisSideClipping.None:
                            m_apWorldClipPlanes[1].Assign(0.0f, 0.0f, 0.0f, 0.0f);
                            break;
                        case AxisSideClipping.Default:
                        case AxisSideClipping.VisibleRange:
                            using (var negativeZy = planeCalculator.GetPlaneNegativeZY())
                                m_apWorldClipPlanes[1].Assign(negativeZy.n.x, negativeZy.n.y, negativeZy.n.z,
                                    negativeZy.d);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                if (yAxis.HasChanges)
                {
                    // Unlike the X and Z axes, the Y axis treats Default like None and stores a
                    // zero plane; only VisibleRange yields a real XZ plane.
                    switch (yAxis.PositiveSideClipping)
                    {
                        case AxisSideClipping.None:
                        case AxisSideClipping.Default:
                            m_apWorldClipPlanes[2].Assign(0.0f, 0.0f, 0.0f, 0.0f);
                            break;
                        case AxisSideClipping.VisibleRange:
                            using (var planePositiveXz = planeCalculator.GetPlanePositiveXZ())
                                m_apWorldClipPlanes[2].Assign(planePositiveXz.n.x, planePositiveXz.n.y, planePositiveXz.n.z,
                                    planePositiveXz.d);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    switch (yAxis.NegativeSideClipping)
                    {
                        case AxisSideClipping.None:
                        case AxisSideClipping.Default:
                            m_apWorldClipPlanes[3].Assign(0.0f, 0.0f, 0.0f, 0.0f);
                            break;
                        case AxisSideClipping.VisibleRange:
                            using (var negativeXz = planeCalculator.GetPlaneNegativeXZ())
                                m_apWorldClipPlanes[3].Assign(negativeXz.n.x, negativeXz.n.y, negativeXz.n.z, negativeXz.d);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
                // The Z axis follows the X axis rules and writes its XY planes into slots 4 and 5.
                if (zAxis.HasChanges)
                {
                    switch (zAxis.PositiveSideClipping)
                    {
                        case AxisSideClipping.None:
                            m_apWorldClipPlanes[4].Assign(0.0f, 0.0f, 0.0f, 0.0f);
                            break;
                        case AxisSideClipping.Default:
                        case AxisSideClipping.VisibleRange:
                            using (var planePositiveXy = planeCalculator.GetPlanePositiveXY())
                                m_apWorldClipPlanes[4].Assign(planePositiveXy.n.x, planePositiveXy.n.y,
                                    planePositiveXy.n.z, planePositiveXy.d);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    switch (zAxis.NegativeSideClipping)
                    {
                        case AxisSideClipping.None:
                            m_apWorldClipPlanes[5].Assign(0.0f, 0.0f, 0.0f, 0.0f);
                            break;
                        case AxisSideClipping.Default:
                        case AxisSideClipping.VisibleRange:
                            using (var negativeXy = planeCalculator.GetPlaneNegativeXY())
                                m_apWorldClipPlanes[5].Assign(negativeXy.n.x, negativeXy.n.y, negativeXy.n.z, negativeXy.d);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
            // Returns new Plane objects assigned from the cache, so callers never hold the cached
            // instances, which later calls overwrite and Dispose releases.
            var planeArray = new Plane[6];
            for (var index = 0; index < 6; ++index)
            {
                var plane = new Plane();
                plane.Assign(m_apWorldClipPlanes[index]);
                planeArray[index] = plane;
            }
            return planeArray;
        }

        /// <summary>
        /// Disposes each of the six cached planes.
        /// </summary>
        public void Dispose()
        {
            foreach (var apWorldClipPlane in m_apWorldClipPlanes)
                apWorldClipPlane.SafeDispose();
        }
    }
}
