/*
 * Builds a pie chart layer definition from the pie theme held in a layer info container and wraps
 * it as a NamedPieLayer resource. GetLayerDefinition sets the table, direction, angle, shape,
 * diameter and base size. It then fills in the categories, legend overrides, graduation and
 * alignment through the private helpers, and adds zoom limits last. Categories and legend rows
 * come from the same index loop over the item count, so legend row i lines up with category i.
 * Some values are fixed whatever the source says: a flat chart effect, full opacity and a base
 * size that uses the layer's cartographic scale.
 */
using ObdaLor.Common;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Models.Data;

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Builds a pie chart layer definition from the desktop pie chart theme held in the layer info
    /// container; the result is published as a NamedPieLayer resource.
    /// </summary>
    public class PieThemeDefinitionBuilder : IObjectThemeDefinitionBuilder
    {
        /// <summary>
        /// Holds the container passed in; each call to GetLayerDefinition reads it again.
        /// </summary>
        private readonly UiLayerDataInfoContainer _userLayerDataInfo;

        public PieThemeDefinitionBuilder(UiLayerDataInfoContainer userLayerDataInfo)
        {
            _userLayerDataInfo = userLayerDataInfo;
        }

        public LayerDefinition GetLayerDefinition()
        {
            // The object theme must be a MiProPieChartThemeInfo. Otherwise the as-cast gives null,
            // and the first property read below throws a NullReferenceException.
            var miProPiechartLayer = _userLayerDataInfo.MiProLayerInfoObject.OBJECT_THEME_LAYER as MiProPieChartThemeInfo;

            // The table reference is the named table's full path in the repository.
            var table = new Table { name = _userLayerDataInfo.NamedTableReference.FullPathInRepository };

            // The unit goes through CastToPaperUnits, so "mm" becomes MILLIMETER and an empty or
            // unknown unit becomes INCH.
            var diameter = new Distance
            {
                value = miProPiechartLayer.PIECHARTTHEME_DIAMETER,
                uom = StubbUtils.CastToPaperUnits(miProPiechartLayer.PIECHARTTHEME_DIAMETER_UNIT)
            };

            var pieBaseDef = new BaseSize { useScale = true, mapScale = _userLayerDataInfo.MiProLayerInfoObject.CARTOGRAPHIC_SCALE };



            // Boolean flags pick enum values: PIECHARTTHEME_CLOCKWISE true gives CLOCKWISE and
            // PIECHARTTHEME_HALF_PIE true gives HALF, otherwise COUNTER_CLOCKWISE and FULL.
            // renderable is false only for display Off.
            var pieLayer = new PiechartLayerDefinition()
            {
                description = _userLayerDataInfo.MiProLayerInfoObject.LAYER_INFO_ALIAS,
                renderable = miProPiechartLayer.THEME_INFO_DISPLAY != MapInfoDisplay.Off,
                table = table,
                wedgeRenderDirection = miProPiechartLayer.PIECHARTTHEME_CLOCKWISE ? WedgeRenderDirection.CLOCKWISE : WedgeRenderDirection.COUNTER_CLOCKWISE,
                startAngle = miProPiechartLayer.PIECHARTTHEME_START_ANGLE,
                chartType = miProPiechartLayer.PIECHARTTHEME_HALF_PIE ? PieChartType.HALF : PieChartType.FULL,
                chartEffectType = ChartEffectType.FLAT,
                diameter = diameter,
                pieBaseSize = pieBaseDef,
                opacity = 1,
                graduated = miProPiechartLayer.PIECHARTTHEME_GRADUATED
            };

            var styleHelper = new StyleDefinitionHelper();
            // None of the helpers reads what another one wrote, so the order of these steps
            // carries no dependency.
            pieLayer.categoryList = SetCategories(miProPiechartLayer, styleHelper);

            // When legend row overrides are unsupported, legendRowOverrideList stays unset.
            if (VersionsManager.Instance.SupportsLegendRowOverride())
            {
               pieLayer.legendRowOverrideList = SetLegendRowOverrides(miProPiechartLayer);
            }

            pieLayer.graduation = SetGraduation(miProPiechartLayer);

            // The orientation code is written straight into pieLayer's alignment fields instead of
            // being returned.
            SetAlignments(miProPiechartLayer.PIECHARTTHEME_INFO_ORIENTATION, pieLayer);


            if (miProPiechartLayer.THEME_INFO_HAS_ZOOM_CONSTRAINT)
            {
                pieLayer.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(miProPiechartLayer.THEME_INFO_ZOOM_MAX,
                                                                                           miProPiechartLayer.THEME_INFO_ZOOM_MIN,
                                                                                           miProPiechartLayer.THEME_INFO_ZOOM_UNIT,
                                                                                           miProPiechartLayer.USE_SCALE);
            }

            // The pie definition is wrapped together with its resource type, which is what the
            // caller receives.
            var layer = new LayerDefinition
            {
                namedResourceType = ObdaLor.SpectrumSpatialInterop.Spatial.Common.ResourceType.NamedPieLayer,
                layer = pieLayer
            };

            return layer;
        }

        /// <summary>
        /// Uses one pen for every wedge and takes the brush and expression for item i from parallel
        /// lists, so both lists need at least THEME_INFO_ITEM_COUNT entries. A count of zero yields
        /// an empty category list.
        /// </summary>
        private CategoryList SetCategories(MiProPieChartThemeInfo miProPiechartLayer, StyleDefinitionHelper styleHelper)
        {
            var miproPen = miProPiechartLayer.PIECHARTTHEME_INFO_PEN;

            //Mi Pro doesn't support null pen on Pie charts.
            if (miproPen.Pattern == 1)
            {
                // Only the width and colour change; Pattern stays 1, and this same pen then goes
                // to every category.
                miproPen.Width = 1;
                miproPen.Color = "rgb(0,0,0)";
            }

            var categories = new System.Collections.Generic.List<Category>();

            for (int i = 0; i < miProPiechartLayer.THEME_INFO_ITEM_COUNT; i++)
            {
                var category = new Category
                {
                    style = styleHelper.BuildAreaStyle(miProPiechartLayer.PIECHARTTHEME_ITEM_INFO_LIST[i].PIECHARTTHEME_ITEM_INFO_BRUSH,
                                           miproPen), //same pen for all categories (no pen in item list)
                    applyStyle = true,//the pen is in all categories
                    description = miProPiechartLayer.THEME_INFO_EXPRESSION_LIST[i], // MiPro doesn't have metadata. So we will put the normalized here as a good alternative.
                    expression = miProPiechartLayer.THEME_INFO_EXPRESSION_LIST[i]
                };

                categories.Add(category);
            }

            var categoryList = new CategoryList { category = categories };

            return categoryList;
        }

        /// <summary>
        /// Builds one override per item from THEME_ITEM_INFO_LIST, using the item's label and
        /// visibility flag. The loop bound is the same item count used for the categories, so this
        /// list must be at least that long too.
        /// </summary>
        private LegendRowOverrideList SetLegendRowOverrides(MiProPieChartThemeInfo miProPiechartLayer)
        {
            var overridenLegendRows = new System.Collections.Generic.List<LegendRowOverride>();

            for (int i = 0; i < miProPiechartLayer.THEME_INFO_ITEM_COUNT; i++)
            {
                var legendRowOverride = new LegendRowOverride
                {
                    description = miProPiechartLayer.THEME_ITEM_INFO_LIST[i].THEME_ITEM_INFO_LABEL,
                    visible = miProPiechartLayer.THEME_ITEM_INFO_LIST[i].THEME_ITEM_INFO_VISIBLE
                };

                overridenLegendRows.Add(legendRowOverride);
            }

            var legendRowOverrideList = new LegendRowOverrideList { legendRowOverride = overridenLegendRows };

            return legendRowOverrideList;
        }

        /// <summary>
        /// valueAtSize always gets the diameter value. Graduation codes 0, 1 and 2 map to CONSTANT,
        /// SQUARE_ROOT and LOGARITHM, and any other code leaves graduationMethod at its default.
        /// </summary>
        private Graduation SetGraduation(MiProPieChartThemeInfo miProPiechartLayer)
        {
            var graduation = new Graduation { valueAtSize = miProPiechartLayer.PIECHARTTHEME_DIAMETER_VALUE };

            if (miProPiechartLayer.PIECHARTTHEME_INFO_GRADUATION == 0)
                graduation.graduationMethod = GraduationMethod.CONSTANT;
            else if (miProPiechartLayer.PIECHARTTHEME_INFO_GRADUATION == 1)
                graduation.graduationMethod = GraduationMethod.SQUARE_ROOT;
            else if (miProPiechartLayer.PIECHARTTHEME_INFO_GRADUATION == 2)
                graduation.graduationMethod = GraduationMethod.LOGARITHM;

            return graduation;
        }

        /// <summary>
        /// Maps an orientation code to a vertical and horizontal alignment pair. Codes 0 and 2 to 8
        /// each have a case, while 1 and any other unlisted code fall to the default, which is
        /// right and bottom.
        /// </summary>
        private void SetAlignments(int position, PiechartLayerDefinition pieLayer)
        {
            switch (position)
            {
                case 8://left, top
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.TOP;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.LEFT;
                    break;

                case 7://center, top
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.TOP;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.CENTER;
                    break;

                case 6://right, top
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.TOP;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.RIGHT;
                    break;

                case 5://left, center
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.MIDDLE;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.LEFT;
                    break;

                case 0://AUTOMATIC, center
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.MIDDLE;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.CENTER;
                    break;

                case 4://right, center
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.MIDDLE;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.RIGHT;
                    break;

                case 3://left, bottom
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.BOTTOM;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.LEFT;
                    break;

                case 2://center, bottom
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.BOTTOM;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.CENTER;
                    break;

                default://right, bottom
                    pieLayer.verticalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.VerticalAlignment.BOTTOM;
                    pieLayer.horizontalAlignment = ObdaLor.SpectrumSpatialInterop.Spatial.Common.HorizontalAlignment.RIGHT;
                    break;
            }
        }
    }
}
