/*
 * Base for expression notations. It keeps a shared operator registry, caches compiled expressions
 * and defines the token types a compiled expression is made of. Each token's Execute receives the
 * evaluation stack: values and variables return a value, and operators pop their arguments and
 * return the result. Static helpers parse literal text into typed values and rank runtime types
 * with PrecisionOfType. Operators use that ranking to pick a common type for combining their
 * arguments.
 */
using System;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public abstract class Notation
    {
        /// <summary>
        /// Shared by every notation. The Compile overloads without a registry read it at call time,
        /// so replacing it affects later compiles only.
        /// </summary>
        protected static OperatorRegistry _globalOperatorRegistry = StdOperators.OperatorRegistry;
        /// <summary>
        /// Per-instance cache keyed by the lower-cased expression text.
        /// </summary>
        private Dictionary<String, IExpression> _precompiledExpressions = new Dictionary<String, IExpression>();

        #region Properties
        public static OperatorRegistry Operators
        {
            get { return _globalOperatorRegistry; }
            set { _globalOperatorRegistry = value; }
        }
        #endregion

        #region Expression

        public abstract IExpression Compile(String expression, IVariableProvider variables, OperatorRegistry operators);

        public IExpression PreCompile(String expression, IVariableProvider variables, OperatorRegistry operators)
        {
            // The first time we have seen this Expression
            // We must Compile and store it in a Dictionary
            String cleanName = expression.ToLower();
            IExpression exp;
            // On a cache hit, the variables and operators passed now are ignored and the stored
            // expression keeps those from its first compile. "A+B" and "a+b" share one entry.
            if (!_precompiledExpressions.TryGetValue(cleanName, out exp))
            {
                exp = Compile(expression, variables, operators);
                _precompiledExpressions[cleanName] = exp;
            }
            return exp;
        }

        public virtual IExpression Compile(String expression, IVariableProvider variables)
        {
            return Compile(expression, variables, Operators);
        }

        public virtual IExpression Compile(String expression)
        {
            return Compile(expression, null, Operators);
        }

        #endregion
        #region Exceptions

        public class NotationParseException : Exception
        {
            public string Term { get; }
            public int Row { get; }
            public int Col { get; }

            public NotationParseException(string term, int row, int col, string message, Exception innerException) : base(message, innerException)
            {
                Term = term;
                Row = row;
                Col = col;
            }

            public NotationParseException(int row, int col, Exception innerException) : base($"Error Occured ({row}, {col})", innerException)
            {
                Term = "";
                Row = row;
                Col = col;
            }

            public NotationParseException(int row, int col) : base($"Error Occured ({row}, {col})")
            {
                Term = "";
                Row = row;
                Col = col;
            }

            public NotationParseException(string term, int row, int col, string message) : base(message)
            {
                Term = term;
                Row = row;
                Col = col;
            }

            public NotationParseException(string term, int row, int col, Exception innerException) : this(term, row, col, $"Error occured at {term} ({row},{col})", innerException)
            {
            }

            public NotationParseException(string term, int row, int col) : this(term, row, col, $"Error occured at {term} ({row},{col})")
            {
            }

            /// <summary>
            /// formatMessage is a composite format string receiving {0} as the term, {1} as the row
            /// and {2} as the column.
            /// </summary>
            public NotationParseException(string formatMessage, string term, int row, int col) : this(term, row, col, string.Format(formatMessage, term, row, col))
            {

            }
        }

        #endregion

        #region Tokens

        /// <summary>
        /// Row and Col are the zero-based positions SimpleTokeniser reported for the token's text.
        /// </summary>
        public abstract class Token
        {
            public String Text { get; }
            public int Row { get; }
            public int Col { get; }

            public Token(String text, int row, int col)
            {
                Row = row;
                Col = col;
                Text = text;
            }

            public abstract object Execute(Stack<Object> stack, IVariableProvider variables);
        }

        public class LeftParenthesisToken : Token
        {
            public LeftParenthesisToken(int row, int col) : base("(", row, col) { }

            public override object Execute(Stack<Object> stack, IVariableProvider variables)
            {
                // A "(" reaches evaluation only when no ")" closed it, so executing one reports
                // unmatched braces.
                throw new NotationParseException("(", this.Row, this.Col, "None matching Braces");
            }
        }

        public class ValueToken : Token
        {
            public Object Value { get; }

            /// <summary>
            /// True when ConvertFromString yields a non-null value, as for "42", "1.5D" or "true".
            /// Plain words such as "speed" fall back to the null default and so are not values.
            /// </summary>
            public static bool IsValue(String expression)
            {
                return ConvertFromString(expression, null) != null;
            }

            public ValueToken(Object value, int row, int col) : base(value.ToString(), row, col)
            {
                // Text keeps the original spelling, while Value holds the parsed form. The literal
                // "hi" with its quotes keeps them in Text, but Value is the two-letter string hi.
                Value = (value is String) ? ConvertFromString((String)value, null) : value;
            }

            public override object Execute(Stack<Object> stack, IVariableProvider variables)
            {
                return Value;
            }
        }

        public class VariableToken : Token
        {
            /// <summary>
            /// Provider captured at compile time. It is replaced by the provider passed to Execute
            /// whenever that one is non-null.
            /// </summary>
            private IVariableProvider _variables;

            public string Name { get; }

            public Object Value
            {
                // Reads through whichever provider was stored last.
                get { return _variables[this.Name]; }
            }

            public VariableToken(String variableName, IVariableProvider variables, int row, int col) : base(variableName, row, col)
            {
                this.Name = variableName;
                _variables = variables;
            }

            public override object Execute(Stack<Object> stack, IVariableProvider variables)
            {
                // The replacement is kept, so later Value reads and evaluations with a null
                // provider use this provider too.
                if (variables != null)
                    _variables = variables; // replace the variable provider if given declarationb
                return _variables[this.Name];
            }
        }

        public class OperatorToken : Token
        {
            private int _precedence;
            public IOperator Function { get; }

            public OperatorToken(IOperator function, String text, int row, int col) : base(text, row, col)
            {
                this.Function = function;

                // Operators without IOperatorPrecedence keep precedence 0, the same as add and
                // subtract.
                IOperatorPrecedence function2 = function as IOperatorPrecedence;
                if (function2 != null)
                {
                    _precedence = function2.Precedence;
                }
            }

            public override object Execute(Stack<Object> stack, IVariableProvider variables)
            {
                int argc = Function.ParameterCount;
                object[] args = new Object[argc];
                // Pops in reverse, so args[0] is the leftmost operand. For postfix a b -, b is
                // popped first into args[1], giving a - b. Too few values on the stack makes Pop
                // throw InvalidOperationException.
                for (int i = argc - 1; i >= 0; --i)
                {
                    args[i] = stack.Pop();
                }
                return Function.Execute(args);
            }

            // Used for operator Precedence fixing
            public int Precedence
            {
                get { return _precedence; }
            }
        }

        #endregion

        /// <summary>
        /// Converts each argument to the type at the same index with Convert.ChangeType. A value
        /// ChangeType cannot convert throws from there.
        /// </summary>
        public static Object[] ConvertTypes(Object[] args, Type[] types)
        {
            if (args == null)
                throw new NullReferenceException("args is null");
            if (types == null)
                throw new NullReferenceException("types is null");
            if (args.Length != types.Length)
                throw new InvalidOperationException("args length must equal types length");

            Object[] argumentTypes = new Object[args.Length];
            for (int i = 0; i < argumentTypes.Length; ++i)
            {
                argumentTypes[i] = Convert.ChangeType(args[i], types[i]);
            }
            return argumentTypes;
        }

        /// <summary>
        /// Converts every argument to the one given type with Convert.ChangeType.
        /// </summary>
        public static Object[] ConvertTypes(Object[] args, Type type)
        {
            if (args == null)
                throw new NullReferenceException("args is null");

            Object[] argumentTypes = new Object[args.Length];
            for (int i = 0; i < argumentTypes.Length; ++i)
            {
                argumentTypes[i] = Convert.ChangeType(args[i], type);
            }
            return argumentTypes;
        }

        /// <summary>
        /// Parses literal text by its form. Matching uses an upper-cased copy, but the original
        /// text is what gets parsed. Quotes give char or string. The suffixes UL, L, U, F, D, % and
        /// M give ulong, long, uint, float, double, a fraction and decimal. Plain digits give int,
        /// or double when a '.' is present, so "50%" yields 0.5 and "7" yields int 7. Text that
        /// fits a form but fails to parse returns defaultValue: "speed" ends with D,
        /// double.TryParse("spee") fails, and the default comes back.
        /// </summary>
        public static Object ConvertFromString(string s, Object defaultValue)
        {
            Object result = defaultValue;
            string buffer = s.ToUpper();
            if (buffer == "NULL")
            {
                result = null;
            }
            else if (buffer == "TRUE")
            {
                result = true;
            }
            else if (buffer == "FALSE")
            {
                result = false;
            }
            else if (buffer.StartsWith("'") && buffer.EndsWith("'"))
            {
                result = Convert.ToChar(s.Substring(1, s.Length - 2));
            }
            else if (buffer.StartsWith("\"") && buffer.EndsWith("\""))
            {
                result = s.Substring(1, s.Length - 2);
            }
            else if (buffer.EndsWith("UL"))
            {
                // UL is tested before L because "10UL" also ends with L.
                if (ulong.TryParse(s.Substring(0, s.Length - 2), out ulong all))
                    result = all;
            }
            else if (buffer.EndsWith("L"))
            {
                if (long.TryParse(s.Substring(0, s.Length - 1), out long l))
                    result = l;
            }
            else if (buffer.EndsWith("U"))
            {
                if (uint.TryParse(s.Substring(0, s.Length - 1), out uint u))
                    result = u;
            }
            else if (buffer.EndsWith("F"))
            {
                if (float.TryParse(s.Substring(0, s.Length - 1), out float f))
                    result = f;
            }
            else if (buffer.EndsWith("D"))
            {
                if (double.TryParse(s.Substring(0, s.Length - 1), out double d))
                    result = d;
            }
            else if (buffer.EndsWith("%"))
            {
                if (double.TryParse(s.Substring(0, s.Length - 1), out double p))
                    result = p / 100.0;
            }
            else if (buffer.EndsWith("M"))
            {
                if (decimal.TryParse(s.Substring(0, s.Length - 1), out decimal m))
                    result = m;
            }
            else if (buffer.IndexOf(".") == -1)
            {
                // With no '.', only int is tried, so "3000000000" overflows int.TryParse and
                // returns defaultValue rather than a long.
                if (int.TryParse(s, out int i))
                    result = i;
            }
            else if (double.TryParse(s, out double a))
            {
                result = a;
            }
            return result;
        }

        /// <summary>
        /// Null arguments stay null and are not converted; the common type is taken from the
        /// non-null arguments only, so (1, null, 2.5) gives (1.0, null, 2.5).
        /// </summary>
        public static Object[] ConvertToCommonType(Object[] arguments)
        {
            Type type = FindMostPreciseType(Array.FindAll(arguments, argument => argument != null));
            Object[] newArguments = new Object[arguments.Length];
            for (int i = 0; i < arguments.Length; ++i)
            {
                if (arguments[i] != null)
                {
                    newArguments[i] = Convert.ChangeType(arguments[i], type);
                }
            }
            return newArguments;
        }

        /// <summary>
        /// Ranks types for FindMostPreciseType, where a higher value wins. Decimal mixed with
        /// double resolves to double, and null or any unlisted type ranks above all of them.
        /// </summary>
        private enum PrecisionOfType
        {
            Bool = 0,
            Integer = 1,
            Long = 2,
            Float = 3,
            Decimal = 4,
            Double = 5,
            String = 6,
            Object = 7,
        }

        private static PrecisionOfType GetPrecisionOfType(Type type)
        {
            if (type == typeof(int))
                return PrecisionOfType.Integer;
            // uint and ulong share the Long rank with long, but FindMostPreciseType still returns
            // their own type.
            if (type == typeof(long) || type == typeof(ulong) || type == typeof(uint))
                return PrecisionOfType.Long;
            if (type == typeof(float))
                return PrecisionOfType.Float;
            if (type == typeof(decimal))
                return PrecisionOfType.Decimal;
            if (type == typeof(double))
                return PrecisionOfType.Double;
            if (type == typeof(string))
                return PrecisionOfType.String;
            if (type == typeof(bool))
                return PrecisionOfType.Bool;

            return PrecisionOfType.Object;
        }

        private static PrecisionOfType PrecisionOfObjectType(Object o)
        {
            if (o == null)
                return PrecisionOfType.Object;

            PrecisionOfType result = GetPrecisionOfType(o.GetType());
            if (result == PrecisionOfType.String)
            {
                // A string that parses as a literal takes that literal's rank, so "5" ranks as
                // Integer. A quoted or unparseable string stays String.
                Object newObj = ConvertFromString((string)o, o.ToString());
                if (newObj is string)
                    return result;
                result = PrecisionOfObjectType(newObj);
            }
            return result;
        }

        public static Type FindMostPreciseType(Object[] arguments)
        {
            // Starts at bool, so an empty or all-bool array returns typeof(bool).
            Type type = typeof(bool);
            PrecisionOfType precision = PrecisionOfType.Bool;
            for (int i = 0; i < arguments.Length; ++i)
            {
                PrecisionOfType next = PrecisionOfObjectType(arguments[i]);
                // Only a strictly higher rank replaces the type, and the type taken is the
                // argument's actual runtime type. For ("5", 3), the string "5" ranks Integer first
                // and 3 does not outrank it, so typeof(string) is returned. A null argument ranks
                // Object and makes the result null.
                if (next > precision)
                {
                    if (arguments[i] != null)
                        type = arguments[i].GetType();
                    else
                        type = null;

                    precision = next;
                }
            }
            return type;
        }
    }
}
