/*
 * Holds the legend visibility and label of one theme item. The constructor reads nothing, and
 * callers fill the values by calling Populate with a window, layer and item id.
 */
using ObdaLor.Common.Utils;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
	public class MiProThemeItemInfo
	{
		#region Constructors

		public MiProThemeItemInfo()
		{
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Passes itemId straight to the host queries without a range check, so the caller must
		/// supply a valid item number.
		/// </summary>
		public void Populate(int windowId, int layerId, int itemId)
		{
			THEME_ITEM_INFO_VISIBLE = TypesUtils.GetBoolean(MiProLayerInterop.ThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.THEME_ITEM_INFO_VISIBLE));
			THEME_ITEM_INFO_LABEL = MiProLayerInterop.ThemeItemInfo(windowId, layerId, itemId, MapBasicConstants.THEME_ITEM_INFO_LABEL);
		}

		#endregion

		#region Properties

		#region LegendVisible

		public virtual bool THEME_ITEM_INFO_VISIBLE { get; set; }

		#endregion

		#region Label

		public virtual string THEME_ITEM_INFO_LABEL { get; set; }

		#endregion

		#endregion
	}
}
