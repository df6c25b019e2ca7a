/*
 * Describes the label source of one layer, or of one label override, and records label features
 * that cannot be carried over as warnings in a shared MiProMapperNotSupportedInfos. The
 * constructor first builds MiProLayerLabelProperties. If that yields no expression, it only
 * reports the expression and leaves identity and visibility at their defaults. Otherwise it copies
 * identity fields, computes visibility and the zoom range in PopulateZoomInfo, and checks the
 * abbreviation, curved-label, retry-position and auto-position options. An override id of -1 marks
 * the layer itself; for any other id, an option is reported only when the override turns it on and
 * the layer does not.
 */
using ObdaLor.Common;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using ObdaLor.MiProInterOp.ObjectInfo.Maps;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    public class MiProLayerLabelSource
    {
        private readonly MiProLayerInfo _layerInfo;
        private readonly int _overrideId;
        /// <summary>
        /// Overhang value treated as unchanged. Any other value counts as a curved option, but only
        /// when the version check below is true.
        /// </summary>
        private const int CURVED_LABELS_OVERHANG_DEFAULT_VALUE = 40;
        /// <summary>
        /// With DEFAULT_ZOOM_MAXIMUM, this gives the 0–10000 range PopulateZoomInfo falls back to
        /// when the computed range is empty or inverted.
        /// </summary>
        private const double DEFAULT_ZOOM_MINIMUM = 0;
        private const double DEFAULT_ZOOM_MAXIMUM = 10000;

        /// <summary>
        /// Reads nothing; LABEL_PROPERTIES and LABEL_OVERRIDE_SOURCES stay null here.
        /// </summary>
        public MiProLayerLabelSource()
        {
        }

        /// <summary>
        /// Every warning goes into mapperNotSupportedInfos with the layer as key. When
        /// hasParentGroupLayerAndIsNotVisible is true, VISIBLE is forced off; the flag has no
        /// effect on the warnings.
        /// </summary>
        public MiProLayerLabelSource(MiProMapperNotSupportedInfos mapperNotSupportedInfos, MiProLayerInfo layerInfo, int overrideId, bool hasParentGroupLayerAndIsNotVisible = false)
        {
            // Created before anything else, so the list exists, empty, even when the expression is
            // unsupported.
            LABEL_OVERRIDE_SOURCES = new List<MiProLayerLabelSource>();
            var notSupportedInfo = mapperNotSupportedInfos;
            _layerInfo = layerInfo;
            _overrideId = overrideId;

            LABEL_PROPERTIES = new MiProLayerLabelProperties(_layerInfo, _overrideId);
            // Null on the layer path and when the layer has no info for the override; each
            // override check below tests it for null first.
            var labelOverrideInfo = LABEL_PROPERTIES.LABEL_OVERRIDE_INFO;
            // Empty here means the expression was missing or could not be converted. NAME,
            // LAYER_ID and the zoom fields then keep their defaults, and VISIBLE stays false.
            if (string.IsNullOrEmpty(LABEL_PROPERTIES.EXPRESSION))
            {
                if (_overrideId == -1)
                {
                    // Puts the layer's raw, unconverted label expression into the suggestion text,
                    // so the warning shows what could not be converted.
                    var expression = string.Format(Resources.Unsupported_Label_Expression_Suggestion, layerInfo.LAYER_INFO_LBL_EXPR);
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Label_Expression_Title, Resources.Unsupported_Label_Expression,
                    layerInfo.LAYER_INFO_ALIAS, expression, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(layerInfo, status, false);
                }
                else
                {
                    // Fetched again because LABEL_PROPERTIES keeps only the converted form, which
                    // is empty at this point.
                    var expression = MiProLayerInterop.LabelOverrideInfo(_layerInfo.WINDOW_ID, _layerInfo.LAYER_ID, _overrideId, (int)MiProLabelOverrideInfoProperties.Expression);
                    var additionalInfo = string.Format(Resources.Unsupported_Override_Label_Expression_Suggestion, expression);
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Override_Label_Expression_Title, Resources.Unsupported_Override_Label_Expression,
                    layerInfo.LAYER_INFO_ALIAS, _overrideId.ToString(), additionalInfo, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(layerInfo, status, false);
                }
            }
            else
            {
                NAME = _layerInfo.LAYER_INFO_TABLE_NAME;
                LABEL_SOURCE_ALIAS = _layerInfo.LAYER_INFO_ALIAS;
                LAYER_ID = _layerInfo.LAYER_ID;
                MAXIMUM_LABELS = LABEL_PROPERTIES.MAXIMUM_LABELS;

                // populate zoom information
                PopulateZoomInfo();

                // Can only turn visibility off, never on: labels not set to display automatically,
                // or a hidden parent group, hide them.
                if (VISIBLE)
                {
                    if (!_layerInfo.LAYER_INFO_LBL_AUTODISPLAY | hasParentGroupLayerAndIsNotVisible)
                    {
                        VISIBLE = false;
                    }
                }

                // The layer case reports any abbreviation setting. The override case fires only
                // when the override enables abbreviation and the layer does not.
                if (_overrideId == -1 && _layerInfo.LAYER_INFO_LBL_USE_ABBREVIATION)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Label_Abbreviation_Title, Resources.Unsupported_Label_Abbreviation,
                    layerInfo.LAYER_INFO_ALIAS, Resources.Unsupported_Label_Abbreviation_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(layerInfo, status, false);
                }
                else if (_overrideId != -1 && labelOverrideInfo != null && labelOverrideInfo.USE_ABBREVIATION && !_layerInfo.LAYER_INFO_LBL_USE_ABBREVIATION)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Override_Label_Abbreviation_Title, Resources.Unsupported_Override_Label_Abbreviation,
                    _layerInfo.LAYER_INFO_ALIAS, _overrideId.ToString(), Resources.Unsupported_Override_Label_Abbreviation_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(_layerInfo, status, false);
                }

                // check if this is a version of map mapinfo pro 16.0 or greater
                bool isMipro1601OrGreater = InteropHelper.IsMapInfoPro1601VersionOrGreater();

                // Counts as set when the orientation is curved and either best position or
                // fallback is on, or, when the version check is true, the overhang differs from
                // 40. For example, curved with both flags off and an overhang of 50 counts only if
                // the version check is true.
                bool isLabelCurvedOptionSet = layerInfo.LAYER_INFO_LBL_ORIENTATION == (int)MiProLabelOrientation.Curved &&
                                    (_layerInfo.LAYER_INFO_LBL_CURVED_BEST_POSITION || _layerInfo.LAYER_INFO_LBL_CURVED_FALLBACK ||
                                    (isMipro1601OrGreater && _layerInfo.LAYER_INFO_LBL_CURVED_OVERHANG != CURVED_LABELS_OVERHANG_DEFAULT_VALUE));

                if (_overrideId == -1 && isLabelCurvedOptionSet)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Label_Curved_Properties_Title, Resources.Unsupported_Label_Curved_Properties,
                    layerInfo.LAYER_INFO_ALIAS, Resources.Unsupported_Label_Curved_Properties_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(layerInfo, status, false);
                }

                bool isLabelOverrideCurvedOptionSet = labelOverrideInfo != null && labelOverrideInfo.ORIENTATION == (int)MiProLabelOrientation.Curved &&
                                    (labelOverrideInfo.BEST_POSITION || labelOverrideInfo.CURVED_FALLBACK ||
                                    (isMipro1601OrGreater && labelOverrideInfo.PERCENT_OVER != CURVED_LABELS_OVERHANG_DEFAULT_VALUE));

                // Uses the layer-level result even for an override. An override with curved
                // options on a layer that already has them therefore gives no warning.
                if (_overrideId != -1 && !isLabelCurvedOptionSet && isLabelOverrideCurvedOptionSet)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Override_Label_Curved_Properties_Title, Resources.Unsupported_Override_Label_Curved_Properties,
                    _layerInfo.LAYER_INFO_ALIAS, _overrideId.ToString(), Resources.Unsupported_Override_Label_Curved_Properties_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(_layerInfo, status, false);
                }

                // Same pattern as abbreviation: the layer reports its own setting, and an override
                // reports only a setting the layer lacks.
                if (_overrideId == -1 && _layerInfo.LAYER_INFO_LABEL_POS_RETRY)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Label_Try_Other_Positions_Title, Resources.Unsupported_Label_Try_Other_Positions,
                    layerInfo.LAYER_INFO_ALIAS, Resources.Unsupported_Label_Try_Other_Positions_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(layerInfo, status, false);
                }
                else if (_overrideId != -1 && labelOverrideInfo != null && labelOverrideInfo.POSITION_RETRY && !_layerInfo.LAYER_INFO_LABEL_POS_RETRY)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Override_Label_Try_Other_Positions_Title, Resources.Unsupported_Override_Label_Try_Other_Positions,
                    _layerInfo.LAYER_INFO_ALIAS, _overrideId.ToString(), Resources.Unsupported_Override_Label_Try_Other_Positions_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(_layerInfo, status, false);
                }

                if (_overrideId == -1 && _layerInfo.LAYER_INFO_LBL_AUTO_POSITION)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Label_Auto_Position_Title, Resources.Unsupported_Label_Auto_Position,
                    layerInfo.LAYER_INFO_ALIAS, Resources.Unsupported_Label_Auto_Position_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(layerInfo, status, false);
                }
                else if (_overrideId != -1 && labelOverrideInfo != null && labelOverrideInfo.AUTO_POSITION && !_layerInfo.LAYER_INFO_LBL_AUTO_POSITION)
                {
                    MiProNotSupportedStatusInfo status = new MiProNotSupportedStatusInfo(Resources.Unsupported_Override_Label_Auto_Position_Title, Resources.Unsupported_Override_Label_Auto_Position,
                    _layerInfo.LAYER_INFO_ALIAS, _overrideId.ToString(), Resources.Unsupported_Override_Label_Auto_Position_Suggestion, null, ErrorSeverity.Warning);
                    notSupportedInfo.AddLayerUnsupportedInfo(_layerInfo, status, false);
                }
            }
        }

        /// <summary>
        /// Sets VISIBLE, VISIBLE_LABEL_RANGE_ENABLED and the zoom range from three inputs: the
        /// label properties, the layer's label visibility mode and its display state. It then
        /// narrows the range by layer zoom layering. It reads LABEL_PROPERTIES, so that must be
        /// assigned before the call.
        /// </summary>
        private void PopulateZoomInfo()
        {
            VISIBILITY_ZMIN = LABEL_PROPERTIES.ZOOM_MIN;
            VISIBILITY_ZMAX = LABEL_PROPERTIES.ZOOM_MAX;
            ZOOM_UNIT = _layerInfo.ZOOM_UNIT;
            int display = _layerInfo.LAYER_INFO_LBL_VISIBILITY;

            // Only the VisibleInRange mode starts with a label zoom range.
            VISIBLE_LABEL_RANGE_ENABLED = display == (int)MiProLabelVisibility.VisibleInRange;

            VISIBLE = true;
            if (!VISIBLE_LABEL_RANGE_ENABLED)
            {
                // Without a label range, labels show only in the turned-on mode, and only if the
                // layer is displayed or has a visible range or individual theme; any other mode
                // hides them.
                VISIBLE = display == (int)MiProLabelVisibility.VisibleWhenTurnedOn && (_layerInfo.LAYER_INFO_DISPLAY != (int)MapDisplay.LAYER_DISPLAY_OFF
                   || _layerInfo.HAS_VISIBLE_ASSOCIATED_RANGE_OR_INDIV_THEME);
            }
            else
            {
                VISIBLE = (_layerInfo.LAYER_INFO_DISPLAY != (int)MapDisplay.LAYER_DISPLAY_OFF)
                    || _layerInfo.HAS_VISIBLE_ASSOCIATED_RANGE_OR_INDIV_THEME;
            }

            // Overrides always use a range. They can hide labels but never show them, and the
            // override info is read only while VISIBLE is still true.
            if (_overrideId > 0)
            {
                if (VISIBLE) VISIBLE = LABEL_PROPERTIES.GetLabelOverrideInfo().VISIBILITY != (int)MiProLabelOverrideVisibility.Off;
                VISIBLE_LABEL_RANGE_ENABLED = true;
            }

            if (_layerInfo.LAYER_INFO_ZOOM_LAYERED)
            {
                ZOOM_UNIT = _layerInfo.ZOOM_UNIT;

                if (VISIBLE_LABEL_RANGE_ENABLED)
                {
                    // Intersects the label range with the layer range; for example, label 0–5000
                    // and layer 1000–20000 give 1000–5000.
                    VISIBILITY_ZMIN = Math.Max(VISIBILITY_ZMIN, _layerInfo.LAYER_INFO_ZOOM_MIN);
                    VISIBILITY_ZMAX = Math.Min(VISIBILITY_ZMAX, _layerInfo.LAYER_INFO_ZOOM_MAX);
                }
                else
                {
                    // Without a label range, the layer's own zoom range is used unchanged and the
                    // range is switched on.
                    VISIBLE_LABEL_RANGE_ENABLED = true;
                    VISIBILITY_ZMIN = _layerInfo.LAYER_INFO_ZOOM_MIN;
                    VISIBILITY_ZMAX = _layerInfo.LAYER_INFO_ZOOM_MAX;
                }
            }

            // Check the zoom range set by the label overrides and also visible layer
            if (VISIBLE_LABEL_RANGE_ENABLED && VISIBILITY_ZMIN >= VISIBILITY_ZMAX)
            {
                // An empty or inverted range resets to 0–10000, disables the range and hides the
                // labels. For example, label 0–500 with layer 1000–20000 intersects to 1000–500.
                VISIBILITY_ZMIN = DEFAULT_ZOOM_MINIMUM;
                VISIBILITY_ZMAX = DEFAULT_ZOOM_MAXIMUM;
                VISIBLE_LABEL_RANGE_ENABLED = false;
                VISIBLE = false;
            }
        }

        public MiProLayerLabelProperties LABEL_PROPERTIES { get; set; }
        public string NAME { get; set; }
        public string LABEL_SOURCE_ALIAS { get; set; }
        public int LAYER_ID { get; set; }
        public int MAXIMUM_LABELS { get; set; }
        public bool VISIBLE { get; set; }
        public bool VISIBLE_LABEL_RANGE_ENABLED { get; set; }
        /// <summary>
        /// Not assigned anywhere in this class.
        /// </summary>
        public bool USE_SCALE { get; set; }
        public double VISIBILITY_ZMIN { get; set; }
        public double VISIBILITY_ZMAX { get; set; }
        public virtual string ZOOM_UNIT { get; set; }

        public List<MiProLayerLabelSource> LABEL_OVERRIDE_SOURCES { get; set; }
    }
}
