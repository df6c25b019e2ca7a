/*
 * Reads a range theme's settings for one map window layer from the host through MiProLayerInterop
 * and keeps them as settable properties. The two-argument constructor first runs the base
 * constructor, which stores the ids and fills the theme expressions. It then runs its own
 * Populate, which relies on THEME_INFO_EXPRESSIONS_COUNT and THEME_INFO_EXPRESSION_TYPE_LIST from
 * the base. Style strings are parsed by StylesHelper into pen, brush and symbol objects. Each
 * range is read as a MiProRangeThemeItemInfo, and the item with the highest upper bound is then
 * marked inclusive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
	public class MiProRangeThemeInfo : MiProThemeInfo
	{
		#region Constructors

		/// <summary>
		/// Reads nothing from the host; XmlSerializer needs a public parameterless constructor, and
		/// the base class lists this type with XmlInclude.
		/// </summary>
		public MiProRangeThemeInfo()
		{

		}


		public MiProRangeThemeInfo(int windowId, int layerId)
			: base(windowId, layerId)
		{
			Populate();
		}

		#endregion

		#region Implementation

		private void Populate()
		{
			// The base sets the count to zero when there are no expressions or when any expression
			// failed to convert. In that case every range property keeps its default and
			// RANGETHEME_ITEM_INFO_LIST stays null. The guard also keeps the [0] index into
			// THEME_INFO_EXPRESSION_TYPE_LIST from running on an empty list.
			if (THEME_INFO_EXPRESSIONS_COUNT == 0)
				return;

			RANGETHEME_INFO_ITEMS_COUNT = TypesUtils.GetInt(MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_ITEMS_COUNT));

			int vary = TypesUtils.GetInt(MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_VARY_STYLE));
			// A vary code other than the three matched here leaves RANGETHEME_INFO_VARY_STYLE
			// null.
			switch (vary)
			{
				case MapBasicConstants.RANGETHEME_INFO_VARY_BY_ALL: RANGETHEME_INFO_VARY_STYLE = "ALL";
					break;
				case MapBasicConstants.RANGETHEME_INFO_VARY_BY_COLOR: RANGETHEME_INFO_VARY_STYLE = "COLOR";
					break;
				case MapBasicConstants.RANGETHEME_INFO_VARY_BY_SIZE: RANGETHEME_INFO_VARY_STYLE = "SIZE";
					break;
			}
			
			RANGETHEME_INFO_REPLACE_STYLE = TypesUtils.GetBoolean(MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_REPLACE_STYLE));
			
			string penStr = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_OTHERS_PEN);
			RANGETHEME_INFO_OTHERS_PEN = StylesHelper.GetPenFromString(penStr);
			
			string brushStr = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_OTHERS_BRUSH);
			RANGETHEME_INFO_OTHERS_BRUSH = StylesHelper.GetBrushFromString(brushStr);
			
			string lineStr = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_OTHERS_LINE);
			RANGETHEME_INFO_OTHERS_LINE = StylesHelper.GetPenFromString(lineStr);
			
			string symbolStr = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_OTHERS_SYMBOL);
			RANGETHEME_INFO_OTHERS_SYMBOL = StylesHelper.GetSymbolFromString(symbolStr);

			// Visibility of the all-others entry is taken from the legend frame through
			// InteropHelper, not from a RangeThemeInfo query.
			RANGETHEME_INFO_OTHERS_VISIBLE = InteropHelper.IsLegendFrameAllOthersItemVisible(_windowId, _layerId, MapBasicConstants.THEME_TYPE_RANGES);
			
			string line = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_BASE_LINE);
			RANGETHEME_INFO_BASE_LINE = StylesHelper.GetPenFromString(line);
			
			string brush = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_BASE_BRUSH);
			RANGETHEME_INFO_BASE_BRUSH = StylesHelper.GetBrushFromString(brush);

			string symbol = MiProLayerInterop.RangeThemeInfo(_windowId, _layerId, MapBasicConstants.RANGETHEME_INFO_BASE_SYMBOL);
			RANGETHEME_INFO_BASE_SYMBOL = StylesHelper.GetSymbolFromString(symbol);

			// Holds each item's upper bound; it is used to find the highest range.
			var upperBounds = new List<string>();
			RANGETHEME_ITEM_INFO_LIST = new List<MiProRangeThemeItemInfo>();
			// Host items are 1-based, so item j lands at list index j - 1; for example, a count of
			// 4 queries items 1 to 4 and fills indexes 0 to 3.
			for (int j = 1; j <= RANGETHEME_INFO_ITEMS_COUNT; j++)
			{
				var rangeThemeItemInfo = new MiProRangeThemeItemInfo(_windowId, _layerId, j);
				RANGETHEME_ITEM_INFO_LIST.Add(rangeThemeItemInfo);
				upperBounds.Add(rangeThemeItemInfo.RANGETHEME_ITEM_INFO_TO);
			}
			// The upper bounds are kept as strings and compared according to the first
			// expression's type id. The result is an index into the same order as
			// RANGETHEME_ITEM_INFO_LIST.
			int highestToIndex = StringsHelper.GetIndexOfRangeWithMaximumUpperValue(THEME_INFO_EXPRESSION_TYPE_LIST[0], upperBounds);
			// A negative or out-of-range index marks nothing. Otherwise only that single item gets
			// RANGETHEME_ITEM_INFO_TO_INCLUSIVE set to true.
			if (highestToIndex >= 0 && highestToIndex < RANGETHEME_ITEM_INFO_LIST.Count)
				RANGETHEME_ITEM_INFO_LIST[highestToIndex].RANGETHEME_ITEM_INFO_TO_INCLUSIVE = true;
		}

		#endregion

		#region Properties

		#region ItemsCount

		public virtual int RANGETHEME_INFO_ITEMS_COUNT { get; set; }

		#endregion

		#region VaryStyle

		/// <summary>
		/// Holds "ALL", "COLOR" or "SIZE", or null for an unmatched code.
		/// </summary>
		public virtual string RANGETHEME_INFO_VARY_STYLE { get; set; }

		#endregion

		#region ReplaceStyle

		public virtual bool RANGETHEME_INFO_REPLACE_STYLE { get; set; }

		#endregion

		#region NonThemeLinePen

		/// <summary>
		/// Parsed with the same pen parser as RANGETHEME_INFO_OTHERS_PEN but read with its own
		/// query code.
		/// </summary>
		public virtual MapBasicPen RANGETHEME_INFO_OTHERS_LINE { get; set; }

		#endregion

		#region OthersPen

		public virtual MapBasicPen RANGETHEME_INFO_OTHERS_PEN { get; set; }

		#endregion

		#region OthersBrush

		public virtual MapBasicBrush RANGETHEME_INFO_OTHERS_BRUSH { get; set; }

		#endregion

		#region OthersSymbol

		public virtual MapBasicSymbol RANGETHEME_INFO_OTHERS_SYMBOL { get; set; }

		#endregion

		#region OthersVisible

		public virtual bool RANGETHEME_INFO_OTHERS_VISIBLE { get; set; }

		#endregion

		#region BaseLine

		public virtual MapBasicPen RANGETHEME_INFO_BASE_LINE { get; set; }

		#endregion

		#region BaseBrush

		public virtual MapBasicBrush RANGETHEME_INFO_BASE_BRUSH { get; set; }

		#endregion

		#region BaseSymbol

		public virtual MapBasicSymbol RANGETHEME_INFO_BASE_SYMBOL { get; set; }

		#endregion

		#region ItemInfoList

		/// <summary>
		/// One entry per range item in host order; null when Populate returns early.
		/// </summary>
		public virtual List<MiProRangeThemeItemInfo> RANGETHEME_ITEM_INFO_LIST { get; set; }

		#endregion

		#endregion
	}
}
