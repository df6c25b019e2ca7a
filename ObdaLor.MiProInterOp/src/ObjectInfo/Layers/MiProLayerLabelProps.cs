/*
 * Reads the label settings of one map layer, or of one label override on that layer, into a flat
 * set of properties. The constructor chooses the source from the override id. A positive id reads
 * the override through MiProLayerInterop and the layer's override info; any other id reads the
 * layer's own label fields. In both paths the label expression is converted first, and an empty
 * result leaves every other property at its default. The numeric label position is mapped to
 * alignment strings by GetAlignment, and the text justification is then copied from the horizontal
 * alignment.
 */
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProLayerLabelProperties
    {
        /// <summary>
        /// Layer whose label fields are read; it also supplies the table name used when converting
        /// expressions.
        /// </summary>
        private readonly MiProLayerInfo _layerInfo;
        /// <summary>
        /// Values above zero select the override path; zero and negative values, such as -1, select
        /// the layer path.
        /// </summary>
        private readonly int _overrideId;

        /// <summary>
        /// Reads nothing: EXPRESSION and LABEL_OVERRIDE_INFO stay null rather than empty, and the
        /// numbers and flags stay at zero and false.
        /// </summary>
        public MiProLayerLabelProperties()
        {
        }

        public MiProLayerLabelProperties(MiProLayerInfo layerInfo, int overrideId)
        {
            _layerInfo = layerInfo;
            _overrideId = overrideId;
            // Cleared first because the layer path never assigns it, so after construction it is
            // non-null only for an override the layer knows about.
            LABEL_OVERRIDE_INFO = null;
            if (_overrideId > 0)
            {
                PopulateLayerOverrideLabelInfo();
            }
            else
            {
                PopulateLayerLabelInfo();
            }
        }

        private void PopulateLayerLabelInfo()
        {
            EXPRESSION = ConvertExpression(_layerInfo.LAYER_INFO_LBL_EXPR);
            // A null, empty or unconvertible expression stops here, leaving zoom, alignment, font
            // and style at their defaults; callers detect this case through EXPRESSION.
            if (string.IsNullOrEmpty(EXPRESSION)) return;

            ZOOM_MIN = _layerInfo.LAYER_INFO_LBL_ZOOM_MIN;
            ZOOM_MAX = _layerInfo.LAYER_INFO_LBL_ZOOM_MAX;
            ZOOM_UNIT = _layerInfo.ZOOM_UNIT;
            ALLOW_OVERLAP = _layerInfo.LAYER_INFO_LBL_OVERLAP;
            ALLOW_OUTOFVIEW = _layerInfo.LAYER_INFO_LBL_PARTIALSEGS;
            ALLOW_DUPLICATES = _layerInfo.LAYER_INFO_LBL_DUPLICATES;
            SetAlignment(GetAlignment(_layerInfo.LAYER_INFO_LBL_POS));
            OFFSET = _layerInfo.LAYER_INFO_LBL_OFFSET;
            RELATIVE_ORIENTATION = _layerInfo.LAYER_INFO_LBL_ORIENTATION;
            FONT = _layerInfo.LAYER_INFO_LBL_FONT;
            // Reads the value SetAlignment has just set, so it must stay after that call or it
            // would copy null.
            TEXT_JUSTIFICATION = HORIZONTAL_ALIGNMENT;
            LINE_PEN = _layerInfo.LAYER_INFO_LBL_LINE;
            // Any line type other than the none constant counts as a visible callout.
            CALLOUT_VISIBLE = _layerInfo.LAYER_INFO_LBL_LT != MapBasicConstants.LAYER_INFO_LBL_LT_NONE;
            MAXIMUM_LABELS = _layerInfo.LAYER_INFO_LBL_MAX;
            TRANSLUCENCY = _layerInfo.LAYER_INFO_LBL_ALPHA;
        }

        private void PopulateLayerOverrideLabelInfo()
        {
            // The override expression comes from a separate interop call by property index, not
            // from the layer fields.
            string proExpression = MiProLayerInterop.LabelOverrideInfo(_layerInfo.WINDOW_ID, _layerInfo.LAYER_ID, _overrideId, (int)MiProLabelOverrideInfoProperties.Expression);
            EXPRESSION = ConvertExpression(proExpression);
            if (string.IsNullOrEmpty(EXPRESSION)) return;
            LABEL_OVERRIDE_INFO = _layerInfo.GetLabelOverrideInfo(_overrideId);
            // When the layer returns no info for this id, EXPRESSION is already set but every
            // other property keeps its default.
            if (LABEL_OVERRIDE_INFO == null) return;
            ZOOM_MIN = LABEL_OVERRIDE_INFO.ZOOM_MIN;
            ZOOM_MAX = LABEL_OVERRIDE_INFO.ZOOM_MAX;
            ZOOM_UNIT = LABEL_OVERRIDE_INFO.ZOOM_UNIT;
            ALLOW_OVERLAP = LABEL_OVERRIDE_INFO.ALLOW_OVERLAP;
            ALLOW_OUTOFVIEW = LABEL_OVERRIDE_INFO.LABEL_PARTIAL_OBJECTS;
            ALLOW_DUPLICATES = LABEL_OVERRIDE_INFO.ALLOW_DUPLICATES;
            SetAlignment(GetAlignment(LABEL_OVERRIDE_INFO.POSITION));
            OFFSET = LABEL_OVERRIDE_INFO.OFFSET;
            RELATIVE_ORIENTATION = LABEL_OVERRIDE_INFO.ORIENTATION;
            FONT = LABEL_OVERRIDE_INFO.FONT;
            TEXT_JUSTIFICATION = HORIZONTAL_ALIGNMENT;
            LINE_PEN = LABEL_OVERRIDE_INFO.LINE_PEN;
            CALLOUT_VISIBLE = LABEL_OVERRIDE_INFO.LINE_TYPE != MapBasicConstants.LAYER_INFO_LBL_LT_NONE;
            MAXIMUM_LABELS = LABEL_OVERRIDE_INFO.MAXIMUM_LABELS;
        }

        /// <summary>
        /// Maps a numeric label position to a vertical and a horizontal string. A top-left
        /// position, an unknown number and any other unlisted value all fall to the default
        /// "top"/"left". For example, BottomCenter gives vertical "bottom" and horizontal "center".
        /// </summary>
        public static LabelAlignment GetAlignment(int labelPosition)
        {
            switch (labelPosition)
            {
                case (int)MiProLabelPosition.BottomRight:
                    return new LabelAlignment("bottom", "right");
                case (int)MiProLabelPosition.BottomCenter:
                    return new LabelAlignment("bottom", "center");
                case (int)MiProLabelPosition.BottomLeft:
                    return new LabelAlignment("bottom", "left");
                case (int)MiProLabelPosition.MiddleRight:
                    return new LabelAlignment("middle", "right");
                case (int)MiProLabelPosition.MiddleCenter:
                    return new LabelAlignment("middle", "center");
                case (int)MiProLabelPosition.MiddleLeft:
                    return new LabelAlignment("middle", "left");
                case (int)MiProLabelPosition.TopRight:
                    return new LabelAlignment("top", "right");
                case (int)MiProLabelPosition.TopCenter:
                    return new LabelAlignment("top", "center");
                default:
                    return new LabelAlignment("top", "left");
            }
        }

        /// <summary>
        /// Copies both strings from the LabelAlignment, which then is no longer needed.
        /// </summary>
        private void SetAlignment(LabelAlignment labelAlignment)
        {
            VERTICAL_ALIGNMENT = labelAlignment.Vertical;
            HORIZONTAL_ALIGNMENT = labelAlignment.Horizontal;
        }

        public virtual double ZOOM_MIN { get; set; }
        public virtual double ZOOM_MAX { get; set; }
        public virtual string ZOOM_UNIT { get; set; }
        public virtual bool ALLOW_OVERLAP { get; set; }
        public virtual bool ALLOW_OUTOFVIEW { get; set; }
        public virtual bool ALLOW_DUPLICATES { get; set; }
        public MapBasicFont FONT { get; set; }
        public string EXPRESSION { get; set; }
        public int TRANSLUCENCY { get; set; }

        /// <summary>
        /// Fixed at 1 for every layer and never read from the layer info.
        /// </summary>
        public int CHARACTER_LIMIT_SPACE
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Fixed at int.MaxValue, so this class sets no limit on the count.
        /// </summary>
        public int CHARACTER_LIMIT_COUNT
        {
            get
            {
                return int.MaxValue;
            }
        }

        public string TEXT_JUSTIFICATION { get; set; }
        public MapBasicPen LINE_PEN { get; set; }
        public bool CALLOUT_VISIBLE { get; set; }

        /// <summary>
        /// Always 0, like RECALCULATE_TYPE below, which is always "out_of_view"; neither value
        /// depends on the layer.
        /// </summary>
        public int LINE_LABEL_POSITION_INTERVAL
        {
            get
            {
                return 0;
            }
        }

        public string RECALCULATE_TYPE
        {
            get
            {
                return "out_of_view";
            }
        }

        public string HORIZONTAL_ALIGNMENT { get; set; }
        public string VERTICAL_ALIGNMENT { get; set; }
        public double OFFSET { get; set; }
        public int RELATIVE_ORIENTATION { get; set; }
        public int MAXIMUM_LABELS { get; set; }
        /// <summary>
        /// Set only on the override path, and there only when the layer returns info for the id;
        /// otherwise it is null.
        /// </summary>
        public MiProLabelOverrideInfo LABEL_OVERRIDE_INFO { get; set; }

        public MiProLabelOverrideInfo GetLabelOverrideInfo()
        {
            return LABEL_OVERRIDE_INFO;
        }

        /// <summary>
        /// Returns the spatial form of a label expression, or an empty string. Null or empty input,
        /// an exception from the converter and a null or empty result all become empty, so callers
        /// need only one IsNullOrEmpty check.
        /// </summary>
        private string ConvertExpression(string proExpression)
        {
            if (string.IsNullOrEmpty(proExpression)) return string.Empty;

            string spatialExpression = string.Empty;
            try
            {
                // The layer's label expression table name is used for the layer expression and for
                // override expressions alike.
                spatialExpression = InteropHelper.ConvertProExpressionToSpatial(proExpression, _layerInfo.LAYER_INFO_LBL_EXPRESSION_TABLE_NAME);
            }
            catch (System.Exception)
            {
            }
            
            return !string.IsNullOrEmpty(spatialExpression) ? spatialExpression : string.Empty;
        }
    }

    /// <summary>
    /// Holds one pair of alignment strings. The constructor takes the vertical value first and the
    /// horizontal value second.
    /// </summary>
    public class LabelAlignment
    {
        public LabelAlignment(string vertical, string horizontal)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public string Horizontal { get; set; }
        public string Vertical { get; set; }
    }
}
