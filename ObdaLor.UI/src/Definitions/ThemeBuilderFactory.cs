using System;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Class manages the selection/creation of IThemeDefinitionBuilder objects
    /// </summary>
    public class ThemeBuilderFactory
    {
        /// <summary>
        /// Get a builder based on the type of the theme passed in as an argument
        /// </summary>
        /// <param name="theme">Theme to find a builder for</param>
        /// <returns>A type of IThemeBuilder corresponding to the type of Theme passed in</returns>
        public IThemeDefinitionBuilder GetBuilder(MiProThemeInfo theme)
        {
            // The type checks run in order, and the first matching type decides the builder. A
            // theme that derives from more than one listed type gets the earlier builder.
            if (theme is MiProRangeThemeInfo)
            {
                return new CustomRangedThemeDefinitionBuilder((MiProRangeThemeInfo)theme);
            }
            if (theme is MiProIndividualThemeInfo)
            {
                return new IndividualValueThemeDefinitionBuilder((MiProIndividualThemeInfo)theme);
            }
            if (theme is MiProDotDensityThemeInfo)
            {
                return new DotDensityThemeDefinitionBuilder((MiProDotDensityThemeInfo)theme);
            }
            // Any other theme type, including null, throws instead of returning a null builder.
            throw new InvalidOperationException("Cannot Create Theme Builder");
        }

        


        /// <summary>
        /// Get a Builder for construcitng a model style for an Override Theme
        /// </summary>
        /// <param name="overrideBrush">Overriden brush properties</param>
        /// <param name="overridePen">Overriden area border/ line properties</param>
        /// <param name="overrideSymbol">Overriden symbol properties</param>
        /// <param name="overrideLine">Overriden line properties</param>
        /// <param name="overrideFont">Overriden font properties</param>
        /// <returns></returns>
        public IThemeDefinitionBuilder GetBuilder(MapBasicBrush overrideBrush, MapBasicPen overridePen, MapBasicSymbol overrideSymbol, MapBasicPen overrideLine, MapBasicFont overrideFont)
        {
            // This overload does no validation. All five style inputs may be null, and they are
            // passed on unchanged to the override builder.
            return new OverrideThemeDefinitionBuilder(overrideBrush, overridePen, overrideSymbol, overrideLine,
                                                      overrideFont);
        }

        /// <summary>
        /// Get a Builder for construcitng a model style for Raster Style properties such as Opacity, Contrast Brightness and GrayScale
        /// </summary>  
        /// <param name="rasterContrast"></param>
        /// <param name="rasterBrightness"></param>
        /// <param name="rasterOpacity"></param>
        /// <param name="rasterGreyScale"></param>
        /// <param name="overrideThemeType"></param>
        /// <param name="color"></param>
        /// <param name="isTransparent"></param>
        /// <returns></returns>
        public IThemeDefinitionBuilder GetBuilder(string rasterContrast, string rasterBrightness, string rasterOpacity, bool rasterGreyScale, OverrideLayerType overrideThemeType, string color="", bool? isTransparent = null)
        {
            // The color defaults to empty and the transparency flag to null. With those defaults
            // the raster style leaves the transparent color and its flag unset.
            return new OverrideThemeDefinitionBuilder(rasterContrast, rasterBrightness, rasterOpacity, rasterGreyScale,
                                                      overrideThemeType, color, isTransparent);
        }
    }
}
