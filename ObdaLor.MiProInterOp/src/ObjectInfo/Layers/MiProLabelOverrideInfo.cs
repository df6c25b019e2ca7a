/*
 * Reads the settings of one label override on a map layer from the mapping application and holds
 * them as plain properties. The layer-based constructor copies the window and layer ids, keeps the
 * override number, and calls Populate, which sends every query through
 * MiProLayerInterop.LabelOverrideInfo with that same three-id key. Each reply comes back as a
 * string: TypesUtils converts it to an int, double or bool, and StylesHelper parses it into a font
 * or pen object. Name, visibility and the zoom range are always read. The other settings are read
 * in flag-then-value pairs, and a value is fetched only when its flag is true.
 */
using log4net;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Styles;

namespace ObdaLor.MiProInterOp.ObjectInfo.Layers
{
    /// <summary>
    /// Snapshot of one label override on a map layer, read once at construction; later changes in
    /// the application are not reflected until a new instance is built.
    /// </summary>
    public class MiProLabelOverrideInfo
    {
        /// <summary>
        /// Together with LayerId and OverrideId, this is the key passed to every LabelOverrideInfo
        /// call in Populate. All three are readonly, so after construction nothing, including the
        /// public ID setter, can point an instance at a different override.
        /// </summary>
        private readonly int WindowId;
        private readonly int LayerId;
        private readonly int OverrideId;

        /// <summary>
        /// Leaves all ids at 0 and every setting at its default without querying the application;
        /// the public setters are the only way to fill such an instance.
        /// </summary>
        public MiProLabelOverrideInfo()
        {
        }

        /// <summary>
        /// layerInfo is dereferenced at once for its ids, so it must not be null. overrideId is
        /// stored as given and is not checked against the layer, so an out-of-range number shows up
        /// only in how the interop calls in Populate behave.
        /// </summary>
        public MiProLabelOverrideInfo(MiProLayerInfo layerInfo, int overrideId)
        {
            // Only the two id values are copied into int fields; the instance keeps no reference
            // to layerInfo, so later changes to that object do not change which override this
            // snapshot describes.
            WindowId = layerInfo.WINDOW_ID;
            LayerId = layerInfo.LAYER_ID;
            OverrideId = overrideId;
            // ID mirrors OverrideId so callers can read the override number through a public,
            // settable property while the private field keeps the value used for the interop
            // queries.
            ID = OverrideId;

            // Populate runs inside the constructor, so building an instance issues every interop
            // query immediately; any failure there surfaces from the constructor.
            Populate();
        }

        /// <summary>
        /// Every property set here is assigned from a fresh interop query, and nothing is cached.
        /// The four unconditional reads plus one flag per gated setting give 29 LabelOverrideInfo
        /// calls when nothing was edited; each edited flag adds one value query, up to 54 when all
        /// flags are true. The session distance-unit lookup is one more call on top of these.
        /// </summary>
        private void Populate()
        {
            // The name is stored as the raw returned string, with no conversion, so whatever text
            // the interop call returns, including an empty string, ends up in NAME.
            NAME = MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_NAME);
            // VISIBILITY is kept as the integer code returned by GetInt. This class does not map
            // it to an enum or a bool, so callers must interpret the number themselves.
            VISIBILITY = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_VISIBILITY));
            // The zoom bounds are read on every call and are not gated by an edited flag or by
            // USE_SCALE. Both go through GetDouble, so they hold numeric values even when zoom
            // limits play no part in how the override is shown.
            ZOOM_MIN = TypesUtils.GetDouble(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ZOOM_MIN));
            ZOOM_MAX = TypesUtils.GetDouble(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ZOOM_MAX));
            // The unit comes from the session, not from the override, so ZOOM_MIN and ZOOM_MAX are
            // reported in whatever distance unit the session uses when this runs.
            ZOOM_UNIT = InteropHelper.GetSessionDistanceUnit();

            // Each setting is read as a pair: a flag code (30 to 54) saying whether the user
            // edited it, then its value code (5 to 29). The value code is always the flag code
            // minus 25, e.g. flag 30 pairs with value 5 and flag 54 with value 29. Keep this
            // offset when adding a setting.
            HAS_EXPRESSION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_EXPR_EDITED));

            // When a flag is false the value is never queried, so the matching property keeps its
            // default (null for strings and styles, 0 for ints, false for bools). Consumers must
            // check the HAS_..._EDITED flag before trusting the value, since a default cannot be
            // told apart from an edited value equal to it.
            if (HAS_EXPRESSION_BEEN_EDITED)
            {
                // As with NAME, the expression is kept as the raw string and is not parsed or
                // validated here.
                EXPRESSION = MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_EXPR);
            }

            // Each gated setting from here on repeats the same two steps: read the flag through
            // GetBoolean, then query the value only if that flag is true. Removing the if would
            // make every value query run and could replace the default with whatever the
            // application reports for an unedited setting.
            HAS_LINE_TYPE_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_LT_EDITED));
            if (HAS_LINE_TYPE_BEEN_EDITED)
            {
                // LINE_TYPE is kept as the integer code from GetInt; its meaning is left to the
                // caller.
                LINE_TYPE = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_LT));
            }

            HAS_FONT_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_FONT_EDITED));
            if (HAS_FONT_BEEN_EDITED)
            {
                // The font comes back as a string and is parsed into a style object; only edited
                // fonts reach the parser.
                var fontString = MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_FONT);
                // FONT is assigned only on this path, so it stays null for an unedited font or for
                // an instance built with the parameterless constructor. Code that reads FONT must
                // be ready for null.
                FONT = StylesHelper.GetFontFromString(fontString);
            }

            HAS_PARALLEL_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_PARALLEL_EDITED));
            if (HAS_PARALLEL_BEEN_EDITED)
            {
                // GetBoolean turns the reply into PARALLEL. When the flag is false, PARALLEL stays
                // false, the same as an edited false.
                PARALLEL = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_PARALLEL));
            }

            HAS_POSITION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_POS_EDITED));
            if (HAS_POSITION_BEEN_EDITED)
            {
                // POSITION is kept as a numeric code, not as a type. It is separate from
                // AUTO_POSITION and BEST_POSITION, which are bools read further down.
                POSITION = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_POS));
            }

            HAS_ALLOW_OVERLAP_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_OVERLAP_EDITED));
            if (HAS_ALLOW_OVERLAP_BEEN_EDITED)
            {
                ALLOW_OVERLAP = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_OVERLAP));
            }

            HAS_ALLOW_DUPLICATES_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_DUPLICATES_EDITED));
            if (HAS_ALLOW_DUPLICATES_BEEN_EDITED)
            {
                ALLOW_DUPLICATES = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_DUPLICATES));
            }

            HAS_OFFSET_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_OFFSET_EDITED));
            if (HAS_OFFSET_BEEN_EDITED)
            {
                // OFFSET is converted with GetInt, so any fractional part of the reply depends on
                // how that helper converts it.
                OFFSET = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_OFFSET));
            }

            HAS_MAXIMUM_LABELS_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_MAX_EDITED));
            if (HAS_MAXIMUM_LABELS_BEEN_EDITED)
            {
                // MAXIMUM_LABELS is stored as an int. A value of 0 means either "not edited" or an
                // edited 0; only HAS_MAXIMUM_LABELS_BEEN_EDITED tells the two apart.
                MAXIMUM_LABELS = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_MAX));
            }

            HAS_LABEL_PARTIAL_OBJECTS_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_PARTIALSEGS_EDITED));
            if (HAS_LABEL_PARTIAL_OBJECTS_BEEN_EDITED)
            {
                LABEL_PARTIAL_OBJECTS = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_PARTIALSEGS));
            }

            HAS_ORIENTATION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ORIENTATION_EDITED));
            if (HAS_ORIENTATION_BEEN_EDITED)
            {
                ORIENTATION = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ORIENTATION));
            }

            HAS_ALPHA_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ALPHA_EDITED));
            if (HAS_ALPHA_BEEN_EDITED)
            {
                // ALPHA is stored as the integer GetInt produces, and this class applies no range
                // check to it.
                ALPHA = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ALPHA));
            }

            HAS_AUTODISPLAY_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTODISPLAY_EDITED));
            if (HAS_AUTODISPLAY_BEEN_EDITED)
            {
                AUTODISPLAY = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTODISPLAY));
            }

            HAS_POSITION_RETRY_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_POS_RETRY_EDITED));
            if (HAS_POSITION_RETRY_BEEN_EDITED)
            {
                POSITION_RETRY = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_POS_RETRY));
            }

            HAS_LINE_PEN_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_LINE_PEN_EDITED));
            if (HAS_LINE_PEN_BEEN_EDITED)
            {
                // Same pattern as the font: the pen string is parsed only when the user edited it,
                // otherwise LINE_PEN stays null.
                var linePenString = MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_LINE_PEN);
                // LINE_PEN is parsed into a pen object only here, so it stays null unless the flag
                // was true.
                LINE_PEN = StylesHelper.GetPenFromString(linePenString);
            }

            HAS_PERCENT_OVER_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_PERCENT_OVER_EDITED));
            if (HAS_PERCENT_OVER_BEEN_EDITED)
            {
                // PERCENT_OVER is stored as an int, unconverted beyond GetInt.
                PERCENT_OVER = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_PERCENT_OVER));
            }

            HAS_AUTO_POSITION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_POSITION_EDITED));
            if (HAS_AUTO_POSITION_BEEN_EDITED)
            {
                AUTO_POSITION = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_POSITION));
            }

            HAS_AUTO_SIZES_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_SIZES_EDITED));
            if (HAS_AUTO_SIZES_BEEN_EDITED)
            {
                // AUTO_SIZES is read as an int, unlike the bool AUTO_POSITION just above it, so it
                // holds a count or code and not a switch.
                AUTO_SIZES = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_SIZES));
            }

            // This flag has no BEEN in its name, unlike the others, but it follows the same
            // pairing (48 with 23).
            HAS_SUPPRESS_IF_NO_FIT_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_SUPPR_IFNOFIT_EDITED));
            if (HAS_SUPPRESS_IF_NO_FIT_EDITED)
            {
                SUPPRESS_IF_NO_FIT = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_SUPPRESS_IF_NO_FIT));
            }

            HAS_AUTO_SIZE_STEP_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_SIZESTEP_EDITED));
            if (HAS_AUTO_SIZE_STEP_BEEN_EDITED)
            {
                // AUTO_SIZE_STEP is an int like AUTO_SIZES, and it has its own edited flag, so
                // either one can be set without the other.
                AUTO_SIZE_STEP = TypesUtils.GetInt(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_SIZE_STEP));
            }

            HAS_BEST_POSITION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_CURV_BEST_POS_EDITED));
            if (HAS_BEST_POSITION_BEEN_EDITED)
            {
                // BEST_POSITION and CURVED_FALLBACK come from the curved-label codes, as the
                // constant names show, even though the property names leave out "curved".
                BEST_POSITION = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_CURVED_BEST_POSITION));
            }

            HAS_CURVED_FALLBACK_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_CURV_FALLBACK_EDITED));
            if (HAS_CURVED_FALLBACK_BEEN_EDITED)
            {
                CURVED_FALLBACK = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_CURVED_FALLBACK));
            }

            HAS_USE_ABBREVIATION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_USE_ABBREV_EDITED));
            if (HAS_USE_ABBREVIATION_BEEN_EDITED)
            {
                USE_ABBREVIATION = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_USE_ABBREVIATION));
            }

            HAS_ABBREVIATION_EXPRESSION_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ABBREV_EXPR_EDITED));
            if (HAS_ABBREVIATION_EXPRESSION_BEEN_EDITED)
            {
                // ABBREVIATION_EXPRESSION is gated by its own flag, separate from
                // USE_ABBREVIATION. One can therefore be filled while the other keeps its default.
                ABBREVIATION_EXPRESSION = MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_ABBREVIATION_EXPR);
            }

            HAS_AUTO_CALLOUT_BEEN_EDITED = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_CALLOUT_EDITED));
            if (HAS_AUTO_CALLOUT_BEEN_EDITED)
            {
                // This is the last pair read. A new setting needs its flag and value queries added
                // here and a matching pair of properties added below; otherwise the new property
                // is never filled.
                AUTO_CALLOUT = TypesUtils.GetBoolean(MiProLayerInterop.LabelOverrideInfo(WindowId, LayerId, OverrideId, MapBasicConstants.LBL_OVR_INFO_AUTO_CALLOUT));
            }
        }

        /// <summary>
        /// Unlike the other properties, ID is not virtual. Assigning it changes only this property,
        /// while Populate keeps using the private OverrideId.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Populate always overwrites NAME, so it is null only on instances built with the
        /// parameterless constructor.
        /// </summary>
        public virtual string NAME { get; set; }

        /// <summary>
        /// All settings below are virtual and publicly settable, so a derived class can override
        /// them and callers can fill an instance by hand. Populate, however, always writes through
        /// these same properties.
        /// </summary>
        public virtual int VISIBILITY { get; set; }

        /// <summary>
        /// Never set by Populate, so it keeps its default unless a caller assigns it.
        /// </summary>
        public virtual bool USE_SCALE { get; set; }

        public virtual double ZOOM_MIN { get; set; }

        public virtual double ZOOM_MAX { get; set; }

        /// <summary>
        /// ZOOM_UNIT holds the session unit captured when Populate ran, so the zoom bounds should
        /// be read together with this string and not with any later session unit.
        /// </summary>
        public virtual string ZOOM_UNIT { get; set; }

        /// <summary>
        /// Flag read from code 30; gates EXPRESSION.
        /// </summary>
        public virtual bool HAS_EXPRESSION_BEEN_EDITED { get; set; }

        public virtual string EXPRESSION { get; set; }

        public virtual bool HAS_LINE_TYPE_BEEN_EDITED { get; set; }

        public virtual int LINE_TYPE { get; set; }

        public virtual bool HAS_FONT_BEEN_EDITED { get; set; }

        /// <summary>
        /// FONT is null unless HAS_FONT_BEEN_EDITED was true when the instance was built.
        /// </summary>
        public virtual MapBasicFont FONT { get; set; }

        public virtual bool HAS_PARALLEL_BEEN_EDITED { get; set; }

        public virtual bool PARALLEL { get; set; }

        public virtual bool HAS_POSITION_BEEN_EDITED { get; set; }

        public virtual int POSITION { get; set; }

        public virtual bool HAS_ALLOW_OVERLAP_BEEN_EDITED { get; set; }

        public virtual bool ALLOW_OVERLAP { get; set; }

        public virtual bool HAS_ALLOW_DUPLICATES_BEEN_EDITED { get; set; }

        public virtual bool ALLOW_DUPLICATES { get; set; }

        public virtual bool HAS_OFFSET_BEEN_EDITED { get; set; }

        public virtual int OFFSET { get; set; }

        public virtual bool HAS_MAXIMUM_LABELS_BEEN_EDITED { get; set; }

        public virtual int MAXIMUM_LABELS { get; set; }

        public virtual bool HAS_LABEL_PARTIAL_OBJECTS_BEEN_EDITED { get; set; }

        public virtual bool LABEL_PARTIAL_OBJECTS { get; set; }

        public virtual bool HAS_ORIENTATION_BEEN_EDITED { get; set; }

        public virtual int ORIENTATION { get; set; }

        public virtual bool HAS_ALPHA_BEEN_EDITED { get; set; }

        public virtual int ALPHA { get; set; }

        public virtual bool HAS_AUTODISPLAY_BEEN_EDITED { get; set; }

        public virtual bool AUTODISPLAY { get; set; }

        public virtual bool HAS_POSITION_RETRY_BEEN_EDITED { get; set; }

        public virtual bool POSITION_RETRY { get; set; }

        public virtual bool HAS_LINE_PEN_BEEN_EDITED { get; set; }

        /// <summary>
        /// LINE_PEN is null unless HAS_LINE_PEN_BEEN_EDITED was true when the instance was built.
        /// </summary>
        public virtual MapBasicPen LINE_PEN { get; set; }

        public virtual bool HAS_PERCENT_OVER_BEEN_EDITED { get; set; }

        public virtual int PERCENT_OVER { get; set; }

        public virtual bool HAS_AUTO_POSITION_BEEN_EDITED { get; set; }

        public virtual bool AUTO_POSITION { get; set; }

        public virtual bool HAS_AUTO_SIZES_BEEN_EDITED { get; set; }

        /// <summary>
        /// AUTO_SIZES is an int despite sitting among the bool auto settings. Its default of 0 when
        /// unedited cannot be told apart from an edited 0.
        /// </summary>
        public virtual int AUTO_SIZES { get; set; }

        /// <summary>
        /// Flag read from code 48; gates SUPPRESS_IF_NO_FIT.
        /// </summary>
        public virtual bool HAS_SUPPRESS_IF_NO_FIT_EDITED { get; set; }

        public virtual bool SUPPRESS_IF_NO_FIT { get; set; }

        public virtual bool HAS_AUTO_SIZE_STEP_BEEN_EDITED { get; set; }

        public virtual int AUTO_SIZE_STEP { get; set; }

        public virtual bool HAS_BEST_POSITION_BEEN_EDITED { get; set; }

        public virtual bool BEST_POSITION { get; set; }

        public virtual bool HAS_CURVED_FALLBACK_BEEN_EDITED { get; set; }

        public virtual bool CURVED_FALLBACK { get; set; }

        public virtual bool HAS_USE_ABBREVIATION_BEEN_EDITED { get; set; }

        public virtual bool USE_ABBREVIATION { get; set; }

        public virtual bool HAS_ABBREVIATION_EXPRESSION_BEEN_EDITED { get; set; }

        /// <summary>
        /// ABBREVIATION_EXPRESSION is null unless its edited flag was true when the instance was
        /// built.
        /// </summary>
        public virtual string ABBREVIATION_EXPRESSION { get; set; }

        public virtual bool HAS_AUTO_CALLOUT_BEEN_EDITED { get; set; }

        /// <summary>
        /// AUTO_CALLOUT is the last gated setting. Like the others, it is false both when unedited
        /// and when edited to false.
        /// </summary>
        public virtual bool AUTO_CALLOUT { get; set; }
    }
}
