/*
 * Converts a desktop individual value theme into an IndividualValueTheme with one bin per listed
 * item. GetTheme sets the theme-wide fields first, including the allOthers style. It then builds
 * each bin by picking an attribute value class from the type of the first expression, assigning
 * the item's value and composing the item's style. Visibility limits are attached last. Legend
 * overrides for the theme and for each bin are created only when the server version supports them.
 */
using ObdaLor.Common;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using System;
using System.Collections.Generic;

namespace ObdaLor.UI.Definitions
{
    public class IndividualValueThemeDefinitionBuilder : IThemeDefinitionBuilder
    {
        private MiProIndividualThemeInfo _themeInfo;

        public IndividualValueThemeDefinitionBuilder(MiProIndividualThemeInfo miProIndividualThemeInfo)
        {
            _themeInfo = miProIndividualThemeInfo;
        }

        public Theme GetTheme()
        {
            var styleHelper = new StyleDefinitionHelper();
            // The first expression and the first expression type must exist. allOthers is built
            // from the OTHERS brush, pen, symbol and line with null as the last argument, the same
            // call shape used for each bin.
            var theme = new IndividualValueTheme
            {
                renderable = _themeInfo.THEME_INFO_DISPLAY != ObdaLor.MiProInterOp.ObjectInfo.Layers.MapInfoDisplay.Off,
                expression = _themeInfo.THEME_INFO_EXPRESSION_LIST[0],
                applyStylePart = _themeInfo.INDIVTHEME_INFO_VARY_STYLE,
                allOthers = styleHelper.BuildCompositeStyle(_themeInfo.INDIVTHEME_INFO_OTHERS_BRUSH, _themeInfo.INDIVTHEME_INFO_OTHERS_PEN,
                                                            _themeInfo.INDIVTHEME_INFO_OTHERS_SYMBOL, _themeInfo.INDIVTHEME_INFO_OTHERS_LINE, null)
            };

            if (VersionsManager.Instance.SupportsLegendRowOverride())
            {
                theme.legendRowOverride = new LegendRowOverride()
                {
                    description = "",//there's no a meaning on this Atlas properties for a probable parsing error in MiPro format. Keeping backcompat
                    visible = _themeInfo.INDIVTHEME_INFO_OTHERS_VISIBLE
                };
            }


            // The list starts empty, so an empty item list yields a theme whose bin list is empty
            // rather than missing.
            var bins = new BinList { bin = new List<Bin>() };
            foreach (var baseInfo in _themeInfo.INDIVTHEME_ITEM_INFO_LIST)
            {
                var bin = new Bin();
                AttributeValue value;
                // The type is read from the first entry for every item, so all bins share one
                // value class; for example, a COL_TYPE_INTEGER expression makes every bin an
                // AttributeIntegerValue.
                switch (_themeInfo.THEME_INFO_EXPRESSION_TYPE_LIST[0])
                {
                    case MapBasicConstants.COL_TYPE_CHAR:
                        value = new AttributeStringValue();
                        break;
                    case MapBasicConstants.COL_TYPE_DATE:
                        value = new AttributeDateValue();
                        break;
                    case MapBasicConstants.COL_TYPE_DATETIME:
                        value = new AttributeDateTimeValue();
                        break;
                    case MapBasicConstants.COL_TYPE_TIME:
                        value = new AttributeTimeValue();
                        break;
                    case MapBasicConstants.COL_TYPE_DECIMAL:
                        value = new AttributeDecimalValue();
                        break;
                    case MapBasicConstants.COL_TYPE_FLOAT:
                        value = new AttributeDoubleValue();
                        break;
                    case MapBasicConstants.COL_TYPE_INTEGER:
                        value = new AttributeIntegerValue();
                        break;
                    case MapBasicConstants.COL_TYPE_LOGICAL:
                        value = new AttributeBooleanValue();
                        break;
                    case MapBasicConstants.COL_TYPE_SMALLINT:
                        value = new AttributeShortValue();
                        break;
                    case MapBasicConstants.COL_TYPE_LONG:
                        value = new AttributeLongValue();
                        break;
                    default:
                        // Any other type code throws from inside the loop, so the whole GetTheme
                        // call fails and no theme is returned.
                        throw new ArgumentException("Unsupported column type for an individual value  theme. Supported types must be either date or numeric.");
                }

                // The item value is assigned unchanged, whichever value class was chosen above.
                value.value = baseInfo.INDIVTHEME_ITEM_INFO_VALUE;

                bin.value = value;//the MiPro formats uses the same attribute for expression and for value

                bin.style = styleHelper.BuildCompositeStyle(baseInfo.INDIVTHEME_ITEM_INFO_BRUSH, baseInfo.INDIVTHEME_ITEM_INFO_PEN, baseInfo.INDIVTHEME_ITEM_INFO_SYMBOL,
                                                            baseInfo.INDIVTHEME_ITEM_INFO_LINE, null);

                // The check is repeated for each item; when it is unsupported, the bins carry no
                // legend row override.
                if (VersionsManager.Instance.SupportsLegendRowOverride())
                {
                    bin.legendRowOverride = new LegendRowOverride();
                    bin.legendRowOverride.visible = baseInfo.THEME_ITEM_INFO.THEME_ITEM_INFO_VISIBLE;
                    bin.legendRowOverride.description = baseInfo.THEME_ITEM_INFO.THEME_ITEM_INFO_LABEL;
                }

                bins.bin.Add(bin);
            }

            theme.binList = bins;

            // Visibility limits are added after the bins and only when the theme has a zoom
            // constraint. USE_SCALE decides inside the helper whether a scale constraint or a zoom
            // constraint is built.
            if (_themeInfo.THEME_INFO_HAS_ZOOM_CONSTRAINT)
            {
                theme.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(_themeInfo.THEME_INFO_ZOOM_MAX, _themeInfo.THEME_INFO_ZOOM_MIN,
                                                                                        _themeInfo.THEME_INFO_ZOOM_UNIT, _themeInfo.USE_SCALE);
            }

            return theme;
        }
    }
}
