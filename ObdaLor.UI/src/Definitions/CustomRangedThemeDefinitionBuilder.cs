/*
 * Builds a CustomRangeTheme from MiPro range theme info: the theme expression, the base and
 * all-others styles, one RangeBin per range item and an optional zoom visibility constraint. Bin
 * bounds are typed by the first entry of the expression type list, and every style comes from
 * StyleDefinitionHelper.BuildCompositeStyle. Legend row overrides are added only when
 * VersionsManager reports support for them.
 */
using System;
using System.Collections.Generic;
using ObdaLor.Common;
using ObdaLor.MiProInterOp;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    public class CustomRangedThemeDefinitionBuilder : IThemeDefinitionBuilder
    {
         /// <summary>
         /// Set once by the constructor and only read by GetTheme, so each GetTheme call builds a
         /// fresh theme from the same info.
         /// </summary>
         private MiProRangeThemeInfo _themeInfo;

        public CustomRangedThemeDefinitionBuilder(MiProRangeThemeInfo miProRangeThemeInfo)
        {
            _themeInfo = miProRangeThemeInfo;
        }

        public Theme GetTheme()
        {
            StyleDefinitionHelper styleDefinitionHelper = new StyleDefinitionHelper();
            // Only the first expression is used. renderable is false only when the display setting
            // is Off.
            CustomRangeTheme customRangedTheme = new CustomRangeTheme
            {
                renderable = _themeInfo.THEME_INFO_DISPLAY != MapInfoDisplay.Off,
                expression = _themeInfo.THEME_INFO_EXPRESSION_LIST[0],
                applyStylePart = _themeInfo.RANGETHEME_INFO_VARY_STYLE,
                allOthers =
                styleDefinitionHelper.BuildCompositeStyle(_themeInfo.RANGETHEME_INFO_OTHERS_BRUSH,
                    _themeInfo.RANGETHEME_INFO_OTHERS_PEN, _themeInfo.RANGETHEME_INFO_OTHERS_SYMBOL,
                    _themeInfo.RANGETHEME_INFO_OTHERS_LINE),
                baseStyle = styleDefinitionHelper.BuildCompositeStyle(
                    _themeInfo.RANGETHEME_INFO_BASE_BRUSH, _themeInfo.RANGETHEME_INFO_BASE_LINE
                    , _themeInfo.RANGETHEME_INFO_BASE_SYMBOL, _themeInfo.RANGETHEME_INFO_BASE_LINE)
            };
            // support legendRowOverride in versions >= 2.8.0
            if (VersionsManager.Instance.SupportsLegendRowOverride())
            {
                // The all-others legend row gets an empty description; only its visibility is
                // taken from the theme info.
                customRangedTheme.legendRowOverride = new LegendRowOverride
                {
                    description = "",
                    visible = _themeInfo.RANGETHEME_INFO_OTHERS_VISIBLE
                };
            }
            // An empty item list yields an empty rangeBin list rather than a null one.
            var rangeBins = new RangeBinList
            {
                rangeBin = new List<RangeBin>()
            };
            foreach (var oneItemInfo in _themeInfo.RANGETHEME_ITEM_INFO_LIST)
            {
                var itemTheme = new RangeBin();
                // Lower and upper bounds get separate AttributeValue objects of the same subtype,
                // so each bound holds its own value.
                var lowerBoundAttributeValue =
                    GetAttributeValueByType(_themeInfo.THEME_INFO_EXPRESSION_TYPE_LIST[0]);
                lowerBoundAttributeValue.value = oneItemInfo.RANGETHEME_ITEM_INFO_FROM;
                itemTheme.lowerBound = lowerBoundAttributeValue;

                var upperBoundAttributeValue = 
                    GetAttributeValueByType(_themeInfo.THEME_INFO_EXPRESSION_TYPE_LIST[0]);
                upperBoundAttributeValue.value = oneItemInfo.RANGETHEME_ITEM_INFO_TO;
                itemTheme.upperBound = upperBoundAttributeValue;

                itemTheme.style =
                    styleDefinitionHelper.BuildCompositeStyle(oneItemInfo.RANGETHEME_ITEM_INFO_BRUSH,
                        oneItemInfo.RANGETHEME_ITEM_INFO_PEN,
                        oneItemInfo.RANGETHEME_ITEM_INFO_SYMBOL, oneItemInfo.RANGETHEME_ITEM_INFO_LINE);
                // support legendRowOverride in versions >= 2.8.0
                if (VersionsManager.Instance.SupportsLegendRowOverride())
                {
                    // Each bin's legend row takes its visibility and label text from the item's
                    // THEME_ITEM_INFO.
                    itemTheme.legendRowOverride = new LegendRowOverride
                    {
                        visible = oneItemInfo.THEME_ITEM_INFO.THEME_ITEM_INFO_VISIBLE,
                        description = oneItemInfo.THEME_ITEM_INFO.THEME_ITEM_INFO_LABEL
                    };
                }
                rangeBins.rangeBin.Add(itemTheme);
            }
            customRangedTheme.rangeBinList = rangeBins;
            
            // The zoom maximum, minimum, unit and scale switch are passed to StubbUtils unchanged;
            // without a zoom constraint the list is left unset.
            if (_themeInfo.THEME_INFO_HAS_ZOOM_CONSTRAINT)
            {
                customRangedTheme.visibilityConstraintList =
                    StubbUtils.AddVisibilityConstraintList(_themeInfo.THEME_INFO_ZOOM_MAX, _themeInfo.THEME_INFO_ZOOM_MIN,
                        _themeInfo.THEME_INFO_ZOOM_UNIT, _themeInfo.USE_SCALE);
            }
            return customRangedTheme;
        }

        /// <summary>
        /// Maps a column type constant to the matching AttributeValue subclass; for example,
        /// COL_TYPE_FLOAT gives AttributeDoubleValue and COL_TYPE_SMALLINT gives
        /// AttributeShortValue. Any other type throws ArgumentException, and GetTheme then returns
        /// no theme.
        /// </summary>
        private AttributeValue GetAttributeValueByType(int type)
        {
            AttributeValue attributeValue;
            switch (type)
            {
                case MapBasicConstants.COL_TYPE_CHAR:
                    attributeValue = new AttributeStringValue();
                    break;
                case MapBasicConstants.COL_TYPE_DATE:
                    attributeValue = new AttributeDateValue();
                    break;
                case MapBasicConstants.COL_TYPE_DATETIME:
                    attributeValue = new AttributeDateTimeValue();
                    break;
                case MapBasicConstants.COL_TYPE_TIME:
                    attributeValue = new AttributeTimeValue();
                    break;
                case MapBasicConstants.COL_TYPE_DECIMAL:
                    attributeValue = new AttributeDecimalValue();
                    break;
                case MapBasicConstants.COL_TYPE_FLOAT:
                    attributeValue = new AttributeDoubleValue();
                    break;
                case MapBasicConstants.COL_TYPE_INTEGER:
                    attributeValue = new AttributeIntegerValue();
                    break;
                case MapBasicConstants.COL_TYPE_LOGICAL:
                    attributeValue = new AttributeBooleanValue();
                    break;
                case MapBasicConstants.COL_TYPE_SMALLINT:
                    attributeValue = new AttributeShortValue();
                    break;
                case MapBasicConstants.COL_TYPE_LONG:
                    attributeValue = new AttributeLongValue();
                    break;
                default:
                    throw new ArgumentException("Unsupported column type for a ranged theme. Supported types" +
                                                       " must be either date or numeric.");
            }
            return attributeValue;
        }

    }
}
