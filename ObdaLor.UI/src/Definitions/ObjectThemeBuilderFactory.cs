/*
 * Chooses the definition builder for a layer by the runtime type of its object theme, checking
 * graduated, then bar chart, then pie chart. Any other theme, including a null theme, ends in an
 * InvalidOperationException.
 */
using System;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.UI.Models.Data;

namespace ObdaLor.UI.Definitions
{
    public class ObjectThemeBuilderFactory
    {
        public IObjectThemeDefinitionBuilder GetBuilder(UiLayerDataInfoContainer userLayerDataInfo)
        {
            MiProThemeInfo layerTheme = userLayerDataInfo.MiProLayerInfoObject.OBJECT_THEME_LAYER;
            // Each builder gets the whole layer container and reads the theme from it again.
            if (layerTheme is MiProGraduatedThemeInfo)
            {
                  return new GraduatedSymbolDefinitionBuilder(userLayerDataInfo);
            }
            if (layerTheme is MiProBarChartThemeInfo)
            {
                return new BarThemeDefinitionBuilder(userLayerDataInfo);
            }
            if (layerTheme is MiProPieChartThemeInfo)
            {
                return new PieThemeDefinitionBuilder(userLayerDataInfo);
            }
            throw new InvalidOperationException("Cannot Create Theme Builder");
        }
    }
}
