/*
 * Holds a compiled expression as an array of tokens in postfix order and evaluates it with a value
 * stack. InfixNotation.Compile builds the array. Evaluate runs each token's Execute in order and
 * pushes the result, so operators pop their operands off the same stack and the last value left is
 * the answer. Failures during evaluation are rethrown as NotationParseException, carrying a
 * token's text and position. The Referenced properties filter the same array by token kind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public class CompiledExpression : IExpression
    {
        #region Fields
        private String _text;
        /// <summary>
        /// Tokens in postfix order: "1 + 2 * 3" is stored as 1, 2, 3, *, +.
        /// </summary>
        private Notation.Token[] _parseTree;
        #endregion

        #region Constructors
        public CompiledExpression(String text, Notation.Token[] parseTree)
        {
            _text = text;
            _parseTree = parseTree;
        }
        #endregion

        #region ToString implemenation
        public override String ToString()
        {
            // Joins the token texts in postfix order, each followed by a space, so "1 + 2" prints
            // as "1 2 + ".
            StringBuilder ret = new StringBuilder();
            foreach (Notation.Token token in _parseTree)
            {
                ret.Append(token.Text);
                ret.Append(" ");
            }
            return ret.ToString();
        }
        #endregion

        #region IExpression implementation
        public object Evaluate()
        {
            // With null, each VariableToken uses the provider it was given at compile time, or the
            // last one passed to an earlier Evaluate.
            return Evaluate(null);
        }

        public object Evaluate(IVariableProvider variables)
        {
            Stack<object> stack = new Stack<object>();
            // Only the first operator token reached is kept. It is the position reported for
            // InvalidOperationException, such as Stack.Pop on an empty stack while an operator
            // gathers its arguments.
            Notation.Token lastOperatorToken = null;
            foreach (Notation.Token token in _parseTree)
            {
                try
                {
                    if (lastOperatorToken == null)
                    {
                        lastOperatorToken = token as Notation.OperatorToken;
                    }
                    stack.Push(token.Execute(stack, variables));
                }
                catch (InvalidOperationException e)
                {
                    string tokenText;
                    int tokenRow;
                    int tokenCol;
                    if (lastOperatorToken != null)
                    {
                        tokenText = lastOperatorToken.Text;
                        tokenRow = lastOperatorToken.Row;
                        tokenCol = lastOperatorToken.Col;
                    }
                    else
                    {
                        // If no operator has been reached yet, the error carries empty text at (0,
                        // 0).
                        tokenText = "";
                        tokenRow = 0;
                        tokenCol = 0;
                    }
                    throw new Notation.NotationParseException(tokenText, tokenRow, tokenCol, e);
                }
                catch (Exception e)
                {
                    // Any other failure is wrapped with the failing token's own text and position.
                    // This includes the NotationParseException an unmatched "(" throws.
                    throw new Notation.NotationParseException(token.Text, token.Row, token.Col, e);
                }
            }
            // Only the top value is returned: "1 2" with no operator leaves 1 and 2 on the stack
            // and yields 2. An empty token array makes this Pop throw InvalidOperationException
            // outside the try, so it is not wrapped.
            return stack.Pop();
        }

        public String Text
        {
            get { return _text; }
        }

        public Notation.VariableToken[] ReferencedVariables
        {
            get
            {
                // Filtered afresh on every read, in postfix order; a variable used twice appears
                // twice.
                return _parseTree.Where(token => token is Notation.VariableToken)
                     .Select(token => (Notation.VariableToken)token)
                     .ToArray();
            }
        }

        public Notation.OperatorToken[] ReferencedOperators
        {
            get
            {
                return _parseTree.Where(token => token is Notation.OperatorToken)
                     .Select(token => (Notation.OperatorToken)token)
                     .ToArray();
            }
        }

        public Notation.ValueToken[] ReferencedValues
        {
            get
            {
                return _parseTree.Where(token => token is Notation.ValueToken)
                     .Select(token => (Notation.ValueToken)token)
                     .ToArray();
            }
        }

        #endregion
    }
}
