/*
 * Holds the per-primitive buffer size limits, the memory-limit flag, the anti-aliasing mode and
 * the DirectX mode for the Vx rasterizer. GetDefault builds buffer sizes from a low-memory flag.
 * Combine then overlays caller settings on those defaults: a null settings object or a zero size
 * falls back to the default, so every size it returns is nonzero. Equals and GetHashCode cover all
 * ten values, so two instances with the same configuration compare and hash alike.
 */
namespace SciChart.Drawing.VisualXcceleratorRasterizer
{
    public class VxRenderSettings
    {
        /// <summary>
        /// Buffer size fields start at 0, which Combine reads as "not set" and replaces with the
        /// default.
        /// </summary>
        private uint maxBandsBufferSize;

        private uint maxLinesBufferSize;

        private uint maxSpritesBufferSize;

        private uint maxCandlesBufferSize;

        private uint maxColumnsBufferSize;

        private uint maxEllipsesBufferSize;

        private uint maxRectsBufferSize;

        /// <summary>
        /// Defaults to true, the same value Combine uses when no settings are supplied.
        /// </summary>
        private bool memoryLimitsIsEnabled = true;

        private FullScreenAntiAliasingMode fullScreenAntiAliasingMode = SciChart.Drawing.VisualXcceleratorRasterizer.FullScreenAntiAliasingMode.None;

        private DirectXMode directXMode = SciChart.Drawing.VisualXcceleratorRasterizer.DirectXMode.AutoDetect;

        internal static VxRenderSettings Combine(VxRenderSettings settings, bool isLowMemory)
        {
            VxRenderSettings defaults = VxRenderSettings.GetDefault(isLowMemory);
            VxRenderSettings result = new VxRenderSettings()
            {
                DirectXMode = settings != null ? settings.DirectXMode : SciChart.Drawing.VisualXcceleratorRasterizer.DirectXMode.AutoDetect,
                FullScreenAntiAliasingMode = settings != null ? settings.FullScreenAntiAliasingMode : SciChart.Drawing.VisualXcceleratorRasterizer.FullScreenAntiAliasingMode.None
            };
            // Wrapping the value in uint? lets one helper handle both a null settings object and
            // an unset zero value.
            result.MaxBandsBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxBandsBufferSize) : null, defaults.MaxBandsBufferSize);
            result.MaxLinesBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxLinesBufferSize) : null, defaults.MaxLinesBufferSize);
            result.MaxSpritesBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxSpritesBufferSize) : null, defaults.MaxSpritesBufferSize);
            result.MaxCandlesBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxCandlesBufferSize) : null, defaults.MaxCandlesBufferSize);
            result.MaxColumnsBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxColumnsBufferSize) : null, defaults.MaxColumnsBufferSize);
            result.MaxEllipsesBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxEllipsesBufferSize) : null, defaults.MaxEllipsesBufferSize);
            result.MaxRectsBufferSize = VxRenderSettings.ValueOrDefault(settings != null ? new uint?(settings.MaxRectsBufferSize) : null, defaults.MaxRectsBufferSize);
            result.MemoryLimitsIsEnabled = settings != null ? settings.MemoryLimitsIsEnabled : true;
            return result;
        }

        /// <summary>
        /// A missing value and zero both return the default, so a caller can never get a size of 0
        /// through Combine.
        /// </summary>
        private static uint ValueOrDefault(uint? value, uint defaultValue)
        {
            if (!value.HasValue || value.Value == 0u)
                return defaultValue;
            return value.Value;
        }

        /// <summary>
        /// Bands and lines get 8388608 and the other five primitives get 4194304. In low-memory
        /// mode all seven get 1048576. The flag and the two modes keep their field initializer
        /// values.
        /// </summary>
        public static VxRenderSettings GetDefault(bool isLowMemory)
        {
            uint bufferSize = 4194304u;
            uint largeBufferSize = 8388608u;
            if (isLowMemory)
            {
                // The chained assignment sets both sizes, so the bands and lines buffers shrink
                // along with the rest.
                bufferSize = largeBufferSize = 1048576u;
            }
            return new VxRenderSettings()
            {
                MaxBandsBufferSize = largeBufferSize,
                MaxLinesBufferSize = largeBufferSize,
                MaxSpritesBufferSize = bufferSize,
                MaxCandlesBufferSize = bufferSize,
                MaxColumnsBufferSize = bufferSize,
                MaxEllipsesBufferSize = bufferSize,
                MaxRectsBufferSize = bufferSize
            };
        }

        /// <summary>
        /// These setters do no validation and accept 0. A zero only becomes a default when the
        /// instance passes through Combine.
        /// </summary>
        public uint MaxBandsBufferSize
        {
            get
            {
                return this.maxBandsBufferSize;
            }
            set
            {
                this.maxBandsBufferSize = value;
            }
        }

        public uint MaxLinesBufferSize
        {
            get
            {
                return this.maxLinesBufferSize;
            }
            set
            {
                this.maxLinesBufferSize = value;
            }
        }

        public uint MaxSpritesBufferSize
        {
            get
            {
                return this.maxSpritesBufferSize;
            }
            set
            {
                this.maxSpritesBufferSize = value;
            }
        }

        public uint MaxCandlesBufferSize
        {
            get
            {
                return this.maxCandlesBufferSize;
            }
            set
            {
                this.maxCandlesBufferSize = value;
            }
        }

        public uint MaxColumnsBufferSize
        {
            get
            {
                return this.maxColumnsBufferSize;
            }
            set
            {
                this.maxColumnsBufferSize = value;
            }
        }

        public uint MaxEllipsesBufferSize
        {
            get
            {
                return this.maxEllipsesBufferSize;
            }
            set
            {
                this.maxEllipsesBufferSize = value;
            }
        }

        public uint MaxRectsBufferSize
        {
            get
            {
                return this.maxRectsBufferSize;
            }
            set
            {
                this.maxRectsBufferSize = value;
            }
        }

        public bool MemoryLimitsIsEnabled
        {
            get
            {
                return this.memoryLimitsIsEnabled;
            }
            set
            {
                this.memoryLimitsIsEnabled = value;
            }
        }

        public FullScreenAntiAliasingMode FullScreenAntiAliasingMode
        {
            get
            {
                return this.fullScreenAntiAliasingMode;
            }
            set
            {
                this.fullScreenAntiAliasingMode = value;
            }
        }

        public DirectXMode DirectXMode
        {
            get
            {
                return this.directXMode;
            }
            set
            {
                this.directXMode = value;
            }
        }

        /// <summary>
        /// Compares fields in the same order GetHashCode folds them. The other argument must be
        /// non-null; the public override filters out null before calling this.
        /// </summary>
        protected bool Equals(VxRenderSettings other)
        {
            if (this.MaxBandsBufferSize != other.MaxBandsBufferSize)
                return false;
            if (this.MaxLinesBufferSize != other.MaxLinesBufferSize)
                return false;
            if (this.MaxSpritesBufferSize != other.MaxSpritesBufferSize)
                return false;
            if (this.MaxCandlesBufferSize != other.MaxCandlesBufferSize)
                return false;
            if (this.MaxColumnsBufferSize != other.MaxColumnsBufferSize)
                return false;
            if (this.MaxEllipsesBufferSize != other.MaxEllipsesBufferSize)
                return false;
            if (this.MaxRectsBufferSize != other.MaxRectsBufferSize)
                return false;
            if (this.MemoryLimitsIsEnabled != other.MemoryLimitsIsEnabled)
                return false;
            if (this.FullScreenAntiAliasingMode != other.FullScreenAntiAliasingMode)
                return false;
            return this.DirectXMode == other.DirectXMode;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires an exact runtime type match, so a subclass instance never equals a base
            // instance even when every value matches. This keeps equality symmetric.
            if (obj.GetType() != this.GetType())
                return false;
            return this.Equals((VxRenderSettings)obj);
        }

        public override int GetHashCode()
        {
            // Folds the seven sizes one by one, multiplying by 397 and XORing in the next value,
            // so swapping two size values usually changes the hash.
            int hash = (int)(((((((this.MaxBandsBufferSize * 397u ^ this.MaxLinesBufferSize) * 397u ^ this.MaxSpritesBufferSize) * 397u ^ this.MaxCandlesBufferSize) * 397u ^ this.MaxColumnsBufferSize) * 397u ^ this.MaxEllipsesBufferSize) * 397u ^ this.MaxRectsBufferSize) * 397u);
            // The bool contributes through its own hash code, and each enum contributes its
            // underlying integer value.
            hash = (hash ^ this.MemoryLimitsIsEnabled.GetHashCode()) * 397 ^ (int)this.FullScreenAntiAliasingMode;
            return hash * 397 ^ (int)this.DirectXMode;
        }
    }
}
