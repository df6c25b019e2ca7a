using System.Collections.Generic;
using ObdaLor.Common.Utils;

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Helpers for values the host returns as text.
    /// </summary>
    public static class StringsHelper
    {
        /// <summary>
        /// Returns the index of the largest bound, or -1 for an empty list. Bounds of numeric
        /// expressions are compared as numbers; others (text, dates as yyyymmdd) as text. The first
        /// of equal bounds wins.
        /// </summary>
        public static int GetIndexOfRangeWithMaximumUpperValue(int expressionType, List<string> upperBounds)
        {
            var index = -1;
            for (var i = 0; i < upperBounds.Count; i++)
            {
                if (index < 0 || Compare(expressionType, upperBounds[i], upperBounds[index]) > 0)
                {
                    index = i;
                }
            }
            return index;
        }

        private static int Compare(int expressionType, string first, string second)
        {
            switch (expressionType)
            {
                case MapBasicConstants.COL_TYPE_DECIMAL:
                case MapBasicConstants.COL_TYPE_INTEGER:
                case MapBasicConstants.COL_TYPE_SMALLINT:
                case MapBasicConstants.COL_TYPE_FLOAT:
                case MapBasicConstants.COL_TYPE_LONG:
                    return TypesUtils.GetDouble(first).CompareTo(TypesUtils.GetDouble(second));
                default:
                    return string.CompareOrdinal(first, second);
            }
        }
    }
}
