/*
 * Defines data-contract classes that describe a telemetry record, plus a helper that draws point
 * markers into a sprite and two search/remove helpers for UI element collections. The telemetry
 * types nest from TelemetryInfo to TelemetryData to TelemetryBaseData, which holds a
 * TelemetryDataProperty and a TelemetryDataMeasurements. Each member carries an explicit
 * serialized name and order, so the output keys differ from the C# property names.
 * XamlRenderContextDrawingStrategy draws into a temporary Canvas through a fallback render
 * context, then turns that canvas into a sprite using the caller's context.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Drawing;
using SciChart.Drawing.Common;
namespace SciChart.Charting.Common.Helpers.THelpers
{
	/// <summary>
	/// Payload inside TelemetryData; its version, name, properties and measurements are serialized
	/// in that order under the short keys given.
	/// </summary>
	[DataContract]
	internal class TelemetryBaseData
	{
		private string version;
		private string name;
		private TelemetryDataProperty properties;
		private TelemetryDataMeasurements measurements;
		[DataMember(Name = "ver", Order = 0)]
		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}
		[DataMember(Name = "name", Order = 1)]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		[DataMember(Name = "properties", Order = 2)]
		public TelemetryDataProperty Properties
		{
			get
			{
				return this.properties;
			}
			set
			{
				this.properties = value;
			}
		}
		[DataMember(Name = "measurements", Order = 3)]
		public TelemetryDataMeasurements Measurements
		{
			get
			{
				return this.measurements;
			}
			set
			{
				this.measurements = value;
			}
		}
	}
}
namespace SciChart.Charting.Common.Helpers.THelpers
{
	/// <summary>
	/// Declares no data members, so a serializer writes it with no fields.
	/// </summary>
	[DataContract]
	internal class TelemetryDataMeasurements
	{
	}
}
namespace SciChart.Charting.Common.Helpers.THelpers
{
	/// <summary>
	/// Pairs a base type string with the TelemetryBaseData it describes.
	/// </summary>
	[DataContract]
	internal class TelemetryData
	{
		private string baseType;
		private TelemetryBaseData baseData;
		[DataMember(Name = "baseType", Order = 0)]
		public string BaseType
		{
			get
			{
				return this.baseType;
			}
			set
			{
				this.baseType = value;
			}
		}
		[DataMember(Name = "baseData", Order = 1)]
		public TelemetryBaseData BaseData
		{
			get
			{
				return this.baseData;
			}
			set
			{
				this.baseData = value;
			}
		}
	}
}
namespace SciChart.Charting.Common.Helpers.THelpers
{
	/// <summary>
	/// Environment and license details for a telemetry record; IsDeveloper and DeveloperCount are
	/// serialized under the abbreviated keys isDev and devCount.
	/// </summary>
	[DataContract]
	internal class TelemetryDataProperty
	{
		private string platform;
		private string licenseType;
		private string orderId;
		private string productCode;
		private bool isDeveloper;
		private int developerCount;
		private string sciChartVersion;
		[DataMember(Name = "platform", Order = 0)]
		public string Platform
		{
			get
			{
				return this.platform;
			}
			set
			{
				this.platform = value;
			}
		}
		[DataMember(Name = "licenseType", Order = 1)]
		public string LicenseType
		{
			get
			{
				return this.licenseType;
			}
			set
			{
				this.licenseType = value;
			}
		}
		[DataMember(Name = "orderId", Order = 2)]
		public string OrderId
		{
			get
			{
				return this.orderId;
			}
			set
			{
				this.orderId = value;
			}
		}
		[DataMember(Name = "productCode", Order = 3)]
		public string ProductCode
		{
			get
			{
				return this.productCode;
			}
			set
			{
				this.productCode = value;
			}
		}
		[DataMember(Name = "isDev", Order = 4)]
		public bool IsDeveloper
		{
			get
			{
				return this.isDeveloper;
			}
			set
			{
				this.isDeveloper = value;
			}
		}
		[DataMember(Name = "devCount", Order = 5)]
		public int DeveloperCount
		{
			get
			{
				return this.developerCount;
			}
			set
			{
				this.developerCount = value;
			}
		}
		[DataMember(Name = "sciChartVersion", Order = 6)]
		public string SciChartVersion
		{
			get
			{
				return this.sciChartVersion;
			}
			set
			{
				this.sciChartVersion = value;
			}
		}
	}
}
namespace SciChart.Charting.Common.Helpers.THelpers
{
	/// <summary>
	/// Outermost telemetry object: time, key, name, tags and data are written in that order, with
	/// InstrumentationKey under the key iKey.
	/// </summary>
	[DataContract]
	internal class TelemetryInfo
	{
		private string time;
		private string instrumentationKey;
		private string name;
		private TelemetryTag tags;
		private TelemetryData data;
		[DataMember(Name = "time", Order = 0)]
		public string Time
		{
			get
			{
				return this.time;
			}
			set
			{
				this.time = value;
			}
		}
		[DataMember(Name = "iKey", Order = 1)]
		public string InstrumentationKey
		{
			get
			{
				return this.instrumentationKey;
			}
			set
			{
				this.instrumentationKey = value;
			}
		}
		[DataMember(Name = "name", Order = 2)]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		[DataMember(Name = "tags", Order = 3)]
		public TelemetryTag Tags
		{
			get
			{
				return this.tags;
			}
			set
			{
				this.tags = value;
			}
		}
		[DataMember(Name = "data", Order = 4)]
		public TelemetryData Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}
	}
}
namespace SciChart.Charting.Common.Helpers.THelpers
{
	/// <summary>
	/// Serialized keys are dotted names such as ai.user.id, not the property names, so consumers
	/// must match those strings exactly.
	/// </summary>
	[DataContract]
	internal class TelemetryTag
	{
		private string userId;
		private string sessionId;
		private string deviceType;
		[DataMember(Name = "ai.user.id", Order = 0)]
		public string UserId
		{
			get
			{
				return this.userId;
			}
			set
			{
				this.userId = value;
			}
		}
		[DataMember(Name = "ai.session.id", Order = 1)]
		public string SessionId
		{
			get
			{
				return this.sessionId;
			}
			set
			{
				this.sessionId = value;
			}
		}
		[DataMember(Name = "ai.device.type", Order = 2)]
		public string DeviceType
		{
			get
			{
				return this.deviceType;
			}
			set
			{
				this.deviceType = value;
			}
		}
	}
}
namespace SciChart.Charting.Common.Helpers.Strategies
{
	/// <summary>
	/// Strategy for producing a point-marker sprite: the implementation supplies a render context,
	/// and the caller's callback does the actual drawing.
	/// </summary>
	public abstract class DrawingStrategy
	{
		public abstract ISprite2D DrawPointMarkers(IRenderContext2D context, Color strokeColor, Color fillColor, Size spriteSize, Action<IRenderContext2D, IPen2D, IBrush2D> renderToCacheMethod);
	}
}
namespace SciChart.Charting.Common.Helpers.Strategies
{
	public class XamlRenderContextDrawingStrategy : DrawingStrategy
	{
		/// <summary>
		/// Supplies the anti-aliasing, stroke thickness and opacity used for every pen and brush
		/// this strategy creates.
		/// </summary>
		private readonly BitmapSpriteBase bitmapSprite;
		private readonly System.Windows.Media.Color cachedStrokeColor;
		private readonly System.Windows.Media.Color cachedFillColor;
		private readonly SmartDisposable<ISprite2D> spriteHolder;
		private ISprite2D cachedSprite;
		private readonly System.Windows.Size cachedSize;
		private readonly System.Windows.Rect cachedRect;
		private readonly Type cachedType;
		/// <summary>
		/// Passed to every fallback render context this instance creates, so all calls to
		/// DrawPointMarkers share one cache.
		/// </summary>
		private readonly Dictionary<FontCacheKey, ISprite2D> spriteCache;
		public XamlRenderContextDrawingStrategy(BitmapSpriteBase bitmapSpriteBase)
		{
			this.bitmapSprite = bitmapSpriteBase;
			this.spriteCache = new Dictionary<FontCacheKey, ISprite2D>();
		}
		/// <summary>
		/// Builds a Canvas of spriteSize, draws on it through a XamlRenderContext2D, and returns
		/// the sprite that the caller's context creates from that canvas.
		/// </summary>
		public override ISprite2D DrawPointMarkers(IRenderContext2D context, Color strokeColor, Color fillColor, System.Windows.Size spriteSize, Action<IRenderContext2D, IPen2D, IBrush2D> renderToCacheMethod)
		{
			Canvas canvas = new Canvas
			{
				Width = spriteSize.Width,
				Height = spriteSize.Height
			};
			// The Grid holds an Image and the canvas; the render context is disposed at the end of
			// this block, before the sprite is created.
			using (IFallbackRenderContext fallbackRenderContext = new SciChart.Drawing.RenderContext2D.XamlRenderContext2D(new Grid
			{
				Children = 
				{
					new Image(),
					canvas
				}
			}, canvas, new System.Windows.Size(spriteSize.Width, spriteSize.Height), this.spriteCache))
			{
				// Stroke thickness is rounded before the float cast, so a thickness of 1.6 gives a
				// 2-pixel pen; the line cap is always Flat.
				IPen2D pen = fallbackRenderContext.CreatePen(strokeColor, this.bitmapSprite.AntiAliasing, (float)this.bitmapSprite.StrokeThickness.RoundOff(), this.bitmapSprite.Opacity, null, PenLineCap.Flat);
				IBrush2D brush = fallbackRenderContext.CreateBrush(fillColor, this.bitmapSprite.Opacity, null);
				// The pen and brush are registered with the fallback context rather than disposed
				// here, so they stay usable while the callback draws.
				fallbackRenderContext.DisposeResourceAfterDraw(pen);
				fallbackRenderContext.DisposeResourceAfterDraw(brush);
				renderToCacheMethod(fallbackRenderContext, pen, brush);
			}
			// The sprite comes from the caller's context, not from the temporary one that did the
			// drawing.
			return context.CreateSprite(canvas);
		}
	}
}
namespace SciChart.Charting.Common.Extensions
{
	public static class CanvasExtensions
	{
		/// <summary>
		/// Walks from the last index down, so RemoveAt never shifts an element that has not yet
		/// been checked. For example, with three items, removing index 1 leaves index 0 still to be
		/// visited.
		/// </summary>
		internal static void RemoveWhere(this UIElementCollection collection, Func<UIElement, bool> predicate)
		{
			for (int i = collection.Count - 1; i >= 0; i--)
			{
				if (predicate(collection[i]))
				{
					collection.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Linear scan that calls the predicate on each element in order until one matches.
		/// </summary>
		internal static UIElement FindFirstElement(this UIElementCollection collection, Func<UIElement, bool> predicate)
		{
			int index = 0;
			while (index < collection.Count && !predicate(collection[index]))
			{
				index++;
			}
			if (index < collection.Count)
			{
				return collection[index];
			}
			// Reached when the collection is empty or no element matches.
			return null;
		}
	}
}
