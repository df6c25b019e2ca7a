/*
 * Turns a layer's graduated-symbol theme into a named graduated-symbol layer definition. The
 * builder keeps the layer's data container from construction and reads it in GetLayerDefinition.
 * That method fills the representation from the theme's symbols, graduation, value expression and
 * zoom limits. It then adds per-item legend rows through SetLegendRowOverrides when
 * VersionsManager reports support for them. The result is wrapped as a NamedGraduatedSymbolLayer
 * resource definition that points at the layer's table by its repository path.
 */
#region

using System.Collections.Generic;
using ObdaLor.Common;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Models.Data;
using LayerDefinition = ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs.LayerDefinition;

#endregion

namespace ObdaLor.UI.Definitions
{
    public class GraduatedSymbolDefinitionBuilder : IObjectThemeDefinitionBuilder
    {
        /// <summary>
        /// Layer data supplied at construction; every value in the definition comes from its MiPro
        /// layer info and named table reference.
        /// </summary>
        private readonly UiLayerDataInfoContainer _userLayerDataInfo;

        public GraduatedSymbolDefinitionBuilder(UiLayerDataInfoContainer userLayerDataInfo)
        {
            _userLayerDataInfo = userLayerDataInfo;
        }

        public LayerDefinition GetLayerDefinition()
        {
            // The 'as' cast expects the theme to be a MiProGraduatedThemeInfo, which is the only
            // case where ObjectThemeBuilderFactory creates this builder; any other theme gives
            // null here, and the next member access throws.
            var graduatedLayer = _userLayerDataInfo.MiProLayerInfoObject.OBJECT_THEME_LAYER as MiProGraduatedThemeInfo;
            var tableRepresentation = new Table
                                          {
                                              name = _userLayerDataInfo.NamedTableReference.FullPathInRepository
                                          };
            var graduatedSymbolLayerRepresentation = new GraduatedSymbolLayerRepresentation
                                                          {
                                                              description = _userLayerDataInfo.MiProLayerInfoObject.LAYER_INFO_ALIAS,
                                                              renderable = graduatedLayer.THEME_INFO_DISPLAY != MapInfoDisplay.Off,
                                                              table = tableRepresentation
                                                          };
            var styleDefinitionHelper = new StyleDefinitionHelper();
            graduatedSymbolLayerRepresentation.positiveSymbol = styleDefinitionHelper.BuildPointStyle(graduatedLayer.GRADUATEDTHEME_INFO_SYMBOL);
            graduatedSymbolLayerRepresentation.negativeSymbol = styleDefinitionHelper.BuildPointStyle(graduatedLayer.GRADUATEDTHEME_INFO_NEGATIVE_SYMBOLS);
            // Graduation codes 1 and 2 both give CONSTANT and 3 gives SQUARE_ROOT; any other code
            // sets no graduationMethod.
            if (graduatedLayer.GRADUATEDTHEME_INFO_GRADUATION == 1)
            {
                graduatedSymbolLayerRepresentation.graduationMethod = GraduationMethod.CONSTANT;
            }
            else if (graduatedLayer.GRADUATEDTHEME_INFO_GRADUATION == 2)
            {
                graduatedSymbolLayerRepresentation.graduationMethod = GraduationMethod.CONSTANT;
            }
            else if (graduatedLayer.GRADUATEDTHEME_INFO_GRADUATION == 3)
            {
                graduatedSymbolLayerRepresentation.graduationMethod = GraduationMethod.SQUARE_ROOT;
            }
            // Indexing [0] needs the expression list to hold at least one entry.
            graduatedSymbolLayerRepresentation.valueExpression = graduatedLayer.THEME_INFO_EXPRESSION_LIST[0]; //refers to the field / for graduated symbol layer only one entity exists. 
            graduatedSymbolLayerRepresentation.valueAtSize = graduatedLayer.GRADUATEDTHEME_INFO_VALUE;
            // Positive symbols are always shown, while showing negative symbols follows the
            // theme's setting.
            graduatedSymbolLayerRepresentation.showPositiveSymbol = true;
            graduatedSymbolLayerRepresentation.showNegativeSymbol = graduatedLayer.GRADUATEDTHEME_INFO_SHOW_NEGATIVE_VALUES;
            // A visibility constraint list is set only when the theme has a zoom constraint;
            // otherwise the layer has no zoom-based visibility limit.
            if (graduatedLayer.THEME_INFO_HAS_ZOOM_CONSTRAINT)
            {
                graduatedSymbolLayerRepresentation.visibilityConstraintList =
                    StubbUtils.AddVisibilityConstraintList(graduatedLayer.THEME_INFO_ZOOM_MAX,
                                                           graduatedLayer.THEME_INFO_ZOOM_MIN,
                                                           graduatedLayer.THEME_INFO_ZOOM_UNIT,
                                                           graduatedLayer.USE_SCALE);
            }
            // Legend row overrides are added only when VersionsManager reports support for them;
            // otherwise legendRowOverrideList is never set.
            if (VersionsManager.Instance.SupportsLegendRowOverride())
            {
                graduatedSymbolLayerRepresentation.legendRowOverrideList = SetLegendRowOverrides(graduatedLayer);
            }
            var layerDefinition = new LayerDefinition
            {
                namedResourceType = ResourceType.NamedGraduatedSymbolLayer,
                layer = graduatedSymbolLayerRepresentation
            };
            return layerDefinition;
        }

        /// <summary>
        /// Builds one legend row for each positive theme item, copying its label and visibility in
        /// list order.
        /// </summary>
        private LegendRowOverrideList SetLegendRowOverrides(MiProGraduatedThemeInfo miProGraduatedLayer)
        {
            var overrides = new List<LegendRowOverride>();
            // Reads the first POSITIVE_ITEM_INFO_COUNT entries of THEME_ITEM_INFO_LIST, so that
            // list must be at least this long; a count of 3 gives rows from items 0, 1 and 2, and
            // a count of 0 gives an empty override list.
            for (var i = 0; i < miProGraduatedLayer.POSITIVE_ITEM_INFO_COUNT; i++)
            {
                var legendOverride = new LegendRowOverride
                {
                    description = miProGraduatedLayer.THEME_ITEM_INFO_LIST[i].THEME_ITEM_INFO_LABEL,
                    visible = miProGraduatedLayer.THEME_ITEM_INFO_LIST[i].THEME_ITEM_INFO_VISIBLE
                };
                overrides.Add(legendOverride);
            }
            return new LegendRowOverrideList
            {
                legendRowOverride = overrides
            };
        }
    }
}
