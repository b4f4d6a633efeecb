/*
 * Keeps one shared, lazily created instance that loads this assembly's Defaults.xaml dictionary,
 * copies its tooltip drop shadow with a theme color applied, and exposes it through a
 * change-notifying property for bindings. TooltipShadowEffect stays null until CreateShadowEffects
 * or the setter assigns it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using SciChart.Data.Model;

namespace SciChart.Charting.Themes
{
    public class ThemeEffectsHelper : BindableObject
    {
        public static ThemeEffectsHelper Instance { get { return _themeEffectsHelper.Value; } }

        private static readonly Lazy<ThemeEffectsHelper> _themeEffectsHelper = new Lazy<ThemeEffectsHelper>(() => new ThemeEffectsHelper());

        private ThemeEffectsHelper()
        {
        }

        public void CreateShadowEffects(Color themeShadowColor)
        {
            var themeName = GetType().Assembly.GetName().Name;
            // The component URI uses the assembly's simple name; if loading yields no
            // ResourceDictionary, the property keeps its current value.
            if (Application.LoadComponent(new Uri("/" + themeName + ";component/Resources/Defaults.xaml", UriKind.Relative)) is ResourceDictionary resourceDictionary)
            {
                TooltipShadowEffect = CreateClonedAndUpdateDropShadowEffect(resourceDictionary["tooltip_Drop_Shadow"], themeShadowColor);
            }
        }

        private DropShadowEffect _tooltipShadowEffect;
        public DropShadowEffect TooltipShadowEffect
        {
            get { return _tooltipShadowEffect; }
            set
            {
                _tooltipShadowEffect = value;
                OnPropertyChanged("TooltipShadowEffect");
            }
        }

        private DropShadowEffect CreateClonedAndUpdateDropShadowEffect(object themeObject, Color themeShadowColor)
        {
            var dropShadowThemeResource = themeObject as DropShadowEffect;
            if (dropShadowThemeResource != null)
            {
                // The copy is modifiable even if the dictionary's effect is frozen, and recoloring
                // it leaves the shared resource unchanged.
                var dropShadowEffect = dropShadowThemeResource.Clone();
                dropShadowEffect.Color = themeShadowColor;

                if (dropShadowEffect.CanFreeze)
                {
                    // Freezing makes the effect read-only and usable from other threads.
                    dropShadowEffect.Freeze();
                }
                return dropShadowEffect;
            }
            // A missing key or a resource of another type yields null, which clears the property.
            return null;
        }
    }
}
