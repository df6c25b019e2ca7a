// A small replacement for the QuantityTypes library's Length (not served on NuGet), not that library:
// only the units and operations the add-in calls.
namespace QuantityTypes
{
    /// <summary>
    /// A length, held in metres.
    /// </summary>
    public struct Length
    {
        private readonly double _metres;

        private Length(double metres)
        {
            _metres = metres;
        }

        public static readonly Length Metre = new Length(1);
        public static readonly Length Millimetre = new Length(0.001);
        public static readonly Length Centimetre = new Length(0.01);
        public static readonly Length Kilometre = new Length(1000);
        public static readonly Length Inch = new Length(0.0254);
        public static readonly Length Foot = new Length(0.3048);
        public static readonly Length Yard = new Length(0.9144);
        public static readonly Length Mile = new Length(1609.344);
        public static readonly Length NauticalMile = new Length(1852);
        /// <summary>US survey foot: 1200/3937 m.</summary>
        public static readonly Length SurveyFeet = new Length(1200.0 / 3937.0);
        /// <summary>Gunter's chain: 66 ft.</summary>
        public static readonly Length Chains = new Length(20.1168);
        /// <summary>16.5 ft.</summary>
        public static readonly Length Rods = new Length(5.0292);
        /// <summary>A hundredth of a chain: 0.66 ft.</summary>
        public static readonly Length Links = new Length(0.201168);
        /// <summary>1/6 inch.</summary>
        public static readonly Length Picas = new Length(0.0254 / 6);
        /// <summary>1/72 inch.</summary>
        public static readonly Length Points = new Length(0.0254 / 72);

        public static Length operator *(double value, Length unit) => new Length(value * unit._metres);

        /// <summary>
        /// This length as a number of the given unit.
        /// </summary>
        public double ConvertTo(Length unit) => _metres / unit._metres;
    }
}
