/*
 * Works on text split only at '\n'. It counts lines, turns an index into a 1-based column, and
 * cuts out the whole lines around a match, widened by optional counts of lines before and after.
 * GetMatchContextString returns those lines unchanged, while GetReplacementContextString puts a
 * replacement string in place of the characters from startIndex up to endIndex. Both widen the
 * range by stepping over one newline per extra line and stop at the ends of the text.
 */
using System;
using System.Text.RegularExpressions;

namespace RegexFindAndReplace
{
    class MatchContextUtils
    {
        private const char NEW_LINE_CHARACTOR = '\n';

        public static bool HasMultipleLines(string source)
        {
            return GetLineCount(source) > 1;
        }

        public static int GetLineCount(string source)
        {
            // Stops one character short of the end, so this overload and HasMultipleLines ignore a
            // trailing newline: "a\n" gives 1 line, "a\nb" gives 2.
            return GetLineCount(source, source.Length - 1);
        }

        public static int GetLineCount(string source, int endIndex)
        {
            int lineCount = 1;

            // Null or empty text counts as one line; otherwise each '\n' among the first endIndex
            // characters (the one at endIndex excluded) adds a line.
            if (!(source == null || source.Length == 0))
            {
                lineCount = Regex.Matches(source.Substring(0, endIndex), NEW_LINE_CHARACTOR.ToString()).Count + 1;
            }

            return lineCount;
        }

        public static string GetMatchContextString(string source, int startIndex, int endIndex)
        {
            return GetMatchContextString(source, startIndex, endIndex, 0, 0);
        }

        public static string GetMatchContextString(string source, int startIndex, int endIndex, int matchContextBeforeLineCount, int matchContextAfterLineCount)
        {
            string matchContextString = string.Empty;

            // The context begins after the nearest newline at or before startIndex, or at index 0
            // when there is none; a newline at startIndex itself makes the context begin right
            // after it.
            int matchContextStartIndex = source.LastIndexOf(NEW_LINE_CHARACTOR, startIndex);

            if (matchContextStartIndex < 0)
            {
                matchContextStartIndex = 0;
            }

            if (matchContextBeforeLineCount > 0 && matchContextStartIndex > 0)
            {
                // Each pass moves back past one more newline; reaching the first line, or a
                // newline at index 0, pins the start at 0 and ends the loop.
                for (int i = 1; i <= matchContextBeforeLineCount && matchContextStartIndex > 0; i++)
                {
                    int currentIndex = source.LastIndexOf(NEW_LINE_CHARACTOR, matchContextStartIndex - 1);

                    if (currentIndex > 0)
                    {
                        matchContextStartIndex = currentIndex;
                    }
                    else
                    {
                        matchContextStartIndex = 0;
                    }
                }
            }

            // The context runs to the first newline at or after endIndex and includes it; with
            // none, it runs to the last character.
            int matchContextEndIndex = source.IndexOf(NEW_LINE_CHARACTOR, endIndex);
            if (matchContextEndIndex < 0)
            {
                matchContextEndIndex = source.Length - 1;
            }

            if (matchContextAfterLineCount > 0 && matchContextEndIndex < source.Length)
            {
                // Once the end sits on the last character, further passes find no newline and
                // leave it there.
                for (int i = 1; i <= matchContextAfterLineCount  && matchContextEndIndex < source.Length; i++)
                {
                    int currentMatchContextEndIndex = source.IndexOf(NEW_LINE_CHARACTOR, matchContextEndIndex + 1);

                    if (currentMatchContextEndIndex > 0)
                    {
                        matchContextEndIndex = currentMatchContextEndIndex;
                    }
                    else
                    {
                        matchContextEndIndex = source.Length - 1;
                    }
                }
            }

            // A start of 0 means no newline is skipped, so text is taken from index 0 inclusive;
            // otherwise it begins one past the newline. Example: in "ab\ncd\nef" with startIndex 3
            // and endIndex 4 the bounds are 2 and 5, giving "cd\n"; one line before moves the
            // start to 0, giving "ab\ncd\n".
            if (matchContextStartIndex == 0)
            {
                matchContextString = source.Substring(0, matchContextEndIndex - matchContextStartIndex + 1);
            }
            else
            {
                matchContextString = source.Substring(matchContextStartIndex + 1, matchContextEndIndex - matchContextStartIndex);
            }

            return matchContextString;
        }

        public static string GetReplacementContextString(string source, int startIndex, int endIndex, string replacement, int matchContextBeforeLineCount, int matchContextAfterLineCount)
        {
            string matchContextString = string.Empty;

            int matchContextStartIndex = source.LastIndexOf(NEW_LINE_CHARACTOR, startIndex);

            if (matchContextStartIndex < 0)
            {
                matchContextStartIndex = 0;
            }

            if (matchContextBeforeLineCount > 0 && matchContextStartIndex > 0)
            {
                for (int i = 1; i <= matchContextBeforeLineCount && matchContextStartIndex > 0; i++)
                {
                    int currentIndex = source.LastIndexOf(NEW_LINE_CHARACTOR, matchContextStartIndex - 1);

                    if (currentIndex > 0)
                    {
                        matchContextStartIndex = currentIndex;
                    }
                    else
                    {
                        matchContextStartIndex = 0;
                    }
                }
            }

            // Here the end is exclusive and falls back to the text length, so the closing newline
            // is left out of the result.
            int matchContextEndIndex = source.IndexOf(NEW_LINE_CHARACTOR, endIndex);
            if (matchContextEndIndex < 0)
            {
                matchContextEndIndex = source.Length;
            }

            if (matchContextAfterLineCount > 0 && matchContextEndIndex < source.Length)
            {
                for (int i = 1; i <= matchContextAfterLineCount && matchContextEndIndex < source.Length; i++)
                {
                    int currentMatchContextEndIndex = source.IndexOf(NEW_LINE_CHARACTOR, matchContextEndIndex + 1);

                    if (currentMatchContextEndIndex > 0)
                    {
                        matchContextEndIndex = currentMatchContextEndIndex;
                    }
                    else
                    {
                        matchContextEndIndex = source.Length;
                    }
                }
            }

            if (matchContextStartIndex == 0)
            {
                // The replacement stands in for the characters from startIndex up to endIndex, and
                // the character at endIndex is kept. With "ab\ncd\nef", startIndex 3, endIndex 4
                // and replacement "X", the result is "Xd".
                matchContextString = string.Format("{0}{1}{2}", source.Substring(0, startIndex), replacement, source.Substring(endIndex, matchContextEndIndex - endIndex)); 
            }
            else
            {
                matchContextString = string.Format("{0}{1}{2}", source.Substring(matchContextStartIndex + 1, startIndex - matchContextStartIndex - 1), replacement, source.Substring(endIndex, matchContextEndIndex - endIndex));
            }

            return matchContextString;
        }

        public static int GetPositionInLine(string source, int absolutePosition)
        {
            int positionInLine = 0;

            int lastNewLinePosition = source.LastIndexOf(NEW_LINE_CHARACTOR, absolutePosition);

            if (lastNewLinePosition == -1)
            {
                positionInLine = absolutePosition + 1;
            }
            else
            {
                // A newline counts as the last column of its own line, so the search restarts
                // before it: in "ab\ncd" index 2 gives column 3 and index 4 gives column 2.
                if (absolutePosition == lastNewLinePosition)
                {
                    lastNewLinePosition = (absolutePosition > 0) ? source.LastIndexOf(NEW_LINE_CHARACTOR, absolutePosition - 1) : -1;
                }
                positionInLine = absolutePosition - lastNewLinePosition;
            }

            return positionInLine;
        }
    }
}
