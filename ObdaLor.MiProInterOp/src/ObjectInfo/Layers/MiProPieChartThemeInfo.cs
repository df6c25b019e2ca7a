/*
 * Reads a layer's pie chart theme settings through MiProLayerInterop, one property per call, and
 * converts the returned strings with TypesUtils and StylesHelper. Populate runs from the
 * window/layer constructor, after the base constructor. When THEME_INFO_EXPRESSIONS_COUNT is zero
 * it returns at once, leaving every property, including both lists, at its default. Otherwise, for
 * each theme item, it builds a pie-specific item that holds the brush and a general
 * MiProThemeItemInfo, so the two lists line up index by index.
 */
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;
using System.Collections.Generic;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProPieChartThemeInfo : MiProThemeInfo
    {
        /// <summary>
        /// Reads nothing, so both lists stay null.
        /// </summary>
        public MiProPieChartThemeInfo()
        {
        }

        public MiProPieChartThemeInfo(int windowId, int layerId)
            : base(windowId, layerId)
        {
            Populate();
        }

        private void Populate()
        {
            if (THEME_INFO_EXPRESSIONS_COUNT == 0)
            {
                return;
            }

            // Uses _windowId and _layerId from the base class; each property is a separate interop
            // call that returns a string.
            PIECHARTTHEME_INFO_GRADUATION = TypesUtils.GetInt(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.Graduation));
            PIECHARTTHEME_INFO_ORIENTATION = TypesUtils.GetInt(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.Orientation));
            string pen = MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.Pen);
            PIECHARTTHEME_INFO_PEN = StylesHelper.GetPenFromString(pen);
            PIECHARTTHEME_GRADUATED = TypesUtils.GetBoolean(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.GraduatedPie));
            PIECHARTTHEME_HALF_PIE = TypesUtils.GetBoolean(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.HalfPie));
            PIECHARTTHEME_DIAMETER = TypesUtils.GetDouble(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.Diameter));
            // The diameter unit is kept as the raw returned string, without conversion.
            PIECHARTTHEME_DIAMETER_UNIT = MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.DiameterUnit);
            PIECHARTTHEME_DIAMETER_VALUE = TypesUtils.GetDouble(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.DiameterValue));
            PIECHARTTHEME_START_ANGLE = TypesUtils.GetDouble(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.StartAngle));
            PIECHARTTHEME_CLOCKWISE = TypesUtils.GetBoolean(MiProLayerInterop.PieChartThemeInfo(_windowId, _layerId, (int)MiProPieChartThemeInfoProperties.Clockwise));

            // Both lists are recreated on each call, so they always match the current item count.
            PIECHARTTHEME_ITEM_INFO_LIST = new List<MiProPieChartThemeItemInfo>();
            THEME_ITEM_INFO_LIST = new List<MiProThemeItemInfo>();
            // Item ids run from 1 to THEME_INFO_ITEM_COUNT, so list index 0 holds item 1; a count
            // of zero leaves both lists empty but non-null.
            for (int i = 1; i <= THEME_INFO_ITEM_COUNT; i++)
            {
                PIECHARTTHEME_ITEM_INFO_LIST.Add(new MiProPieChartThemeItemInfo(_windowId, _layerId, i));
                // reuse MiProThemeItemInfo for the brushes - handling the colors should be the same
                var itemInfo = new MiProThemeItemInfo();
                itemInfo.Populate(_windowId, _layerId, i);
                THEME_ITEM_INFO_LIST.Add(itemInfo);
            }
        }

        public virtual int PIECHARTTHEME_INFO_GRADUATION { get; set; }
        public virtual int PIECHARTTHEME_INFO_ORIENTATION { get; set; }
        public virtual MapBasicPen PIECHARTTHEME_INFO_PEN { get; set; }
        public virtual bool PIECHARTTHEME_GRADUATED { get; set; }
        public virtual bool PIECHARTTHEME_HALF_PIE { get; set; }
        public virtual double PIECHARTTHEME_DIAMETER { get; set; }
        public virtual string PIECHARTTHEME_DIAMETER_UNIT { get; set; }
        public virtual double PIECHARTTHEME_DIAMETER_VALUE { get; set; }
        public virtual double PIECHARTTHEME_START_ANGLE { get; set; }
        public virtual bool PIECHARTTHEME_CLOCKWISE { get; set; }
        public virtual List<MiProPieChartThemeItemInfo> PIECHARTTHEME_ITEM_INFO_LIST { get; set; }
        public virtual List<MiProThemeItemInfo> THEME_ITEM_INFO_LIST { get; set; }
    }

    /// <summary>
    /// Holds only the brush of a single pie chart item.
    /// </summary>
    public class MiProPieChartThemeItemInfo
    {
        public MiProPieChartThemeItemInfo()
        {
        }

        public MiProPieChartThemeItemInfo(int windowId, int layerId, int itemId)
        {
            Populate(windowId, layerId, itemId);
        }

        /// <summary>
        /// Fetches the brush string of item itemId and parses it into a MapBasicBrush.
        /// </summary>
        private void Populate(int windowId, int layerId, int itemId)
        {
            string brush = MiProLayerInterop.PieChartThemeItemInfo(windowId, layerId, itemId, (int)MiProPieChartThemeItemInfoProperties.Brush);
            PIECHARTTHEME_ITEM_INFO_BRUSH = StylesHelper.GetBrushFromString(brush);
        }

        public virtual MapBasicBrush PIECHARTTHEME_ITEM_INFO_BRUSH { get; set; }
    }
}
