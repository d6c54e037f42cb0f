/*
 * Compiles an infix expression string into a CompiledExpression using the shunting-yard method.
 * SimpleTokeniser splits the text into symbols, quoted strings, whitespace runs and words. Each
 * piece is looked up first in the operator registry, then tested as a literal value, then taken as
 * a variable. Operands go straight to the output list, while operators and parentheses wait on a
 * stack ordered by precedence. Whatever remains on the stack is appended at the end, giving the
 * postfix token array.
 */
using System;
using System.Collections.Generic;

using Notation = TaxiTabletUniversal.Core.ClientProtocol.Expression.Notation;
using SimpleTokeniser = TaxiTabletUniversal.Core.ClientProtocol.Expression.SimpleTokeniser;
using CompiledExpression = TaxiTabletUniversal.Core.ClientProtocol.Expression.CompiledExpression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public class InfixNotation : Notation
    {
        public InfixNotation() { }

        public override IExpression Compile(String expression, IVariableProvider variables, OperatorRegistry operators)
        {
            if (expression == null)
                throw new NullReferenceException("Expression is Null");

            // use the Shunting-Yard algorithm to convert infix to postfix and compile to a parsed expression
            List<Token> parseTree = new List<Token>();
            Stack<Token> stack = new Stack<Token>();

            // The first character of each entry sets the tokeniser mode: '*' takes a run of that
            // character, '?' takes a single symbol, and 'P' takes everything up to the matching
            // closing quote. Longer symbols are listed before their prefixes, so "==" matches
            // before "=", "!=" before "!" and "<=" before "<".
            SimpleTokeniser tokeniser = new SimpleTokeniser(expression, new String[]
            {
                "* ",     // skips spaces and tabs within expressions
                "*\t",
                "?==",    // symbols
                "?=",
                "?!=",
                "?!",
                "?<=",
                "?>=",
                "?>",
                "?<",
                "?(",
                "?)",
                "?,",
                "?+",
                "?-",
                "?*",
                "?&",
                "?^",
                "?/",
                "P\""     // pattern matches quoted strings, including escaped sigils
            });

            foreach (SimpleTokeniser.Token nextToken in tokeniser)
            {
                // Whitespace runs and empty lines come back as blank tokens and are dropped here.
                String token = nextToken.Value.Trim();

                if (token.Length == 0)
                    continue;   // next

                try
                {
                    if (token == "(")
                    {
                        // the left parenthesis doesn't have an Execute method that does anything as it is a highler order operator so just push it onto the stack
                        stack.Push(new Notation.LeftParenthesisToken(nextToken.Row, nextToken.Col));
                    }
                    else if (token == ")")
                    {
                        // Pops operators to the output until the matching "(", which is then
                        // discarded. With no "(" on the stack, Peek eventually throws and the
                        // catch reports the ")".
                        while (!(stack.Peek() is Notation.LeftParenthesisToken))
                        {
                            parseTree.Add(stack.Pop());
                        }
                        stack.Pop();
                    }
                    else if (token == ",")
                    {
                        // A comma flushes the operators of the current argument but leaves the "("
                        // in place. If max is a registered operator, "max(a, b)" compiles to a b
                        // max.
                        while (!(stack.Peek() is Notation.LeftParenthesisToken))
                        {
                            parseTree.Add(stack.Pop());
                        }
                    }
                    else
                    {
                        IOperator op;
                        // The registry is checked before the literal test, so a word registered as
                        // an operator is never read as a value or variable. Keys are matched as
                        // the registry's case setting decides.
                        if (operators.TryGetValue(token, out op))
                        {
                            Notation.OperatorToken operatorToken = new Notation.OperatorToken(op, token, nextToken.Row, nextToken.Col);

                            // push the high precedence operators into the parseTree and left the low precedences ones remain on the stack
                            if (stack.Count > 0)
                            {
                                // A "(" on top is not an OperatorToken, so the as-cast gives null
                                // and the popping stops at an open parenthesis. At "+" in "a * b +
                                // c", "*" (2) >= "+" (0) is popped, giving a b * c +. In "a + b *
                                // c" nothing is popped, giving a b c * +.
                                Notation.OperatorToken top = stack.Peek() as Notation.OperatorToken;
                                // Equal precedence is popped too, so "a - b - c" evaluates as (a - b) - c.
                                while (top != null && top.Precedence >= operatorToken.Precedence)
                                {
                                    // the lowest precedence operator at the top of the stack
                                    parseTree.Add(stack.Pop());
                                    if (stack.Count <= 0)
                                        break;
                                    top = stack.Peek() as Notation.OperatorToken;
                                }
                            }
                            stack.Push(operatorToken);
                        }
                        else
                        {
                            Notation.Token operandToken = null;

                            // Literals such as 5, 2.5, true or a quoted string become ValueTokens,
                            // parsed once here at compile time.
                            if (Notation.ValueToken.IsValue(token))
                            {
                                operandToken = new Notation.ValueToken(token, nextToken.Row, nextToken.Col);
                                parseTree.Add(operandToken);
                            }
                            else if (variables != null)
                            {
                                // A leading '#' is stripped, so "#speed" and "speed" name the same
                                // variable.
                                if (token.StartsWith("#"))
                                    token = token.Substring(1);

                                operandToken = new Notation.VariableToken(token, variables, nextToken.Row, nextToken.Col);
                                parseTree.Add(operandToken);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure for this token, such as Peek on an empty stack, is reported with
                    // its trimmed text and its zero-based row and column.
                    throw new Notation.NotationParseException(token, nextToken.Row, nextToken.Col, e);
                }
            }
            // Remaining operators, and any "(" that was never closed, go to the output. An
            // unclosed "(" throws only when the expression is evaluated.
            while (stack.Count > 0)
            {
                parseTree.Add(stack.Pop());
            }

            return new CompiledExpression(expression, parseTree.ToArray());
        }
    }
}
