/*
 * Reads the settings of bar chart, dot density, graduated and individual value themes, plus group
 * layers and individual theme items, into plain property holders. Each class pulls one value at a
 * time through a MiProLayerInterop call keyed by window id, layer id and a MapBasicConstants code.
 * TypesUtils turns the returned strings into numbers and booleans, and StylesHelper turns them
 * into pen, brush, symbol or colour objects. Theme classes get the ids from the base constructor
 * and then populate themselves. If the theme reports no expressions, they stop before reading
 * anything and leave their properties at defaults and their lists null. Per-item data is read with
 * 1-based item numbers.
 */
using System.Collections.Generic;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProBarChartThemeInfo : MiProThemeInfo
    {
        public MiProBarChartThemeInfo()
        {
        }

        /// <summary>
        /// The base constructor runs first, so the ids and the counts from the base class used by
        /// Populate are available by then.
        /// </summary>
        public MiProBarChartThemeInfo(int windowId, int layerId) : base(windowId, layerId)
        {
            Populate();
        }

        private void Populate()
        {
            // With no expressions every property keeps its default and both item lists stay null,
            // so callers must expect null lists.
            if (THEME_INFO_EXPRESSIONS_COUNT == 0)
            {
                return;
            }
            // Get the barchart theme information
            BARCHARTTHEME_INFO_GRADUATION = TypesUtils.GetInt(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_GRADUATION));
            BARCHARTTHEME_INFO_ORIENTATION = TypesUtils.GetInt(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_ORIENTATION));
            var penString = MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_PEN);
            BARCHARTTHEME_INFO_PEN = StylesHelper.GetPenFromString(penString);
            BARCHARTTHEME_INFO_CHART_TYPE = TypesUtils.GetInt(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_CHART_TYPE));
            BARCHARTTHEME_INFO_GRAD_STACKS = TypesUtils.GetBoolean(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_GRAD_STACKS));
            BARCHARTTHEME_INFO_INDEP_SCALES = TypesUtils.GetBoolean(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_INDEP_SCALES));
            BARCHARTTHEME_INFO_HEIGHT = TypesUtils.GetDouble(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_HEIGHT));
            // The unit is kept as the raw string code, unlike the numeric values around it.
            BARCHARTTHEME_INFO_HEIGHT_UNIT = MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_HEIGHT_UNIT);
            BARCHARTTHEME_INFO_HEIGHT_VALUE = TypesUtils.GetDouble(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_HEIGHT_VALUE));
            BARCHARTTHEME_INFO_WIDTH = TypesUtils.GetDouble(MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_WIDTH));
            BARCHARTTHEME_INFO_WIDTH_UNIT = MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_WIDTH_UNIT);
            var brushString = MiProLayerInterop.BarChartThemeInfo(_windowId, _layerId, MapBasicConstants.BARCHARTTHEME_INFO_BRUSH);
            BARCHARTTHEME_INFO_BRUSH = StylesHelper.GetBrushFromString(brushString);
            BARCHARTTHEME_ITEM_INFO_LIST = new List<MiProBarChartThemeItemInfo>();
            THEME_ITEM_INFO_LIST = new List<MiProThemeItemInfo>();
            // Items run from 1 to THEME_INFO_ITEM_COUNT. Both lists get one entry per item in the
            // same order, so index k in each refers to item k+1.
            for (int i = 1; i <= THEME_INFO_ITEM_COUNT; i++)
            {
                var themeItemInfo = new MiProBarChartThemeItemInfo(_windowId, _layerId, i);
                BARCHARTTHEME_ITEM_INFO_LIST.Add(themeItemInfo);

                var itemInfo = new MiProThemeItemInfo();
                itemInfo.Populate(_windowId, _layerId, i);
                THEME_ITEM_INFO_LIST.Add(itemInfo);
            }
        }

        public List<MiProBarChartThemeItemInfo> BARCHARTTHEME_ITEM_INFO_LIST { get; set; }

        #region Properties

        public virtual int BARCHARTTHEME_INFO_GRADUATION { get; set; }

        /// <summary>
        /// Theme style. Valid values are:
        /// <list type="bullet">
        /// <item><description><c>0</c> Vertical</description></item>
        /// <item><description><c>1</c> Horizontal</description></item>
        /// </list>
        /// </summary>
        public virtual int BARCHARTTHEME_INFO_ORIENTATION { get; set; }

        public virtual MapBasicPen BARCHARTTHEME_INFO_PEN { get; set; }

        /// <summary>
        /// Theme chart type. Valid values are:
        /// <list type="bullet">
        /// <item><description><c>0</c> Simple</description></item>
        /// <item><description><c>1</c> Multiple</description></item>
        /// <item><description><c>2</c> Stacked</description></item>
        /// </list>
        /// </summary>
        public virtual int BARCHARTTHEME_INFO_CHART_TYPE { get; set; }
        public virtual bool BARCHARTTHEME_INFO_GRAD_STACKS { get; set; }
        public virtual bool BARCHARTTHEME_INFO_INDEP_SCALES { get; set; }
        public virtual double BARCHARTTHEME_INFO_HEIGHT { get; set; }

        /// <summary>
        /// Theme height style. Valid values are:
        /// <list type="bullet">
        /// <item><description><c>auto</c> Automatic</description></item>
        /// <item><description><c>cm</c> Centimeters</description></item>
        /// <item><description><c>dp</c> Device points</description></item>
        /// <item><description><c>in</c> Inches</description></item>
        /// <item><description><c>pp</c> Paper points</description></item>
        /// <item><description><c>pt</c> Points</description></item>
        /// </list>
        /// </summary>
        public virtual string BARCHARTTHEME_INFO_HEIGHT_UNIT { get; set; }

        public virtual double BARCHARTTHEME_INFO_HEIGHT_VALUE { get; set; }
        public virtual double BARCHARTTHEME_INFO_WIDTH { get; set; }

        /// <summary>
        /// Theme style. Valid values are:
        /// <list type="bullet">
        /// <item><description><c>auto</c> Automatic</description></item>
        /// <item><description><c>cm</c> Centimeters</description></item>
        /// <item><description><c>dp</c> Device points</description></item>
        /// <item><description><c>in</c> Inches</description></item>
        /// <item><description><c>pp</c> Paper points</description></item>
        /// <item><description><c>pt</c> Points</description></item>
        /// </list>
        /// </summary>
        public virtual string BARCHARTTHEME_INFO_WIDTH_UNIT { get; set; }

        public virtual MapBasicBrush BARCHARTTHEME_INFO_BRUSH { get; set; }
        public virtual List<MiProThemeItemInfo> THEME_ITEM_INFO_LIST { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds the fill brush of one bar chart item. The item number given to the constructor is
    /// 1-based and matches the theme's item loop.
    /// </summary>
    public class MiProBarChartThemeItemInfo
    {
        public MiProBarChartThemeItemInfo()
        {
        }

        /// <summary>
        /// Reads the item's brush from the interop straight away. The parameterless constructor
        /// leaves the brush null.
        /// </summary>
        public MiProBarChartThemeItemInfo(int windowId, int layerId, int itemId)
        {
            Populate(windowId, layerId, itemId);
        }

        private void Populate(int windowId, int layerId, int itemId)
        {
            // The brush arrives as a style string and is parsed into a MapBasicBrush.
            var brush = MiProLayerInterop.BarChartThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.BARCHARTTHEME_ITEM_INFO_BRUSH);
            BARCHARTTHEME_ITEM_INFO_BRUSH = StylesHelper.GetBrushFromString(brush);
        }

        #region Properties
        public virtual MapBasicBrush BARCHARTTHEME_ITEM_INFO_BRUSH { get; set; }
        #endregion
    }

    public class MiProDotDensityThemeInfo : MiProThemeInfo
    {
        public MiProDotDensityThemeInfo()
        {
        }

        public MiProDotDensityThemeInfo(int windowId, int layerId) : base(windowId, layerId)
        {
            Populate();
        }

        private void Populate()
        {
            // With no expressions the properties stay at defaults and THEME_ITEM_INFO stays null.
            if (THEME_INFO_EXPRESSIONS_COUNT == 0)
            {
                return;
            }
            // Get the dotdensity theme information
            DOTDENSITYTHEME_INFO_CONCENTRATION = TypesUtils.GetDouble(MiProLayerInterop.DotDensityThemeInfo(_windowId, _layerId, MapBasicConstants.DOTDENSITYTHEME_INFO_CONCE));
            DOTDENSITYTHEME_INFO_SQUARE = TypesUtils.GetBoolean(MiProLayerInterop.DotDensityThemeInfo(_windowId, _layerId, MapBasicConstants.DOTDENSITYTHEME_INFO_SQUARE));
            DOTDENSITYTHEME_INFO_SIZE = TypesUtils.GetInt(MiProLayerInterop.DotDensityThemeInfo(_windowId, _layerId, MapBasicConstants.DOTDENSITYTHEME_INFO_SIZE));
            // The colour returned by the interop is converted to an RGB string, not kept as a
            // number.
            DOTDENSITYTHEME_INFO_COLOR = StylesHelper.MiProColorAsRgb(MiProLayerInterop.DotDensityThemeInfo(_windowId, _layerId, MapBasicConstants.DOTDENSITYTHEME_INFO_COLOR));
            THEME_ITEM_INFO = new MiProThemeItemInfo();
            // Only item 1 is read for a dot density theme.
            THEME_ITEM_INFO.Populate(_windowId, _layerId, 1);
        }

        #region Properties

        public virtual double DOTDENSITYTHEME_INFO_CONCENTRATION { get; set; }
        public virtual bool DOTDENSITYTHEME_INFO_SQUARE { get; set; }
        public virtual int DOTDENSITYTHEME_INFO_SIZE { get; set; }
        public virtual string DOTDENSITYTHEME_INFO_COLOR { get; set; }
        public virtual MiProThemeItemInfo THEME_ITEM_INFO { get; set; }

        #endregion
    }

    public class MiProGraduatedThemeInfo : MiProThemeInfo
    {
        #region Variables

        /// <summary>
        /// Field initializers run before the base constructor, so the value is 3 when Populate
        /// runs; changing it afterwards does not resize an existing list.
        /// </summary>
        public int POSITIVE_ITEM_INFO_COUNT = 3;

        #endregion

        public MiProGraduatedThemeInfo()
        {
        }

        public MiProGraduatedThemeInfo(int windowId, int layerId) : base(windowId, layerId)
        {
            Populate();
        }

        private void Populate()
        {
            // With no expressions the symbols and values keep their defaults and
            // THEME_ITEM_INFO_LIST stays null.
            if (THEME_INFO_EXPRESSIONS_COUNT == 0)
            {
                return;
            }
            // Setup the graduated theme information
            var symbolString = MiProLayerInterop.GraduatedThemeInfo(_windowId, _layerId, MapBasicConstants.GRADUATEDTHEME_INFO_SYMBOL);
            GRADUATEDTHEME_INFO_SYMBOL = StylesHelper.GetSymbolFromString(symbolString);

            GRADUATEDTHEME_INFO_VALUE = TypesUtils.GetDouble(MiProLayerInterop.GraduatedThemeInfo(_windowId, _layerId, MapBasicConstants.GRADUATEDTHEME_INFO_VALUE));
            GRADUATEDTHEME_INFO_SHOW_NEGATIVE_VALUES = TypesUtils.GetBoolean(MiProLayerInterop.GraduatedThemeInfo(_windowId, _layerId, MapBasicConstants.GRADUATEDTHEME_INFO_SHOW_NEG));

            // The negative-value symbol is read whether or not
            // GRADUATEDTHEME_INFO_SHOW_NEGATIVE_VALUES is set.
            var negativeSymbolsString = MiProLayerInterop.GraduatedThemeInfo(_windowId, _layerId, MapBasicConstants.GRADUATEDTHEME_INFO_SHOW_NEG_SY);
            GRADUATEDTHEME_INFO_NEGATIVE_SYMBOLS = StylesHelper.GetSymbolFromString(negativeSymbolsString);

            GRADUATEDTHEME_INFO_GRADUATION = TypesUtils.GetInt(MiProLayerInterop.GraduatedThemeInfo(_windowId, _layerId, MapBasicConstants.GRADUATEDTHEME_INFO_GRADUATION));

            #region [ Theme Item Info ]
            THEME_ITEM_INFO_LIST = new List<MiProThemeItemInfo>();
            // Reads items 1 to POSITIVE_ITEM_INFO_COUNT, so three entries by default, whatever the
            // theme's own item count.
            for (int i = 1; i <= POSITIVE_ITEM_INFO_COUNT; i++)
            {
                var itemInfo = new MiProThemeItemInfo();
                itemInfo.Populate(_windowId, _layerId, i);
                THEME_ITEM_INFO_LIST.Add(itemInfo);
            }
            #endregion

        }

        #region Properties

        /// <summary>
        /// Theme symbol
        /// </summary>
        public virtual MapBasicSymbol GRADUATEDTHEME_INFO_SYMBOL { get; set; }
        public virtual double GRADUATEDTHEME_INFO_VALUE { get; set; }
        public virtual bool GRADUATEDTHEME_INFO_SHOW_NEGATIVE_VALUES { get; set; }

        /// <summary>
        /// Theme symbol for negative expression value
        /// </summary>
        public virtual MapBasicSymbol GRADUATEDTHEME_INFO_NEGATIVE_SYMBOLS { get; set; }
        public virtual int GRADUATEDTHEME_INFO_GRADUATION { get; set; }
        public virtual List<MiProThemeItemInfo> THEME_ITEM_INFO_LIST { get; set; }

        #endregion

    }

    /// <summary>
    /// Holds the settings of one group layer, plus child lists for nested groups and member layers.
    /// The constructor that takes ids reads all scalar fields at once.
    /// </summary>
    public class MiProGroupLayerInfo
    {
        #region Fields

        private int _windowId;
        private int _layerId;

        #endregion

        public MiProGroupLayerInfo()
        {
        }

        /// <summary>
        /// Populate runs before the lists are created. Both lists start empty and nothing in this
        /// class fills them. The parameterless constructor leaves both lists null.
        /// </summary>
        public MiProGroupLayerInfo(int windowId, int layerId)
        {
            _windowId = windowId;
            _layerId = layerId;
            Populate();
            GROUP_LAYERS = new List<MiProGroupLayerInfo>();
            LAYERS = new List<MiProLayerInfo>();
        }

        private void Populate()
        {
            // The group's id is the layer id it was built with, not a value read from the interop.
            GROUPLAYER_ID = _layerId;
            // The name is kept as the raw interop string.
            GROUPLAYER_INFO_NAME = MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_NAME);
            GROUPLAYER_INFO_LAYERLIST_ID = TypesUtils.GetInt(MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_LAYERLIST_ID));
            GROUPLAYER_INFO_DISPLAY = TypesUtils.GetBoolean(MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_DISPLAY));
            GROUPLAYER_INFO_LAYERS = TypesUtils.GetInt(MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_LAYERS));
            GROUPLAYER_INFO_ALL_LAYERS = TypesUtils.GetInt(MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_ALL_LAYERS));
            GROUPLAYER_INFO_PARENT_GROUP_ID = TypesUtils.GetInt(MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_PARENT_GROUP_ID));
            GROUPLAYER_INFO_TOPLEVEL_LAYERS = TypesUtils.GetInt(MiProLayerInterop.GroupLayerInfo(_windowId, _layerId, MapBasicConstants.GROUPLAYER_INFO_TOPLEVEL_LAYERS));
        }

        #region Properties

        public List<MiProGroupLayerInfo> GROUP_LAYERS { get; set; }
        public List<MiProLayerInfo> LAYERS { get; set; }
        public virtual int GROUPLAYER_INFO_PARENT_GROUP_ID { get; set; }
        public virtual int GROUPLAYER_INFO_TOPLEVEL_LAYERS { get; set; }
        public virtual int GROUPLAYER_INFO_ALL_LAYERS { get; set; }
        public virtual int GROUPLAYER_INFO_LAYERS { get; set; }
        public virtual bool GROUPLAYER_INFO_DISPLAY { get; set; }
        public virtual int GROUPLAYER_INFO_LAYERLIST_ID { get; set; }
        public virtual string GROUPLAYER_INFO_NAME { get; set; }
        public virtual int GROUPLAYER_ID { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds the styles and matching value of one individual theme item. It also holds the generic
    /// item info read for the same item number.
    /// </summary>
    public class MiProIndividualThemeItemInfo
    {
        public MiProIndividualThemeItemInfo()
        {
        }

        public MiProIndividualThemeItemInfo(int windowId, int layerId, int itemId)
        {
            Populate(windowId, layerId, itemId);
        }

        private void Populate(int windowId, int layerId, int itemId)
        {
            // Each style kind (line, pen, brush, symbol) is fetched with its own interop call and
            // parsed separately. Any of them may apply depending on the layer's geometry.
            var line = MiProLayerInterop.IndividualThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.INDIVTHEME_ITEM_INFO_LINE);
            INDIVTHEME_ITEM_INFO_LINE = StylesHelper.GetPenFromString(line);

            var pen = MiProLayerInterop.IndividualThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.INDIVTHEME_ITEM_INFO_PEN);
            INDIVTHEME_ITEM_INFO_PEN = StylesHelper.GetPenFromString(pen);

            var brush = MiProLayerInterop.IndividualThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.INDIVTHEME_ITEM_INFO_BRUSH);
            INDIVTHEME_ITEM_INFO_BRUSH = StylesHelper.GetBrushFromString(brush);

            var symbol = MiProLayerInterop.IndividualThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.INDIVTHEME_ITEM_INFO_SYMBOL);
            INDIVTHEME_ITEM_INFO_SYMBOL = StylesHelper.GetSymbolFromString(symbol);

            // The item's matching value stays a raw string, since the value may be any type the
            // theme expression returns.
            INDIVTHEME_ITEM_INFO_VALUE = MiProLayerInterop.IndividualThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.INDIVTHEME_ITEM_INFO_VALUE);

            THEME_ITEM_INFO = new MiProThemeItemInfo();
            THEME_ITEM_INFO.Populate(windowId, layerId, itemId);
        }

        #region Properties

        public virtual MapBasicPen INDIVTHEME_ITEM_INFO_LINE { get; set; }
        public virtual MapBasicPen INDIVTHEME_ITEM_INFO_PEN { get; set; }
        public virtual MapBasicBrush INDIVTHEME_ITEM_INFO_BRUSH { get; set; }
        public virtual MapBasicSymbol INDIVTHEME_ITEM_INFO_SYMBOL { get; set; }
        public virtual string INDIVTHEME_ITEM_INFO_VALUE { get; set; }
        public virtual MiProThemeItemInfo THEME_ITEM_INFO { get; set; }

        #endregion
    }

    public class MiProIndividualThemeInfo : MiProThemeInfo
    {
        public MiProIndividualThemeInfo()
        {
        }

        public MiProIndividualThemeInfo(int windowId, int layerId) : base(windowId, layerId)
        {
            Populate();
        }

        private void Populate()
        {
            // With no expressions the item count stays 0, the vary style null and
            // INDIVTHEME_ITEM_INFO_LIST null.
            if (THEME_INFO_EXPRESSIONS_COUNT == 0)
            {
                return;
            }
            // Get the individual theme information
            INDIVTHEME_INFO_ITEMS_COUNT = TypesUtils.GetInt(MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_ITEMS_COUNT));
            // The numeric code is mapped to a text name below.
            int varyStyle = TypesUtils.GetInt(MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_VARY_STYLE));
            // Any code other than 0, 1 or 2 leaves the vary style null.
            switch (varyStyle)
            {
                case MapBasicConstants.INDIVTHEME_INFO_VARY_BY_ALL:
                    INDIVTHEME_INFO_VARY_STYLE = "ALL";
                    break;
                case MapBasicConstants.INDIVTHEME_INFO_VARY_BY_COLOR:
                    INDIVTHEME_INFO_VARY_STYLE = "COLOR";
                    break;
                case MapBasicConstants.INDIVTHEME_INFO_VARY_BY_SIZE:
                    INDIVTHEME_INFO_VARY_STYLE = "SIZE";
                    break;
            }

            // The OTHERS settings describe the catch-all entry for values that match no listed
            // item.
            INDIVTHEME_INFO_REPLACE_STYLE = TypesUtils.GetBoolean(MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_REPLACE_STYLE));
            var lineString = MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_OTHERS_LINE);
            INDIVTHEME_INFO_OTHERS_LINE = StylesHelper.GetPenFromString(lineString);

            var penString = MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_OTHERS_PEN);
            INDIVTHEME_INFO_OTHERS_PEN = StylesHelper.GetPenFromString(penString);

            var brushString = MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_OTHERS_BRUSH);
            INDIVTHEME_INFO_OTHERS_BRUSH = StylesHelper.GetBrushFromString(brushString);

            var symbolString = MiProLayerInterop.IndividualThemeInfo(_windowId, _layerId, MapBasicConstants.INDIVTHEME_INFO_OTHERS_SYMBOL);
            INDIVTHEME_INFO_OTHERS_SYMBOL = StylesHelper.GetSymbolFromString(symbolString);

            // Visibility of the catch-all entry comes from the legend frame through InteropHelper,
            // not from a theme info call.
            INDIVTHEME_INFO_OTHERS_VISIBLE = InteropHelper.IsLegendFrameAllOthersItemVisible(_windowId, _layerId, MapBasicConstants.THEME_TYPE_UNIQUE);

            INDIVTHEME_ITEM_INFO_LIST = new List<MiProIndividualThemeItemInfo>();

            // The loop uses the individual theme's own item count (INDIVTHEME_INFO_ITEMS_COUNT),
            // not THEME_INFO_ITEM_COUNT. Items are 1-based, so a count of 4 reads items 1 to 4.
            for (int i = 1; i <= INDIVTHEME_INFO_ITEMS_COUNT; i++)
            {
                INDIVTHEME_ITEM_INFO_LIST.Add(new MiProIndividualThemeItemInfo(_windowId, _layerId, i));
            }
        }

        #region Properties

        public virtual int INDIVTHEME_INFO_ITEMS_COUNT { get; set; }
        public virtual string INDIVTHEME_INFO_VARY_STYLE { get; set; }
        public virtual bool INDIVTHEME_INFO_REPLACE_STYLE { get; set; }
        public virtual MapBasicPen INDIVTHEME_INFO_OTHERS_LINE { get; set; }
        public virtual MapBasicPen INDIVTHEME_INFO_OTHERS_PEN { get; set; }
        public virtual MapBasicBrush INDIVTHEME_INFO_OTHERS_BRUSH { get; set; }
        public virtual MapBasicSymbol INDIVTHEME_INFO_OTHERS_SYMBOL { get; set; }
        public virtual bool INDIVTHEME_INFO_OTHERS_VISIBLE { get; set; }
        public virtual List<MiProIndividualThemeItemInfo> INDIVTHEME_ITEM_INFO_LIST { get; set; }

        #endregion

    }
}
