/*
 * Turns one label source and its override sources into a LabelSourceDefinition that points at a
 * named table and carries base label properties, an optional zoom range and a theme list.
 * GetLabelSourceDefinition is the entry point. It calls GetLabelProperties once for the base
 * values, then builds one LabelOverrideTheme per override source. GetLabelProperties and the
 * override loop both use getOrientation to split a relative orientation code into an angle and an
 * orientation type. The class keeps no state beyond two constants, so every call builds new
 * objects and repeated calls do not affect each other.
 */
#region

using System.Collections.Generic;
using ObdaLor.Common.Utils;
using ObdaLor.MiProInterOp.ObjectInfo.Layers;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

#endregion

namespace ObdaLor.UI.Definitions
{
    /// <summary>
    /// Maps a label source and its override sources to a label source definition with theme
    /// overrides.
    /// </summary>
    public class LabelSourceDefinitionBuilder
    {
        /// <summary>
        /// Source alpha and translucency run from 0 to 255. Dividing by this gives a factor from 0
        /// to 1, for example 128 / 255 rounds to 0.502.
        /// </summary>
        private const double MAX_TRANSLUCENCY = 255.0;
        /// <summary>
        /// Every translucency factor passes through Math.Round with this many digits, for example 1
        /// / 255 = 0.00392… becomes 0.004 and 200 / 255 = 0.78431… becomes 0.784.
        /// </summary>
        private const int MAX_DECIMALS = 3; //prevents spatial works service from crashing with cryptic 'exceeded maxLength of 5 error'.
        /// <summary>
        /// matchedNamedTable is used as the table name exactly as given, so the caller must pass
        /// the repository path of the table already matched to this source. The returned definition
        /// always has a themeList, which is empty when there are no override sources.
        /// </summary>
        public LabelSourceDefinition GetLabelSourceDefinition(MiProLayerLabelSource labelSource, string matchedNamedTable)
        {
            var tableRepresentation = new Table
                                          {
                                              name = matchedNamedTable
                                          };
            // The base properties are built once before the override loop, and override themes
            // never change them; they only carry their own values or nulls.
            LabelProperties labelProperties = GetLabelProperties(labelSource.LABEL_PROPERTIES);
            var labelSourceDefinition = new LabelSourceDefinition
                                            {
                                                name = labelSource.NAME,
                                                renderable = labelSource.VISIBLE,
                                                table = tableRepresentation,
                                                labelProperties = labelProperties,
                                                namedResourceType = ResourceType.NamedFeatureLabelSource
                                            };
            // Zoom max is passed before zoom min, the same argument order used for layer zoom
            // constraints, so swapping them would invert the range.
            if (labelSource.VISIBLE_LABEL_RANGE_ENABLED)
            {
                labelSourceDefinition.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(labelSource.VISIBILITY_ZMAX,
                                                                                                        labelSource.VISIBILITY_ZMIN,
                                                                                                        labelSource.ZOOM_UNIT,
                                                                                                        labelSource.USE_SCALE);
            }
            // Themes are added in the same order as LABEL_OVERRIDE_SOURCES, so the output order
            // follows the source order.
            var labelThemeList = new List<LabelTheme>();
            // Each override source becomes one override theme. Any property not edited in the
            // override is set to null so that it falls back to the base label properties.
            foreach (MiProLayerLabelSource overrideSource in labelSource.LABEL_OVERRIDE_SOURCES)
            {
                var styleDefinitionHelper = new StyleDefinitionHelper();
                // The edited flags, position, offset, orientation, alpha and zoom values come from
                // the override info, but font and expression are read from the override source's
                // own LABEL_PROPERTIES.
                MiProLabelOverrideInfo labelOverrideInfo = overrideSource.LABEL_PROPERTIES.GetLabelOverrideInfo();
                var overrideText = new LabelProperties
                                       {
                                           style =
                                               labelOverrideInfo.HAS_FONT_BEEN_EDITED
                                                   ? styleDefinitionHelper
                                                         .BuildTextStyle(
                                                             overrideSource
                                                                 .LABEL_PROPERTIES
                                                                 .FONT)
                                                   : null,
                                           expression = labelOverrideInfo.HAS_EXPRESSION_BEEN_EDITED ? overrideSource.LABEL_PROPERTIES.EXPRESSION : null
                                       };
                // The POSITION value is parsed by GetAlignment three times, once for each
                // property, and each part is resolved to its enum from the string name with the
                // true flag.
                if (labelOverrideInfo.HAS_POSITION_BEEN_EDITED)
                {
                    // Horizontal alignment and justification both come from the same Horizontal
                    // part of the position.
                    overrideText.horizontalAlignment =
                        StringUtilities
                            .ResolveEnum<HorizontalAlignment>(
                                MiProLayerLabelProperties
                                    .GetAlignment(
                                        labelOverrideInfo
                                            .POSITION)
                                    .Horizontal,
                                true);
                    overrideText.verticalAlignment =
                        StringUtilities
                            .ResolveEnum<VerticalAlignment>(
                                MiProLayerLabelProperties
                                    .GetAlignment(
                                        labelOverrideInfo
                                            .POSITION)
                                    .Vertical,
                                true);
                    overrideText.justification =
                        StringUtilities
                            .ResolveEnum<Justification>(
                                MiProLayerLabelProperties
                                    .GetAlignment(
                                        labelOverrideInfo
                                            .POSITION)
                                    .Horizontal, true);
                }
                else
                {
                    // All three position fields are cleared together, so an override either
                    // replaces the whole alignment or inherits all of it.
                    overrideText.horizontalAlignment = null;
                    overrideText.verticalAlignment = null;
                    overrideText.justification = null;
                }
                if (labelOverrideInfo.HAS_OFFSET_BEEN_EDITED)
                {
                    // A single offset value is used for both x and y.
                    overrideText.xOffset = labelOverrideInfo.OFFSET;
                    overrideText.yOffset = labelOverrideInfo.OFFSET;
                }
                else
                {
                    overrideText.xOffset = null;
                    overrideText.yOffset = null;
                }
                // ALLOW_OVERLAP is copied as-is when edited, otherwise the base overlap setting
                // applies.
                if (labelOverrideInfo.HAS_ALLOW_OVERLAP_BEEN_EDITED)
                {
                    overrideText.allowOverlap = labelOverrideInfo.ALLOW_OVERLAP;
                }
                else
                {
                    overrideText.allowOverlap = null;
                }
                // The partial-objects flag of the override is mapped to allowOutOfView, the same
                // target the base properties fill from ALLOW_OUTOFVIEW.
                if (labelOverrideInfo.HAS_LABEL_PARTIAL_OBJECTS_BEEN_EDITED)
                {
                    overrideText.allowOutOfView = labelOverrideInfo.LABEL_PARTIAL_OBJECTS;
                }
                else
                {
                    overrideText.allowOutOfView = null;
                }
                // True maps to ALL and false to NEITHER, the same two-way mapping used for the
                // base properties, so no other AllowDuplicate value is ever produced.
                if (labelOverrideInfo.HAS_ALLOW_DUPLICATES_BEEN_EDITED)
                {
                    overrideText.allowDuplicate = labelOverrideInfo.ALLOW_DUPLICATES
                                                      ? AllowDuplicate.ALL
                                                      : AllowDuplicate.NEITHER;
                }
                else
                {
                    overrideText.allowDuplicate = null;
                }
                
                    // Recalculation type and reference geometry are never overridden.
                    overrideText.recalculationType = null;
                
                    overrideText.referenceGeometry = null;
                
                // Angle and orientation type are both taken from one getOrientation result. An
                // orientation code outside the three handled values gives nulls here too, the same
                // as an unedited orientation.
                if (labelOverrideInfo.HAS_ORIENTATION_BEEN_EDITED)
                {
                    Orientation orientation = getOrientation(labelOverrideInfo.ORIENTATION);
                    overrideText.angle = orientation.Angle;
                    overrideText.labelRelativeOrientation = orientation.OrientationType;
                }
                else
                {
                    overrideText.angle = null;
                    overrideText.labelRelativeOrientation = null;
                }
                // ALPHA is scaled the same way as the base translucency, for example an ALPHA of
                // 64 gives 64 / 255 = 0.25098…, stored as 0.251, while 255 gives 1.0.
                if (labelOverrideInfo.HAS_ALPHA_BEEN_EDITED)
                {
                    overrideText.translucencyFactor = System.Math.Round(labelOverrideInfo.ALPHA / MAX_TRANSLUCENCY, MAX_DECIMALS);
                }
                else
                {
                    overrideText.translucencyFactor = null;
                }
                // Zoom values come from the override info even when no range was set there, so the
                // constraint list holds whatever defaults that info carries.
                var overrideTheme = new LabelOverrideTheme();
                // Unlike the base source, override themes always get a visibility constraint list,
                // whether or not a zoom range is enabled.
                overrideTheme.visibilityConstraintList = StubbUtils.AddVisibilityConstraintList(labelOverrideInfo.ZOOM_MAX, labelOverrideInfo.ZOOM_MIN, labelOverrideInfo.ZOOM_UNIT, labelOverrideInfo.USE_SCALE);
                overrideTheme.labelProperties = overrideText;
                labelThemeList.Add(overrideTheme);
            }
            // The list is wrapped and assigned even when it is empty, so consumers can rely on
            // themeList being present.
            LabelThemeList themeList = new LabelThemeList
                                                                             {
                                                                                 labelTheme =
                                                                                     labelThemeList
                                                                             };
            labelSourceDefinition.themeList = themeList;
            return labelSourceDefinition;
        }

        /// <summary>
        /// Builds the base label properties. Enum values are resolved from their string names, with
        /// the true flag passed to ResolveEnum.
        /// </summary>
        private LabelProperties GetLabelProperties(MiProLayerLabelProperties labelProperties)
        {
            // Unlike the override path, every base property is filled here, and only the
            // orientation pair can end up null.
            var styleDefinitionHelper = new StyleDefinitionHelper();
            var properties = new LabelProperties
                                 {
                                     expression = labelProperties.EXPRESSION,
                                     horizontalAlignment =
                                                             StringUtilities.ResolveEnum<HorizontalAlignment>
                                                             (labelProperties.HORIZONTAL_ALIGNMENT, true),
                                     verticalAlignment = StringUtilities.ResolveEnum<VerticalAlignment>
                                                             (labelProperties.VERTICAL_ALIGNMENT, true),
                                     justification = StringUtilities.ResolveEnum<Justification>
                                                             (labelProperties.TEXT_JUSTIFICATION, true),
                                     recalculationType = StringUtilities.ResolveEnum<RecalculationType>
                                                             (labelProperties.RECALCULATE_TYPE, true),                                     
                                     allowOverlap = labelProperties.ALLOW_OVERLAP,
                                     allowOutOfView = labelProperties.ALLOW_OUTOFVIEW
                                 };
            // The boolean is turned into ALL or NEITHER, matching the override mapping.
            properties.allowDuplicate = labelProperties.ALLOW_DUPLICATES ? AllowDuplicate.ALL : AllowDuplicate.NEITHER;
            // The same OFFSET value is used for both x and y, so labels are shifted equally on
            // both axes.
            properties.xOffset = labelProperties.OFFSET;
            properties.yOffset = labelProperties.OFFSET;
            properties.style = styleDefinitionHelper.BuildTextStyle(labelProperties.FONT);
            // RELATIVE_ORIENTATION uses the same integer codes that getOrientation compares
            // against MiLabelRelativeOrientationType.
            Orientation orientation = getOrientation(labelProperties.RELATIVE_ORIENTATION);
            properties.angle = orientation.Angle;
            properties.labelRelativeOrientation = orientation.OrientationType;
            // TRANSLUCENCY from 0 to 255 becomes a factor from 0 to 1, for example 128 gives
            // 0.50196…, rounded to 0.502.
            properties.translucencyFactor = System.Math.Round(labelProperties.TRANSLUCENCY / MAX_TRANSLUCENCY, MAX_DECIMALS);
            return properties;
        }

        /// <summary>
        /// Horizontal maps to a fixed angle of 0 radians, while Line and Perpendicular map to a
        /// relative orientation with no angle. Any other value leaves both properties null.
        /// </summary>
        private Orientation getOrientation(int labelPropertiesRelativeOrientation)
        {
            // A new Orientation is created on every call. When the code matches none of the three
            // branches it is returned with no property assigned.
            var orientations = new Orientation();
            if (labelPropertiesRelativeOrientation == (int)MiLabelRelativeOrientationType.Horizontal)
            {
                orientations.Angle = new Angle
                                         {
                                             value = 0,
                                             uom = AngularUnit.RADIAN
                                         };
                // The Horizontal case sets an explicit zero angle and leaves the type empty, so
                // the label keeps a fixed orientation instead of following the geometry.
                orientations.OrientationType = null;
            }
            else if (labelPropertiesRelativeOrientation == (int)MiLabelRelativeOrientationType.Line)
            {
                    // Line and Perpendicular leave the angle empty, so the orientation type alone
                    // decides placement: Line becomes PARALLEL and Perpendicular becomes
                    // FOLLOW_PATH.
                    orientations.Angle = null;
                    orientations.OrientationType = LabelRelativeOrientationType.PARALLEL; 
            }
            else if (labelPropertiesRelativeOrientation == (int)MiLabelRelativeOrientationType.Perpendicular)
            {
                orientations.Angle = null;
                    orientations.OrientationType = LabelRelativeOrientationType.FOLLOW_PATH; 
                }
            // Callers read Angle and OrientationType straight from this object, so whatever this
            // method leaves unset is passed on to the label properties unchanged.
            return orientations;
        }
    }
}
