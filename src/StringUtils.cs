/*
 * Static string helpers for extracting numbers, joining lists, collapsing whitespace, safe
 * formatting, and quote-aware splitting and searching. The quote-aware methods share QuotePairs,
 * which pairs successive double-quote characters by position. A separator or match falling in such
 * a pair counts as quoted. A trailing unmatched quote opens no pair, so text after it counts as
 * unquoted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace UtilityClassLibrary
{
    public static class StringUtils
    {

        /// <summary>
        /// Matches only strings of one or more digits; in .NET, \d also matches non-ASCII decimal
        /// digits.
        /// </summary>
        private static Regex _isNumber = new Regex(@"^\d+$");

        /// <summary>
        /// Converts the text after the last occurrence of sKey, so "Run12" with "Run" gives 12.
        /// Returns -1 when the key is absent. "Run12a" or an empty remainder throws
        /// FormatException.
        /// </summary>
        public static int ExtractNumber(string sBuff, string sKey)
        {
            int n = sBuff.LastIndexOf(sKey);

            if (n != -1)
            {
                return Convert.ToInt32(sBuff.Substring(n + sKey.Length));
            }

            return -1;
        }

       
        /// <summary>
        /// No sign or spaces are allowed, so "-5" and "" both give false.
        /// </summary>
        public static bool IsInteger (string theValue) {
            Match m = _isNumber.Match(theValue);

            return m.Success;
        }

        /// <summary>
        /// Splits on every non-digit and rejoins, so "a1b23" becomes "123".
        /// </summary>
        public static string ExtractNumbers(string expr)
        {
            return string.Join(null, System.Text.RegularExpressions.Regex.Split(expr, @"[^\d]"));
        }

        /// <summary>
        /// "TRUE" and "ENABLED" match in any case; "1" must match exactly.
        /// </summary>
        public static bool IsEnabled(string sBuff)
        {
            string sBuffUpper = sBuff.ToUpper();
            if (sBuffUpper.Equals("TRUE") || sBuff.Equals("1") || sBuffUpper.Equals("ENABLED"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends the delimiter after each item, then strips the last one. For example, [1, 2]
        /// with ", " gives "1, 2". An empty list gives "".
        /// </summary>
        public static string Format<T>(List<T> asObjs, string sDelimChar)
        {
            string sBuff = "";
            foreach (T obj in asObjs)
            {
                sBuff += obj.ToString() + sDelimChar;
            }

            if (sBuff.Length >= (sDelimChar.Length))
            {
                sBuff = sBuff.Remove(sBuff.Length - sDelimChar.Length);
            }

            return sBuff;
        }

        /// <summary>
        /// Same joining rule as the list overload, for arrays.
        /// </summary>
        public static string Format(object[] asObjs, string sDelimChar)
        {
            string sBuff = "";
            for(int n = 0; n < asObjs.Length; n++)
            {
                sBuff += asObjs[n].ToString() + sDelimChar;
            }

            if (sBuff.Length >=  (sDelimChar.Length))
            {
                sBuff = sBuff.Remove(sBuff.Length - sDelimChar.Length);
            }

            return sBuff;
        }

        // Collapse the whitespace between words to single spaces
        public static string Prepare(string inputString)
        {
            string trimString = RemoveWhitespace(inputString).Trim();
            return trimString;
        }

        /// <summary>
        /// Despite the name, single spaces remain between words, so "a \t b\n" gives "a b".
        /// Whitespace characters missing from this split list are left in place.
        /// </summary>
        public static string RemoveWhitespace(string inputString)
        {
            StringBuilder returnString = new StringBuilder();

            string [] tokens =
                inputString.Split(new char[] { ' ', '\n', '\t', '\r', '\f', '\v' },
                    StringSplitOptions.RemoveEmptyEntries);

            int numTokens = tokens.Length;
            for (int i = 0; i < numTokens; ++i)
            {
                returnString.AppendFormat("{0} ", tokens[i]);
            }

            // Trim drops the space appended after the last token.
            return returnString.ToString().Trim();
        }
        
        //This is mainly here to centralize using a StringBuilder
        public static string GetFormatted(string format, params object[] args) {
            StringBuilder output = new StringBuilder();

            // A null format yields a fixed message instead of throwing; a malformed format still
            // throws FormatException.
            if (format == null)
            {
                output.Append("Null Format in Reporter - check Resource Manager Strings");
            }
            else
            {
                output.AppendFormat(format, args);
            }
            return output.ToString();
        }

        public static string GetFormatted(string format, object arg0)
        {
            StringBuilder output = new StringBuilder();

            if (format == null)
            {
                output.Append("Null Format in Reporter - check Resource Manager Strings");
            }
            else
            {
                output.AppendFormat(format, arg0);
            }
            return output.ToString();
        }

        /// <summary>
        /// Holds the indexes of one opening quote and the quote that closes it.
        /// </summary>
        private class QuotePairs
        {
            private int quoteStart;
            private int quoteEnd;

            public int Start { get { return quoteStart; } }
            public int End { get { return quoteEnd; } }

            public QuotePairs(int start, int end)
            {
                quoteStart = start;
                quoteEnd = end;
            }


            // creates a list of START and END quote indexes.
            public static List<QuotePairs> GetQuotePairs(string inputString)
            {
                int startQuote = -1;
                List<QuotePairs> quotePairs = new List<QuotePairs>();

                for (int i = 0; i < inputString.Length; ++i)
                {
                    if (inputString[i] == '\"')
                    {
                        // Quotes pair in order: first with second, third with fourth. In a"b"c"d
                        // the pair is (1, 3), and the quote at 5 stays unpaired.
                        if (startQuote > -1)
                        {
                            quotePairs.Add(new QuotePairs(startQuote, i));
                            startQuote = -1;
                        }
                        else
                        {
                            startQuote = i;
                        }
                    }
                }

                return quotePairs;
            }
        }

        /// <summary>
        /// The comparison is strict, so the quote characters themselves count as outside. In a"b"c,
        /// index 2 is inside, while 1 and 3 are not.
        /// </summary>
        public static bool IsInQuotePair(string inputString, int index) {
            bool inRange = false;
            List<QuotePairs> quotePairs = QuotePairs.GetQuotePairs(inputString);

            foreach (QuotePairs qp in quotePairs) {
                if (index > qp.Start && index < qp.End) {
                    inRange = true;
                    break;
                }
            }
            return inRange;
        }

        /// <summary>
        /// Splits on separators outside quote pairs and strips every quote character from each
        /// token. A separator on a quote index counts as quoted. For example, a,"b,c",d has the
        /// pair (2, 6), so the comma at 4 is skipped and the result is a, b,c and d.
        /// </summary>
        public static string[] TokeniseUnquoted(string inputString, char separator) {
            List<QuotePairs> quotePairs = QuotePairs.GetQuotePairs(inputString);
            List<string> returnList = new List<string>();

            int lastChar = 0;
            bool foundInIndex;
            for (int i = 0; i < inputString.Length; ++i) {
                if (inputString[i] == separator) {
                    foundInIndex = false;
                    foreach (QuotePairs qp in quotePairs) {
                        if (i >= qp.Start && i <= qp.End) {
                            foundInIndex = true;
                            break;
                        }
                    }
                    if (!foundInIndex) {
                        string tok = inputString.Substring(lastChar, i - lastChar);
                        tok = Remove(tok, "\"");
                        returnList.Add(tok);
                        lastChar = i + 1;
                    }
                }
                else if (i == (inputString.Length - 1)) {
                    // The final token is added only after an unquoted separator has been seen.
                    // Input with no such separator returns an empty array, and a trailing
                    // separator adds no empty token.
                    if (lastChar > 0) {
                        string lastToken = inputString.Substring(lastChar, (i + 1) - lastChar);
                        lastToken = Remove(lastToken, "\"");
                        returnList.Add(lastToken);
                    }
                }
            }
            return returnList.ToArray();
        }

        /// <summary>
        /// Returns true when any occurrence starts outside all quote pairs; an occurrence starting
        /// on a quote character counts as quoted. For "x" x, searching "x" skips index 1 inside the
        /// pair (0, 2) and finds index 4.
        /// </summary>
        public static bool ContainsUnquoted(string searchString, string substring) {
            bool foundInString = searchString.Contains(substring);
            bool returnVal = false;
            int searchOffset = 0;

            List<QuotePairs> quotePairs = QuotePairs.GetQuotePairs(searchString);

            if (foundInString) {
                // With no pairs, the Contains check above already settles the answer.
                if ( quotePairs.Count == 0 ) {
                    return true;
                }

                do {
                    int foundAt = searchString.IndexOf(substring, searchOffset);
                    // The search ends when no occurrence remains past the offset.
                    if (searchOffset >= searchString.Length || foundAt == -1) {
                        foundInString = false;
                        break;
                    }

                    bool foundMatch = false;

                    foreach (QuotePairs qp in quotePairs) {
                        if (foundAt >= qp.Start && foundAt <= qp.End) {
                            foundMatch = true;
                            break;
                        }
                    }

                    if (!foundMatch) {
                        returnVal = true;
                        foundInString = false;
                        break;
                    }

                    // Resuming after the whole match means overlapping occurrences are not
                    // examined, so in "aaa" only the one at index 0 is checked for "aa".
                    searchOffset = foundAt + substring.Length;
                }
                while (foundInString);
            }

            return returnVal;
        }
        /// <summary>
        /// Repeatedly removes the first occurrence from the start, so removals that form new
        /// matches are removed too: "aabb" minus "ab" becomes "ab", then "".
        /// </summary>
        public static string Remove(string inputString, string substring) {
            int offset = -1;
            do
            {
                if (!inputString.Contains(substring)) break;
                offset = inputString.IndexOf(substring);
                inputString = inputString.Remove(offset, substring.Length);

            } while (offset >= 0);

            return inputString;
        }
    }
}
