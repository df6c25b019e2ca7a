/*
 * Reads one style override of a map layer from the host through MiProLayerInterop, keyed by
 * window, layer and override id. The three-argument constructor stores the ids and then calls
 * Populate. Populate fetches the name, visibility and zoom limits. Then, for lines, pens, brushes,
 * symbols and fonts in turn, it reads a count and fetches that many style strings by 1-based
 * index, parsing each with StylesHelper. A style list is created only when its count is positive,
 * so a zero count leaves it null rather than empty.
 */
using System.Collections.Generic;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
	public class MiProStyleOverrideInfo
	{
		#region Fields

		/// <summary>
		/// Readonly and assigned only in the three-argument constructor; every query in Populate
		/// passes them.
		/// </summary>
		private readonly int _windowId;
		private readonly int _layerId;
		private readonly int _overrideId;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates an empty instance without host queries; the ids stay zero and every list stays
		/// null.
		/// </summary>
		public MiProStyleOverrideInfo()
		{
		}

		public MiProStyleOverrideInfo(int windowId, int layerId, int overrideId)
		{
			_windowId = windowId;
			_layerId = layerId;
			_overrideId = overrideId;
			// Must follow the id assignments, because every query in Populate uses them.
			Populate();
		}

		#endregion

		#region Implementation

		private void Populate()
		{
			STYLE_OVERRIDE_NAME = MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_NAME);
			STYLE_OVERRIDE_VISIBILITY = TypesUtils.GetInt(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_VISIBILITY));
			STYLE_OVERRIDE_ZOOM_MIN = TypesUtils.GetDouble(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_ZOOM_MIN));
			STYLE_OVERRIDE_ZOOM_MAX = TypesUtils.GetDouble(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_ZOOM_MAX));
			// Stores the session's current distance unit next to the zoom limits; it is not read
			// from the override itself.
			ZOOM_UNIT = InteropHelper.GetSessionDistanceUnit();

			LINE_COUNT = TypesUtils.GetInt(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_LINE_COUNT));
			// The same pattern repeats for each style kind: a count of zero or less skips the
			// block, so LINES stays null and callers must check for null, not just for empty.
			if(LINE_COUNT > 0)
			{
				LINES = new List<MapBasicPen>(LINE_COUNT);
				// For example, LINE_COUNT 3 queries stid 1, 2 and 3, which fill LINES[0] to
				// LINES[2].
				for (int stid = 1; stid <= LINE_COUNT; stid++)
				{
					// StyleInfo takes the extra style index, unlike the StyleOverrideInfo queries
					// above.
					string line = MiProLayerInterop.StyleInfo(_windowId, _layerId, _overrideId, stid, MapBasicConstants.STYLE_OVR_INFO_LINE);
					LINES.Add(StylesHelper.GetPenFromString(line));
				}
			}
			// Pens go through the same parser as lines but come from a separate query code and
			// list.
			PEN_COUNT = TypesUtils.GetInt(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_PEN_COUNT));
			if (PEN_COUNT > 0)
			{
				PENS = new List<MapBasicPen>(PEN_COUNT);
				for (int stid = 1; stid <= PEN_COUNT; stid++)
				{
					string pen = MiProLayerInterop.StyleInfo(_windowId, _layerId, _overrideId, stid, MapBasicConstants.STYLE_OVR_INFO_PEN);
					PENS.Add(StylesHelper.GetPenFromString(pen));
				}
			}

			BRUSH_COUNT = TypesUtils.GetInt(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_BRUSH_COUNT));
			if (BRUSH_COUNT > 0)
			{
				BRUSHES = new List<MapBasicBrush>(BRUSH_COUNT);
				for (int stid = 1; stid <= BRUSH_COUNT; stid++)
				{
					string brush = MiProLayerInterop.StyleInfo(_windowId, _layerId, _overrideId, stid, MapBasicConstants.STYLE_OVR_INFO_BRUSH);
					BRUSHES.Add(StylesHelper.GetBrushFromString(brush));
				}
			}

			SYMBOL_COUNT = TypesUtils.GetInt(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_SYMBOL_COUNT));
			if (SYMBOL_COUNT > 0)
			{
				SYMBOLS = new List<MapBasicSymbol>(SYMBOL_COUNT);
				for (int stid = 1; stid <= SYMBOL_COUNT; stid++)
				{
					string symbol = MiProLayerInterop.StyleInfo(_windowId, _layerId, _overrideId, stid, MapBasicConstants.STYLE_OVR_INFO_SYMBOL);
					SYMBOLS.Add(StylesHelper.GetSymbolFromString(symbol));
				}
			}
			
			FONT_COUNT = TypesUtils.GetInt(MiProLayerInterop.StyleOverrideInfo(_windowId, _layerId, _overrideId, MapBasicConstants.STYLE_OVR_INFO_FONT_COUNT));
			if (FONT_COUNT > 0)
			{
				FONTS = new List<MapBasicFont>(FONT_COUNT);
				for (int stid = 1; stid <= FONT_COUNT; stid++)
				{
					string font = MiProLayerInterop.StyleInfo(_windowId, _layerId, _overrideId, stid, MapBasicConstants.STYLE_OVR_INFO_FONT);
					FONTS.Add(StylesHelper.GetFontFromString(font));
				}
			}
		}

		#endregion

		#region Properties

		#region StyleOverrideName

		public virtual string STYLE_OVERRIDE_NAME { get; set; }

		#endregion

		#region Visible

		public virtual int STYLE_OVERRIDE_VISIBILITY { get; set; }

		#endregion

		#region Use Scale

		/// <summary>
		/// Populate never sets this, so it stays false unless a caller sets it.
		/// </summary>
		public virtual bool USE_SCALE { get; set; }

		#endregion

		#region StyleOverrideZoomMin

		public virtual double STYLE_OVERRIDE_ZOOM_MIN { get; set; }

		#endregion

		#region StyleOverrideZoomMax

		public virtual double STYLE_OVERRIDE_ZOOM_MAX { get; set; }

		#endregion

		#region ZoomUnit

		public virtual string ZOOM_UNIT { get; set; }

		#endregion

		#region SymbolCount

		public virtual int SYMBOL_COUNT { get; set; }

		#endregion

		#region LineCount

		public virtual int LINE_COUNT { get; set; }

		#endregion
		
		#region PenCount

		public virtual int PEN_COUNT { get; set; }

		#endregion

		#region BrushCount

		public virtual int BRUSH_COUNT { get; set; }

		#endregion

		#region FontCount

		public virtual int FONT_COUNT { get; set; }

		#endregion

		#region Lines

		/// <summary>
		/// Null when LINE_COUNT is zero or less; otherwise holds LINE_COUNT pens in host order.
		/// </summary>
		public virtual List<MapBasicPen> LINES { get; set; }

		#endregion
		
		#region Pens

		public virtual List<MapBasicPen> PENS { get; set; }

		#endregion

		#region Brush

		public virtual List<MapBasicBrush> BRUSHES { get; set; }

		#endregion

		#region Symbols

		public virtual List<MapBasicSymbol> SYMBOLS { get; set; }

		#endregion

		#region Fonts

		public virtual List<MapBasicFont> FONTS { get; set; }

		#endregion
		
		#endregion
	}
}
