/*
 * Builds a server bar layer definition from a bar chart theme held in a UiLayerDataInfoContainer.
 * GetLayerDefinition reads the theme object once and fills the size, type and scale fields
 * directly. It then passes the same theme object to private helpers, each of which returns one
 * part of the layer: categories, optional legend rows, border style, alignment and graduation. The
 * container given to the constructor is the only state, so each call rebuilds the definition from
 * whatever the container holds at that moment.
 */
using System.Collections.Generic;

using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;

using ObdaLor.Common;

using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

using ObdaLor.UI.Models.Data;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// The class keeps no per-call state besides the container, so one instance can build several
    /// definitions and each reflects the container's current values.
    /// </summary>
    public class BarThemeDefinitionBuilder : IObjectThemeDefinitionBuilder
    {

        /// <summary>
        /// The container is set once. Its MiProLayerInfoObject must carry a bar chart theme, and
        /// its NamedTableReference must be non-null, because GetLayerDefinition uses both without
        /// checks.
        /// </summary>
        private readonly UiLayerDataInfoContainer _userLayerDataInfo;

        public BarThemeDefinitionBuilder(UiLayerDataInfoContainer userLayerDataInfo)
        {
            // There is no null check here, so a null container only fails later, when
            // GetLayerDefinition dereferences it.
            _userLayerDataInfo = userLayerDataInfo;
        }

        public LayerDefinition GetLayerDefinition()
        {
            
            // The cast yields null for any other theme type, and the first member access below
            // then throws.
            MiProBarChartThemeInfo miProBarLayer = _userLayerDataInfo.MiProLayerInfoObject.OBJECT_THEME_LAYER as MiProBarChartThemeInfo;

            // The bar layer refers to its table by full repository path, not by alias.
            Table table = new Table
            {
                name = _userLayerDataInfo.NamedTableReference.FullPathInRepository
            };

            // Width and height are converted to paper units separately, so each keeps whatever
            // unit its own theme field names.
            Distance distanceWidth = new Distance
            {
                value = miProBarLayer.BARCHARTTHEME_INFO_WIDTH,
                uom = StubbUtils.CastToPaperUnits(miProBarLayer.BARCHARTTHEME_INFO_WIDTH_UNIT)
            };
            Distance distanceHeight = new Distance
            {
                value = miProBarLayer.BARCHARTTHEME_INFO_HEIGHT,
                uom = StubbUtils.CastToPaperUnits(miProBarLayer.BARCHARTTHEME_INFO_HEIGHT_UNIT)
            };

            // Scaling is always switched on, and the reference scale comes from the layer info
            // rather than from the theme object.
            BaseSize barBaseSize = new BaseSize
            {
                useScale = true,
                mapScale = _userLayerDataInfo.MiProLayerInfoObject.CARTOGRAPHIC_SCALE
            };

            // Only the MUL chart type code maps to MULTIPLE; every other code, including unknown
            // ones, becomes STACKED. Effect type and opacity are fixed at FLAT and 1.0 whatever
            // the theme says, and renderable is false only when the display mode is Off.
            BarLayerDefinition barLayer = new BarLayerDefinition
            {
                description = _userLayerDataInfo.MiProLayerInfoObject.LAYER_INFO_ALIAS,
                renderable = miProBarLayer.THEME_INFO_DISPLAY != MapInfoDisplay.Off,
                table = table,
                chartWidth = distanceWidth,
                chartHeight = distanceHeight,
                graduated = miProBarLayer.BARCHARTTHEME_INFO_GRAD_STACKS,
                independentScale = miProBarLayer.BARCHARTTHEME_INFO_INDEP_SCALES,
                chartType =  miProBarLayer.BARCHARTTHEME_INFO_CHART_TYPE == MapBasicConstants.BARCHARTTHEME_INFO_CHART_MUL ? BarChartType.MULTIPLE : BarChartType.STACKED,
                chartEffectType = ChartEffectType.FLAT,
                opacity = 1.0,
                barBaseSize = barBaseSize,

            };

            // One helper instance serves both the category styles and the border style.
            StyleDefinitionHelper styleHelper = new StyleDefinitionHelper();
            // For example, an item count of 3 yields three categories in list order, where
            // category 0 takes brush item 0 and expression 0.
            barLayer.categoryList = SetCategories(miProBarLayer, styleHelper);

            // Legend row overrides are sent only when the server version supports them.
            if (VersionsManager.Instance.SupportsLegendRowOverride())
            {
                barLayer.legendRowOverrideList = SetLegendRowOverrides(miProBarLayer);
            }

            // The border uses the theme-wide brush and pen, which are separate from the
            // per-category brushes built above.
            barLayer.border = SetBorder(miProBarLayer, styleHelper);

            // Both alignments are set by this call for every orientation code, so neither is left
            // at its default.
            SetAlignments(miProBarLayer.BARCHARTTHEME_INFO_ORIENTATION, barLayer);

            barLayer.graduation = SetGraduation(miProBarLayer);

            // Visibility limits are added only when the theme has a zoom constraint; otherwise the
            // layer shows at all scales.
            if (miProBarLayer.THEME_INFO_HAS_ZOOM_CONSTRAINT)
            {
                barLayer.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(
                    miProBarLayer.THEME_INFO_ZOOM_MAX, miProBarLayer.THEME_INFO_ZOOM_MIN,
                    miProBarLayer.THEME_INFO_ZOOM_UNIT, miProBarLayer.USE_SCALE);
            }
                

            // The resource type has to match the concrete layer object placed in layer.
            LayerDefinition layerDefinition = new LayerDefinition
            {
                namedResourceType = ResourceType.NamedBarLayer,
                layer = barLayer
            };

            return layerDefinition;
        }

        private Style SetBorder(MiProBarChartThemeInfo miProBarLayer, StyleDefinitionHelper styleHelper)
        {
            // Unlike the per-category calls, this one also passes the theme pen along with the
            // brush.
            return styleHelper.BuildAreaStyle(miProBarLayer.BARCHARTTHEME_INFO_BRUSH, miProBarLayer.BARCHARTTHEME_INFO_PEN);
        }

        private CategoryList SetCategories(MiProBarChartThemeInfo miProBarLayer, StyleDefinitionHelper styleHelper)
        {
            List<Category> categories = new List<Category>();
            // THEME_INFO_ITEM_COUNT must not exceed the brush and expression lists, or indexing
            // throws; each expression serves as both the label and the filter.
            for (int i = 0; i < miProBarLayer.THEME_INFO_ITEM_COUNT; i++)
            {
                // Each category always applies its style. Its brush comes from the bar chart item
                // list, while its text comes from the expression list at the same index.
                Category currentCategory = new Category
                {
                    style = styleHelper.BuildAreaStyle(miProBarLayer.BARCHARTTHEME_ITEM_INFO_LIST[i].BARCHARTTHEME_ITEM_INFO_BRUSH),
                    applyStyle = true,
                    description = miProBarLayer.THEME_INFO_EXPRESSION_LIST[i],
                    expression = miProBarLayer.THEME_INFO_EXPRESSION_LIST[i]
                };
                categories.Add(currentCategory);
            }
            CategoryList categoryList = new CategoryList
            {
                category = categories
            };
            return categoryList;
        }

        private LegendRowOverrideList SetLegendRowOverrides(MiProBarChartThemeInfo miProBarLayer)
        {
            List<LegendRowOverride> items = new List<LegendRowOverride>();
            // This loop reads THEME_ITEM_INFO_LIST, a different list from the one SetCategories
            // uses, so that list also needs at least THEME_INFO_ITEM_COUNT entries. Legend row i
            // lines up with category i by index.
            for (int i = 0; i < miProBarLayer.THEME_INFO_ITEM_COUNT; i++)
            {
                // The row label comes from the item's own label, whereas the category description
                // comes from its expression, so the legend text and the category text can differ.
                LegendRowOverride item = new LegendRowOverride
                {
                    description = miProBarLayer.THEME_ITEM_INFO_LIST[i].THEME_ITEM_INFO_LABEL,
                    visible = miProBarLayer.THEME_ITEM_INFO_LIST[i].THEME_ITEM_INFO_VISIBLE
                };
                items.Add(item);
            }

            LegendRowOverrideList legendRowOverrideList = new LegendRowOverrideList
            {
                legendRowOverride = items
            };
            return legendRowOverrideList;
        }

        private Graduation SetGraduation(MiProBarChartThemeInfo miProBarLayer)
        {
            // valueAtSize is taken from the theme's height value whichever graduation method is
            // chosen below.
            Graduation graduation = new Graduation
            {
                valueAtSize = miProBarLayer.BARCHARTTHEME_INFO_HEIGHT_VALUE
            };
            // Codes outside 0 to 2 leave graduationMethod at its default value.
            switch (miProBarLayer.BARCHARTTHEME_INFO_GRADUATION)
            {
                case 0:
                    graduation.graduationMethod = GraduationMethod.LOGARITHM;
                    break;
                case 1:
                    graduation.graduationMethod = GraduationMethod.SQUARE_ROOT;
                    break;
                case 2:
                    graduation.graduationMethod = GraduationMethod.CONSTANT;
                    break;
            }
            return graduation;
        }

        /// <summary>
        /// position comes from the theme's orientation code. For example, 7 gives TOP with CENTER,
        /// and 5 gives MIDDLE with LEFT.
        /// </summary>
        private void SetAlignments(int position, BarLayerDefinition barLayer)
        {
            // Codes 8..6 are top left/centre/right, 5, 0 and 4 the centre row, 3 and 2 baseline; 1
            // and any other value fall to baseline right.
            switch (position)
            {
                case 8:
                    barLayer.verticalAlignment = VerticalAlignment.TOP;
                    barLayer.horizontalAlignment = HorizontalAlignment.LEFT;
                    break;
                case 7:
                    barLayer.verticalAlignment = VerticalAlignment.TOP;
                    barLayer.horizontalAlignment = HorizontalAlignment.CENTER;
                    break;
                case 6:
                    barLayer.verticalAlignment = VerticalAlignment.TOP;
                    barLayer.horizontalAlignment = HorizontalAlignment.RIGHT;
                    break;
                case 5:
                    barLayer.verticalAlignment = VerticalAlignment.MIDDLE;
                    barLayer.horizontalAlignment = HorizontalAlignment.LEFT;
                    break;
                case 0:
                    barLayer.verticalAlignment = VerticalAlignment.MIDDLE;
                    barLayer.horizontalAlignment = HorizontalAlignment.CENTER;
                    break;
                case 4:
                    barLayer.verticalAlignment = VerticalAlignment.MIDDLE;
                    barLayer.horizontalAlignment = HorizontalAlignment.RIGHT;
                    break;
                case 3:
                    barLayer.verticalAlignment = VerticalAlignment.BASELINE;
                    barLayer.horizontalAlignment = HorizontalAlignment.LEFT;
                    break;
                case 2:
                    barLayer.verticalAlignment = VerticalAlignment.BASELINE;
                    barLayer.horizontalAlignment = HorizontalAlignment.CENTER;
                    break;
                default:
                    barLayer.verticalAlignment = VerticalAlignment.BASELINE;
                    barLayer.horizontalAlignment = HorizontalAlignment.RIGHT;
                    break;
            }
        }
    }
}
