/*
 * Base class that reads a layer theme's common settings from the host: display mode, type, item
 * count, table alias, expressions and zoom limits. The two-argument constructor stores the ids and
 * runs Populate before any subclass constructor body reads its own type-specific data. The
 * XmlInclude attributes let XmlSerializer handle the listed subclasses through this base type.
 * Each expression is converted with InteropHelper.ConvertProExpressionToSpatial. If any expression
 * fails to convert, all expressions are discarded and the count becomes zero, which subclasses
 * check to skip their own reading. The raw failing strings are returned by
 * GetUnsupportedExpressions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObdaLor.Common.Utils;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
	[XmlInclude(typeof(MiProRangeThemeInfo))]
	[XmlInclude(typeof(MiProIndividualThemeInfo))]
	[XmlInclude(typeof(MiProDotDensityThemeInfo))]
	[XmlInclude(typeof(MiProGraduatedThemeInfo))]
	[XmlInclude(typeof(MiProBarChartThemeInfo))]
	[XmlInclude(typeof(MiProPieChartThemeInfo))]
	public class MiProThemeInfo
	{
		#region Fields

		/// <summary>
		/// Protected so subclasses can pass them to their own interop queries.
		/// </summary>
		protected int _windowId;
		protected int _layerId;
		/// <summary>
		/// Initialized at declaration, so it is non-null even after the parameterless constructor.
		/// It collects the raw text of each expression that could not be converted.
		/// </summary>
		protected List<string> _unsupportedExpressions = new List<string>();

		#endregion

		#region Constructors

		public MiProThemeInfo()
		{
		}

		public MiProThemeInfo(int windowId, int layerId)
		{
			_windowId = windowId;
			_layerId = layerId;
			Populate();
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Private and not virtual, so a subclass's Populate does not replace it. Each class runs
		/// its own Populate from its own constructor, and this one runs first.
		/// </summary>
		private void Populate()
		{
			THEME_INFO_DISPLAY = TypesUtils.GetInt(MiProLayerInterop.LayerInfo(_windowId, _layerId, InteropConstants.LINFO_DISPLAY));
			THEME_INFO_ZOOM_UNIT = InteropHelper.GetSessionDistanceUnit();

			THEME_INFO_TYPE = TypesUtils.GetInt(MiProLayerInterop.ThemeInfo(_windowId, _layerId, MapBasicConstants.THEME_INFO_TYPE));
			THEME_INFO_ITEM_COUNT = TypesUtils.GetInt(MiProLayerInterop.ThemeInfo(_windowId, _layerId, MapBasicConstants.THEME_INFO_ITEM_COUNT));
			THEME_INFO_TABLE_ALIAS = MiProLayerInterop.ThemeInfo(_windowId, _layerId, MapBasicConstants.THEME_INFO_TABLE_ALIAS);
			THEME_INFO_EXPRESSIONS_COUNT = TypesUtils.GetInt(MiProLayerInterop.ThemeInfo(_windowId, _layerId, MapBasicConstants.THEME_INFO_EXPRESSIONS_COUNT));

			THEME_INFO_EXPRESSION_LIST = new List<string>();
			THEME_INFO_EXPRESSION_TYPE_LIST = new List<int>();
			for (int j = 1; j <= THEME_INFO_EXPRESSIONS_COUNT; j++)
			{
				string expression = MiProLayerInterop.ThemeExpressionInfo(_windowId, _layerId, j, MapBasicConstants.THEME_EXPRESSION_INFO_STRING);
				string convertedExpression = string.Empty;
				// A thrown conversion error is handled the same as an empty result: the expression
				// is recorded as unsupported.
				try
				{
					convertedExpression = InteropHelper.ConvertProExpressionToSpatial(expression, THEME_INFO_TABLE_ALIAS);
				}
				catch (Exception)
				{
					//ignore
				}

				// A failed expression skips the type query, so the expression list and the type
				// list stay aligned index by index.
				if (string.IsNullOrEmpty(convertedExpression))
				{
					_unsupportedExpressions.Add(expression);
					continue;
				}
				THEME_INFO_EXPRESSION_LIST.Add(convertedExpression);
				int typeId = TypesUtils.GetInt(MiProLayerInterop.ThemeExpressionInfo(_windowId, _layerId, j, MapBasicConstants.THEME_EXPRESSION_INFO_TYPE));
				THEME_INFO_EXPRESSION_TYPE_LIST.Add(typeId);
			}

			// All or nothing: with 3 expressions where the 2nd fails, the two converted entries
			// are cleared, the count becomes 0, and one unsupported string remains.
			if (_unsupportedExpressions.Count > 0)
			{
				THEME_INFO_EXPRESSION_LIST.Clear();
				THEME_INFO_EXPRESSION_TYPE_LIST.Clear();
				THEME_INFO_EXPRESSIONS_COUNT = 0;
			}

			// The zoom limits are read only for zoom-layered layers; otherwise they stay 0.
			THEME_INFO_HAS_ZOOM_CONSTRAINT = TypesUtils.GetBoolean(MiProLayerInterop.LayerInfo(_windowId, _layerId, InteropConstants.LINFO_ZOOM_LAYERED));
			if (THEME_INFO_HAS_ZOOM_CONSTRAINT)
			{
				THEME_INFO_ZOOM_MIN = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(_windowId, _layerId, InteropConstants.LINFO_ZOOM_MIN));
				THEME_INFO_ZOOM_MAX = TypesUtils.GetDouble(MiProLayerInterop.LayerInfo(_windowId, _layerId, InteropConstants.LINFO_ZOOM_MAX));
			}
		}

		/// <summary>
		/// Returns the instance's own list, so changes made by the caller affect this object.
		/// </summary>
		public List<string> GetUnsupportedExpressions()
		{
			return _unsupportedExpressions;
		}

		#endregion

		#region Properties

		#region LayerId

		public int LayerId
		{
			get { return _layerId; }
			// Changes only the stored id; values already read by Populate are not read again.
			set { _layerId = value; }
		}

		#endregion

		#region Show

		public virtual int THEME_INFO_DISPLAY { get; set; }

		#endregion

		#region ThemeType

		public virtual int THEME_INFO_TYPE { get; set; }

		#endregion

		#region ItemCount

		public virtual int THEME_INFO_ITEM_COUNT { get; set; }

		#endregion

		#region Table

		public virtual string THEME_INFO_TABLE_ALIAS { get; set; }

		#endregion

		#region Expressions

		/// <summary>
		/// The host's expression count, or 0 after Populate if any expression failed to convert.
		/// </summary>
		public virtual int THEME_INFO_EXPRESSIONS_COUNT { get; set; }

		#endregion

		#region ExpressionList

		public virtual List<string> THEME_INFO_EXPRESSION_LIST { get; set; }

		#endregion

		#region ExpressionTypeList

		public virtual List<int> THEME_INFO_EXPRESSION_TYPE_LIST { get; set; }

		#endregion

		#region Use Scale

		/// <summary>
		/// Populate never sets this, so it stays false unless a caller sets it.
		/// </summary>
		public virtual bool USE_SCALE { get; set; }

		#endregion

		#region Theme Info ZoomMax

		public virtual double THEME_INFO_ZOOM_MAX { get; set; }

		#endregion

		#region Theme Info ZoomMin

		public virtual double THEME_INFO_ZOOM_MIN { get; set; }

		#endregion

		#region Theme Info Has Zoom Constraint

		public virtual bool THEME_INFO_HAS_ZOOM_CONSTRAINT { get; set; }

		#endregion

		#region ZoomUnit

		public virtual string THEME_INFO_ZOOM_UNIT { get; set; }

		#endregion

		#endregion
	}
}
