/*
 * Splits text into tokens with zero-based row and column positions, driven by separator patterns
 * whose first character sets the mode. '*' gathers a run of the repeated string, 'P' gathers text
 * between two occurrences of the string, and anything else yields the separator text itself. Other
 * text on one line, up to the next separator, forms a word. The class enumerates itself: MoveNext
 * advances shared row and column state and Current holds the last token. A second foreach
 * therefore continues where the first stopped unless Reset is called.
 */
using System;
using System.Collections;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public class SimpleTokeniser : IEnumerator
    {
        private String[] _expression;
        private String[] _seperators;
        private Token _current;
        private int _row;
        private int _col;

        public SimpleTokeniser(String expression)
            : this(expression, new string[] { "* ", "*\t" })
        {
        }

        public SimpleTokeniser(String expression, string[] seperators)
        {
            _seperators = seperators;
            // Lines are split on newline after carriage returns are dropped, and a word never
            // spans a line break.
            _expression = expression.Replace("\r", "").Split('\n');
            _row = 0;
            _col = 0;
        }

        public IEnumerator GetEnumerator()
        {
            return this;
        }

        public bool MoveNext()
        {
            if (!HasMore())
                return false;

            StringBuilder sb = new StringBuilder();
            int startRow = _row;
            int startCol = _col;
            // Only peeks; the branches below do the consuming.
            String seperator = IsSeperatorThenGet();
            if (seperator != null)
            {
                if (seperator.StartsWith("*"))
                {
                    // For a run of three spaces, each pass matches "* " again and consumes one
                    // space, giving one three-space token.
                    while (IsSeperatorThenGet() == seperator)
                    {
                        sb.Append(NextToken(seperator.Length - 1));
                    }
                }
                else if (seperator.StartsWith("P"))
                {
                    // Consumes the opening quote, then one character at a time until the closing
                    // quote, which is kept too. A quoted "a b" becomes a single token with its
                    // quotes.
                    sb.Append(NextToken(1));
                    while (IsSeperatorThenGet() != seperator)
                    {
                        sb.Append(NextToken(seperator.Length - 1));
                    }
                    sb.Append(NextToken(1));
                }
                else
                {
                    sb.Append(NextToken(seperator.Length - 1));
                }
            }
            else
            {
                sb.Append(NextToken(1));
                // The row check ends a word at line end, because NextToken moves to the next row
                // after a line's last character. "ab" newline "cd" gives ab at (0, 0) and cd at
                // (1, 0).
                while (HasMore() && _row == startRow && IsSeperatorThenGet() == null)
                {
                    sb.Append(NextToken(1));
                }
            }

            _current = new SimpleTokeniser.Token(sb.ToString(), startRow, startCol);
            return true;
        }

        public void Reset()
        {
            // Only rewinds the position; Current keeps the last token until the next MoveNext.
            _row = 0;
            _col = 0;
        }

        public class Token
        {
            public String Value { get; }
            public int Row { get; }
            public int Col { get; }

            public Token(String value, int row, int col)
            {
                Value = value;
                Row = row;
                Col = col;
            }
        }

        #region private methods

        private string IsSeperatorThenGet()
        {
            // Returns the first pattern whose text, minus its mode character, appears at the
            // current position, so list order decides between overlapping patterns.
            for (int i = 0; i < _seperators.Length; ++i)
            {
                string test = _seperators[i].Substring(1);
                if (PeekToken(test.Length) == test)
                {
                    return _seperators[i];
                }
            }
            return null;
        }

        private bool HasMore()
        {
            return _row < _expression.Length;
        }

        private String NextToken(int length)
        {
            // An empty line yields an empty string and moves on to the next row.
            if (_expression[_row].Length == 0)
            {
                _col = 0;
                ++_row;
                return "";
            }
            String result = _expression[_row].Substring(_col, length);
            // Advances the column within the line, or else wraps to the start of the next row.
            if (_col + length < _expression[_row].Length)
            {
                _col += length;
                return result;
            }
            _col = 0;
            ++_row;
            return result;
        }

        private String PeekToken(int length)
        {
            if (_row >= _expression.Length)
                return null;
            // Returns null near the end of a line or past the last row, so no pattern matches
            // there.
            if (_col + length > _expression[_row].Length)
                return null;
            return _expression[_row].Substring(_col, length);
        }

        #endregion

        public object Current
        {
            get { return _current; }
        }
    }
}
