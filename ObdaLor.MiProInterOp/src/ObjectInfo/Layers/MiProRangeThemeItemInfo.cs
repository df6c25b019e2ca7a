/*
 * Reads one range theme item of a layer through MiProLayerInterop. The pen, brush, line and symbol
 * styles are parsed by StylesHelper, the range bounds are kept as raw strings, and a general
 * MiProThemeItemInfo is filled for the same item. Only the three-argument constructor reads
 * anything; the parameterless one leaves every property null or false.
 */
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using System.Linq;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProRangeThemeItemInfo
    {
        public MiProRangeThemeItemInfo()
        {
        }

        public MiProRangeThemeItemInfo(int windowId, int layerId, int itemId)
        {
            Populate(windowId, layerId, itemId);
        }

        private void Populate(int windowId, int layerId, int itemId)
        {
            string pen = MiProLayerInterop.RangeThemeItemInfo(windowId, layerId, itemId, (int) MiProRangeThemeItemInfoProperties.Pen);
            RANGETHEME_ITEM_INFO_PEN = StylesHelper.GetPenFromString(pen);

            string brush = MiProLayerInterop.RangeThemeItemInfo(windowId, layerId, itemId, (int) MiProRangeThemeItemInfoProperties.Brush);
            RANGETHEME_ITEM_INFO_BRUSH = StylesHelper.GetBrushFromString(brush);

            // The line style is parsed with the same pen parser as the pen above.
            string line = MiProLayerInterop.RangeThemeItemInfo(windowId, layerId, itemId, (int) MiProRangeThemeItemInfoProperties.Line);
            RANGETHEME_ITEM_INFO_LINE = StylesHelper.GetPenFromString(line);

            string symbol = MiProLayerInterop.RangeThemeItemInfo(windowId, layerId, itemId, (int)MiProRangeThemeItemInfoProperties.Symbol);
            RANGETHEME_ITEM_INFO_SYMBOL = StylesHelper.GetSymbolFromString(symbol);

            // Both bounds stay as unparsed strings.
            RANGETHEME_ITEM_INFO_FROM = MiProLayerInterop.RangeThemeItemInfo(windowId, layerId, itemId, (int) MiProRangeThemeItemInfoProperties.Min);
            RANGETHEME_ITEM_INFO_TO = MiProLayerInterop.RangeThemeItemInfo(windowId, layerId, itemId, (int) MiProRangeThemeItemInfoProperties.Max);
            // Always false when read from the layer; only the setter can change it.
            RANGETHEME_ITEM_INFO_TO_INCLUSIVE = false;

            // Holds the general theme item data for the same window, layer and item id.
            THEME_ITEM_INFO = new MiProThemeItemInfo();
            THEME_ITEM_INFO.Populate(windowId, layerId, itemId);
        }

        public virtual MapBasicPen RANGETHEME_ITEM_INFO_LINE { get; set; }
        public virtual MapBasicPen RANGETHEME_ITEM_INFO_PEN { get; set; }
        public virtual MapBasicBrush RANGETHEME_ITEM_INFO_BRUSH { get; set; }
        public virtual MapBasicSymbol RANGETHEME_ITEM_INFO_SYMBOL { get; set; }
        public virtual string RANGETHEME_ITEM_INFO_FROM { get; set; }
        public virtual string RANGETHEME_ITEM_INFO_TO { get; set; }
        public virtual bool RANGETHEME_ITEM_INFO_TO_INCLUSIVE { get; set; }
        public virtual MiProThemeItemInfo THEME_ITEM_INFO { get; set; }
    }
}
