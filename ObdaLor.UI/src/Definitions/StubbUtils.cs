/*
 * Static helpers that build the small request objects the theme builders share: visibility
 * constraints, distances, points with a named CRS, named layers and paper unit names. None of them
 * keeps state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;

namespace ObdaLor.UI.Definitions
{
    public class StubbUtils
    {
        /// <summary>
        /// Returns a list holding exactly one constraint. When useScale is false it is a zoom
        /// constraint with max and min as distances in the given units; otherwise it is a scale
        /// constraint. Callers pass the maximum before the minimum.
        /// </summary>
        public static VisibilityConstraintList AddVisibilityConstraintList(double maximunZoom, double minimunZoom, string units, bool useScale)
        {
            IVisibilityConstraint constraint;

            if (!useScale)
            {//it's zoom div
                var maximunZoomDistance = CreateZoom(maximunZoom, units);
                var minimunZoomDistance = CreateZoom(minimunZoom, units);

                constraint = new ZoomVisibilityConstraint { maxZoom = maximunZoomDistance, minZoom = minimunZoomDistance };
            }
            else
            {//it's scale
                // Scale limits are rounded to whole numbers with Math.Round, which by default
                // rounds halves to even: 12500.5 becomes 12500 and 12500.6 becomes 12501.
                maximunZoom = Math.Round(maximunZoom);
                minimunZoom = Math.Round(minimunZoom);
                constraint = new ScaleVisibilityConstraint { maxScale = maximunZoom, minScale = minimunZoom };
            }

            var visibilityConstraints = new List<IVisibilityConstraint> { constraint };

            var visibilityConstraintList = new VisibilityConstraintList { visibilityConstraint = visibilityConstraints };

            return visibilityConstraintList;
        }

        /// <summary>
        /// The units string is stored exactly as given, with no conversion.
        /// </summary>
        public static Distance CreateZoom(double value, string units)
        {
            var zoom = new Distance
            {
                value = value,
                uom = units
            };

            return zoom;
        }

        /// <summary>
        /// The point carries a CRS of type "name" built from coordsys, with its coordinates stored
        /// in x, y order.
        /// </summary>
        public static Point CreatePoint(string coordsys, double x, double y)
        {
            var properties = new Properties { name = coordsys };

            var cs = new CRS { type = "name", properties = properties };

            var point = new Point
            {
                type = "Point",
                crs = cs,
                coordinates = new double[] { x, y }
            };

            return point;
        }

        public static NamedLayer CreateNamedLayer(string description, bool renderable, string name)
        {
            var entry = new NamedLayer
            {
                description = description,
                renderable = renderable,
                name = name
            };

            return entry;
        }

        /// <summary>
        /// Matching ignores case, so "CM" and "cm" both give CENTIMETER. Null, empty and unlisted
        /// units all give INCH.
        /// </summary>
        public static string CastToPaperUnits(string unit)
        {
            if (!string.IsNullOrEmpty(unit))
            {
                switch (unit.ToLowerInvariant())
                {
                    case "cm":
                        return "CENTIMETER";
                    case "in":
                        return "INCH";
                    case "mm":
                        return "MILLIMETER";
                    case "pt":
                        return "POINT";
                    case "pica":
                        return "PICA";
                }
            }

            return "INCH";
        }
    }
}
