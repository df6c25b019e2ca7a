/*
 * Rewrites a MapInfo SQL expression so that each MI_CentroidX( and MI_CentroidY( call takes its
 * argument through MI_Transform with a given coordinate system. For example, MI_CentroidX(obj)
 * becomes MI_CentroidX(MI_Transform(obj, 'cs')). MakeExpressionCoordinateSystemAware first
 * replaces the text, then handles each inserted occurrence in turn: the occurrence counter and
 * locator find where it starts, and the parenthesis matcher finds where its argument ends. The
 * helpers are plain string routines with no shared state, so positions are worked out again after
 * every insertion.
 */
#region using

using System.Collections.Generic;
using System.Linq;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Class MiCentroidExpressionNormalizer.
    /// </summary>
    public class MiCentroidExpressionNormalizer
    {
        /// <summary>
        /// Finds the index of closing parenthesis.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="indexOfOpeningParenthesis">Index of the opening parenthesis.</param>
        /// <returns>System.Int32.</returns>
        public static int FindIndexOfClosingParenthesis(string expression, int indexOfOpeningParenthesis)
        {
            // -1 is the result for empty input, for a start at or past the end, and for an opening
            // parenthesis that is never closed.
            var closingParenthesisIndex = -1;
            if (string.IsNullOrEmpty(expression) || indexOfOpeningParenthesis >= expression.Length)
                return closingParenthesisIndex;

            // The stack holds the indexes of parentheses opened since the start, so each ')' pairs
            // with the latest unclosed '('. A match counts only when a ')' pops the start index
            // itself. Example: for "f(a(b)c)" with start 1, index 3 is popped at 5 and index 1 at
            // 7, so 7 is returned.
            var stack = new Stack<int>();
            bool parenthesisOpenerIndexMatched = false;
            for (var i = indexOfOpeningParenthesis; i < expression.Length; i++)
            {
                // The flag is tested at the top of the next pass, so the scan stops just after the
                // matching ')' and closingParenthesisIndex keeps that index.
                if (parenthesisOpenerIndexMatched)
                    break;

                if (expression[i] == '(')
                    stack.Push(i);
                else if (expression[i] == ')')
                {
                    // A ')' with nothing open yields -1, which never equals the start index, so a
                    // stray closer is passed over.
                    var openerIndex = stack.Any() ? stack.Pop() : -1;
                    parenthesisOpenerIndexMatched = (openerIndex == indexOfOpeningParenthesis);

                    // This is set for every ')', inner ones included; the check after the loop
                    // throws it away unless the start parenthesis was matched.
                    closingParenthesisIndex = i;
                }
            }

            // If the character at the start is not '(', or the text ends before it closes, no pop
            // ever equals the start and -1 is returned.
            if (!parenthesisOpenerIndexMatched)
                closingParenthesisIndex = -1;

            return closingParenthesisIndex;
        }

        /// <summary>
        /// Counts the of substring occurrences in A string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="substring">The substring.</param>
        /// <returns>System.Int32.</returns>
        public static int CountOfSubstringOccurrencesInAString(string str, string substring)
        {
            // Occurrences are counted without overlap: "aaaa" with "aa" gives 2, not 3, because
            // each search resumes after the previous match.
            var count = 0;
            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(substring))
                return count;

            for (var i = 0; i < str.Length;)
            {
                // An ordinal-style search under the invariant culture; -1 means no further match
                // and ends the count.
                i = str.IndexOf(substring, i, System.StringComparison.InvariantCulture);
                if (i == -1)
                    break;

                count++;

                // Skipping the whole match uses the same stepping as
                // PositionIndexOfSubstringOccurrenceInAString, so occurrence numbers from both
                // methods agree.
                i = i + substring.Length;
            }
            return count;
        }

        /// <summary>
        /// Positions the index of substring occurrence in A string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="substring">The substring.</param>
        /// <param name="occurrenceIndex">Index of the occurrence.</param>
        /// <param name="occurrencesCount">The occurrences count.</param>
        /// <returns>System.Int32.</returns>
        public static int PositionIndexOfSubstringOccurrenceInAString(string str, string substring, int occurrenceIndex, int occurrencesCount)
        {
            // Returns the start of the zero-based occurrenceIndex-th match, counted without
            // overlap in the same way as CountOfSubstringOccurrencesInAString.
            var position = -1;
            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(substring))
                return position;

            // occurrencesCount serves only as a bound here: a count of zero or less, or an index
            // at or past it, returns -1 without searching.
            if (occurrencesCount <= 0 || occurrenceIndex >= occurrencesCount)
                return position;


            // From here the parameter is reused as the running number of matches found.
            occurrencesCount = 0;
            for (var i = 0; i < str.Length;)
            {
                // position holds each match start, and becomes -1 once IndexOf finds nothing more;
                // that -1 is then returned.
                position = i = str.IndexOf(substring, i, System.StringComparison.InvariantCulture);
                if (position != -1)
                {
                    occurrencesCount++;
                    // Example: with occurrenceIndex 1, "a.b.c" and ".", the second match stops the
                    // loop and 3 is returned.
                    if (occurrencesCount == occurrenceIndex + 1)
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }

                i = i + substring.Length;
            }
            return position;
        }

        /// <summary>
        /// Makes the mi Pro expression coordinate system aware.
        /// </summary>
        /// <param name="miSqlExpression">The mi Pro SQL expression.</param>
        /// <param name="coordinateSystem">The coordinate system.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static string MakeExpressionCoordinateSystemAware(string miSqlExpression, string coordinateSystem)
        {
            // Empty strings are rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(miSqlExpression))
                throw new System.ArgumentNullException(nameof(miSqlExpression));
            if (string.IsNullOrEmpty(coordinateSystem))
                throw new System.ArgumentNullException(nameof(coordinateSystem));

            // The two arrays pair up by index. Entry 0 rewrites MI_CentroidX and entry 1 rewrites
            // MI_CentroidY, and each replacement keeps the centroid call and opens MI_Transform
            // inside it.
            string[] centroidParts = new string[]{ "MI_CentroidX(", "MI_CentroidY("};
            string[] transformCentroidParts = new string[] { "MI_CentroidX(MI_Transform(", "MI_CentroidY(MI_Transform(" };

            // The X pass runs first, and the Y pass works on miSqlExpression as the X pass left
            // it.
            for (int partIndex=0; partIndex<centroidParts.Length; partIndex++)
            {
                var centroidPart = centroidParts[partIndex];

                if (miSqlExpression.Contains(centroidPart))
                {
                    string substring = transformCentroidParts[partIndex];

                    // Replace rewrites every occurrence at once; each MI_Transform argument list
                    // stays unclosed until the insertion below.
                    var result = miSqlExpression.Replace(centroidPart, substring);

                    // The count is taken once. Each insertion lengthens the text after earlier
                    // occurrences, so on every pass the next occurrence is found again by its
                    // number rather than by a stored index.
                    var substringCount = CountOfSubstringOccurrencesInAString(result, substring);

                    for (var count = 0; count < substringCount; count++)
                    {
                        var positionIndexOfOccurrence = PositionIndexOfSubstringOccurrenceInAString(result, substring, count, substringCount);

                        // From the start of the occurrence, the first search lands on the
                        // parenthesis after the centroid name, and the second on the one after
                        // MI_Transform, whose match ends the original argument.
                        var indexOfOpeningParenthesis = result.IndexOf("(", positionIndexOfOccurrence, System.StringComparison.InvariantCulture); //MI_Transform
                        indexOfOpeningParenthesis = result.IndexOf("(", indexOfOpeningParenthesis + 1, System.StringComparison.InvariantCulture); //MI_CentroidX or MI_CentroidY
                        // Example: in "MI_CentroidX(MI_Transform(obj)", the parenthesis after
                        // MI_Transform matches the final ')', which used to close MI_CentroidX.
                        var indexOfClosingParenthesis = FindIndexOfClosingParenthesis(result, indexOfOpeningParenthesis);
                        if (indexOfClosingParenthesis != -1)
                        {
                            // Inserting before that ')' gives "MI_CentroidX(MI_Transform(obj,
                            // 'cs'))": the new ')' closes MI_Transform and the old one again
                            // closes the centroid call. miSqlExpression takes the rewritten text
                            // only here, so if no argument end is found for any occurrence, the
                            // replacement is dropped.
                            miSqlExpression = result = result.Insert(indexOfClosingParenthesis, ", '" + coordinateSystem + "')");
                        }
                    }
                }
            }
            // An expression containing neither centroid call comes back exactly as given.
            return miSqlExpression;
        }
    }
}
