global using System;
global using System.Runtime.InteropServices;
global using SharpDX;
global using SciChart.Drawing.DirectX.Common;
