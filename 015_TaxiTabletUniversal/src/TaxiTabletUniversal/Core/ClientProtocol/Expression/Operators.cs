/*
 * Defines the operators an expression evaluator runs and registers them by token in one shared
 * registry. Each operator receives its operand values as an object array and returns a boxed
 * result. If, IfNull and the rounding operators implement IOperator directly and state their
 * ParameterCount. Equality and comparison operators ask Notation.FindMostPreciseType for a common
 * type and convert both operands to it before comparing. StdOperators.OperatorRegistry builds the
 * token map once from these classes, cast operators and Math functions resolved by reflection.
 */
using System;
using System.Reflection;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
	#region Maths

	/// <summary>
	/// Both operands go through Convert.ToInt64, so doubles and decimals are first rounded to the
	/// nearest integer with halves to even, and the result is always a long. For example, 6 | 3
	/// gives 7, and 2.5 | 1 gives 3 because 2.5 becomes 2.
	/// </summary>
	public class OperatorBinaryOR : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			long left = Convert.ToInt64(arguments[0]);
			long right = Convert.ToInt64(arguments[1]);

			return left | right;
		}

		public int Precedence
		{
			get { return 1; }
		}
	}

	/// <summary>
	/// Uses the same long conversion as OR; 6 ^ 3 gives 5 and 5 ^ 5 gives 0.
	/// </summary>
	public class OperatorBinaryXOR : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			long left = Convert.ToInt64(arguments[0]);
			long right = Convert.ToInt64(arguments[1]);

			return left ^ right;
		}

		public int Precedence
		{
			get { return 1; }
		}
	}

	/// <summary>
	/// Each operand counts as true when its Int64 conversion is non-zero, so 0.4 is false because
	/// it rounds to 0, and true converts to 1. Both operands are already values here, so &amp;&amp;
	/// cannot skip the right one.
	/// </summary>
	public class OperatorLogicalAND : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			bool left = (Convert.ToInt64(arguments[0]) != 0);
			bool right = (Convert.ToInt64(arguments[1]) != 0);

			return left && right;
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Uses the same non-zero test as AND; a null operand converts to 0 and so counts as false.
	/// </summary>
	public class OperatorLogicalOR : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			bool left = (Convert.ToInt64(arguments[0]) != 0);
			bool right = (Convert.ToInt64(arguments[1]) != 0);

			return left || right;
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Null counts as false, so NOT null is true. Decimal, float and double are tested for exact
	/// zero before the integer fallback. Convert.ToInt64 would round 0.4 to 0 and make NOT 0.4
	/// true; with these branches it is false. Strings fall through to Convert.ToInt64, so "0" gives
	/// true.
	/// </summary>
	public class OperatorLogicalNOT : UnaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			if (arguments[0] == null)
			{
				return true;
			}
			if (arguments[0] is bool)
			{
				return !(bool)arguments[0];
			}
			if (arguments[0] is decimal)
			{
				return ((decimal)arguments[0]) == 0M;
			}
			if (arguments[0] is float)
			{
				return ((float)arguments[0]) == 0.0f;
			}
			if (arguments[0] is double)
			{
				return ((double)arguments[0]) == 0.0;
			}
			return Convert.ToInt64(arguments[0]) == 0;
		}

		public int Precedence
		{
			get { return 2; }
		}
	}

	/// <summary>
	/// Chooses the comparison by the type FindMostPreciseType returns: int, long, decimal, string
	/// via ToString, bool, enum, and double for any other type.
	/// </summary>
	public class OperatorEquality : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			Type targetType = Notation.FindMostPreciseType(arguments);
			if (targetType == null)
			{
				// With no common type, == on object compares references: two nulls are equal,
				// while null against a value is not.
				return arguments[0] == arguments[1];
			}
			if (targetType == typeof(int))
			{
				return Convert.ToInt32(arguments[0]) == Convert.ToInt32(arguments[1]);
			}
			else if (targetType == typeof(long))
			{
				return Convert.ToInt64(arguments[0]) == Convert.ToInt64(arguments[1]);
			}
			else if (targetType == typeof(decimal))
			{
				return Convert.ToDecimal(arguments[0]) == Convert.ToDecimal(arguments[1]);
			}
			else if (targetType == typeof(string))
			{
				return arguments[0].ToString() == arguments[1].ToString();
			}
			else if (targetType == typeof(bool))
			{
				return Convert.ToBoolean(arguments[0]) == Convert.ToBoolean(arguments[1]);
			}
			else if (targetType.GetTypeInfo().IsEnum)
			{
				// Both operand texts are parsed case-insensitively, so "Busy" and "busy" resolve
				// to the same member and compare equal.
				return (int)Enum.Parse(targetType, arguments[0].ToString(), true) == (int)Enum.Parse(targetType, arguments[1].ToString(), true);
			}
			else
			{
				// Any other type, such as double or float, is compared after conversion to double.
				return Convert.ToDouble(arguments[0]) == Convert.ToDouble(arguments[1]);
			}
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Mirrors equality, including its enum branch, so enum operands are compared by member as
	/// there.
	/// </summary>
	public class OperatorNotEquality : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			// For the same operands, each branch gives the opposite of the matching
			// OperatorEquality branch.
			Type targetType = Notation.FindMostPreciseType(arguments);
			if (targetType == null)
			{
				return !(arguments[0] == arguments[1]);
			}
			if (targetType == typeof(int))
			{
				return !(Convert.ToInt32(arguments[0]) == Convert.ToInt32(arguments[1]));
			}
			else if (targetType == typeof(long))
			{
				return !(Convert.ToInt64(arguments[0]) == Convert.ToInt64(arguments[1]));
			}
			else if (targetType == typeof(decimal))
			{
				return Convert.ToDecimal(arguments[0]) != Convert.ToDecimal(arguments[1]);
			}
			else if (targetType == typeof(string))
			{
				return arguments[0].ToString() != arguments[1].ToString();
			}
			else if (targetType == typeof(bool))
			{
				return !(Convert.ToBoolean(arguments[0]) == Convert.ToBoolean(arguments[1]));
			}
			else if (targetType.GetTypeInfo().IsEnum)
			{
				return (int)Enum.Parse(targetType, arguments[0].ToString(), true) != (int)Enum.Parse(targetType, arguments[1].ToString(), true);
			}
			else
			{
				return !(Convert.ToDouble(arguments[0]) == Convert.ToDouble(arguments[1]));
			}
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Has no null or enum branch, so those cases drop to the double comparison. Strings use
	/// string.Compare, which follows the current culture. Bools map false to 0 and true to 1, so
	/// true &gt; false is true.
	/// </summary>
	public class OperatorGreaterThan : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			Type targetType = Notation.FindMostPreciseType(arguments);
			if (targetType == typeof(int))
			{
				return Convert.ToInt32(arguments[0]) > Convert.ToInt32(arguments[1]);
			}
			else if (targetType == typeof(long))
			{
				return Convert.ToInt64(arguments[0]) > Convert.ToInt64(arguments[1]);
			}
			else if (targetType == typeof(decimal))
			{
				return Convert.ToDecimal(arguments[0]) > Convert.ToDecimal(arguments[1]);
			}
			else if (targetType == typeof(string))
			{
				return string.Compare(arguments[0].ToString(), arguments[1].ToString()) > 0;
			}
			else if (targetType == typeof(bool))
			{
				return ((Convert.ToBoolean(arguments[0]) == false) ? 0 : 1) > ((Convert.ToBoolean(arguments[1]) == false) ? 0 : 1);
			}
			else
			{
				return Convert.ToDouble(arguments[0]) > Convert.ToDouble(arguments[1]);
			}
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Uses the same type dispatch as OperatorGreaterThan with &gt;=; two equal strings give a
	/// Compare result of 0 and so true.
	/// </summary>
	public class OperatorGreaterThanOrEqual : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			Type targetType = Notation.FindMostPreciseType(arguments);
			if (targetType == typeof(int))
			{
				return Convert.ToInt32(arguments[0]) >= Convert.ToInt32(arguments[1]);
			}
			else if (targetType == typeof(long))
			{
				return Convert.ToInt64(arguments[0]) >= Convert.ToInt64(arguments[1]);
			}
			else if (targetType == typeof(decimal))
			{
				return Convert.ToDecimal(arguments[0]) >= Convert.ToDecimal(arguments[1]);
			}
			else if (targetType == typeof(string))
			{
				return string.Compare(arguments[0].ToString(), arguments[1].ToString()) >= 0;
			}
			else if (targetType == typeof(bool))
			{
				return ((Convert.ToBoolean(arguments[0]) == false) ? 0 : 1) >= ((Convert.ToBoolean(arguments[1]) == false) ? 0 : 1);
			}
			else
			{
				return Convert.ToDouble(arguments[0]) >= Convert.ToDouble(arguments[1]);
			}
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Uses the same dispatch as OperatorGreaterThan with &lt;; for bools, false &lt; true is true.
	/// </summary>
	public class OperatorLessThan : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			Type targetType = Notation.FindMostPreciseType(arguments);
			if (targetType == typeof(int))
			{
				return Convert.ToInt32(arguments[0]) < Convert.ToInt32(arguments[1]);
			}
			else if (targetType == typeof(long))
			{
				return Convert.ToInt64(arguments[0]) < Convert.ToInt64(arguments[1]);
			}
			else if (targetType == typeof(decimal))
			{
				return Convert.ToDecimal(arguments[0]) < Convert.ToDecimal(arguments[1]);
			}
			else if (targetType == typeof(string))
			{
				return string.Compare(arguments[0].ToString(), arguments[1].ToString()) < 0;
			}
			else if (targetType == typeof(bool))
			{
				return ((Convert.ToBoolean(arguments[0]) == false) ? 0 : 1) < ((Convert.ToBoolean(arguments[1]) == false) ? 0 : 1);
			}
			else
			{
				return Convert.ToDouble(arguments[0]) < Convert.ToDouble(arguments[1]);
			}
		}

		public int Precedence
		{
			get { return 1; }
		}
	}
	/// <summary>
	/// Uses the same dispatch with &lt;=; int operands 3 and 3 give true.
	/// </summary>
	public class OperatorLessThanOrEqual : BinaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			Type targetType = Notation.FindMostPreciseType(arguments);
			if (targetType == typeof(int))
			{
				return Convert.ToInt32(arguments[0]) <= Convert.ToInt32(arguments[1]);
			}
			else if (targetType == typeof(long))
			{
				return Convert.ToInt64(arguments[0]) <= Convert.ToInt64(arguments[1]);
			}
			else if (targetType == typeof(decimal))
			{
				return Convert.ToDecimal(arguments[0]) <= Convert.ToDecimal(arguments[1]);
			}
			else if (targetType == typeof(string))
			{
				return string.Compare(arguments[0].ToString(), arguments[1].ToString()) <= 0;
			}
			else if (targetType == typeof(bool))
			{
				return ((Convert.ToBoolean(arguments[0]) == false) ? 0 : 1) <= ((Convert.ToBoolean(arguments[1]) == false) ? 0 : 1);
			}
			else
			{
				return Convert.ToDouble(arguments[0]) <= Convert.ToDouble(arguments[1]);
			}
		}

		public int Precedence
		{
			get { return 1; }
		}
	}

	/// <summary>
	/// Takes a condition, a then-value and an else-value; both values arrive already computed, and
	/// the unchosen one is discarded. The condition goes through Convert.ToBoolean, so 1 or "True"
	/// selects arguments[1], and 0 or "false" selects arguments[2].
	/// </summary>
	public class OperatorIf : IOperator, IOperatorPrecedence
	{
		public int ParameterCount
		{
			get { return 3; }
		}

		public object Execute(object[] arguments)
		{
			if (Convert.ToBoolean(arguments[0]))
				return arguments[1];
			else
				return arguments[2];
		}

		public int Precedence
		{
			get { return 5; }
		}
	}
	/// <summary>
	/// Returns its operand unchanged; it is registered below under both Then and Else.
	/// </summary>
	public class OperatorNull : UnaryOperator, IOperatorPrecedence
	{
		public override object Execute(object[] arguments)
		{
			return arguments[0];
		}

		public int Precedence
		{
			get { return 5; }
		}
	}
	/// <summary>
	/// Gives true only for a null reference; unlike IsBlank, an empty string gives false.
	/// </summary>
	public class OperatorIsNull : UnaryOperator, IOperatorPrecedence
	{
		public int Precedence
		{
			get { return 5; }
		}

		public override object Execute(object[] arguments)
		{
			return arguments[0] == null;
		}
	}
	/// <summary>
	/// Formats and trims the operand, so "   " gives true, while 0 gives false because it formats
	/// as "0".
	/// </summary>
	public class OperatorIsBlank : UnaryOperator, IOperatorPrecedence
	{
		public int Precedence
		{
			get { return 5; }
		}

		public override object Execute(object[] arguments)
		{
			return (arguments[0] == null) || (string.Format("{0}", arguments[0]).Trim().Length == 0);
		}
	}
	/// <summary>
	/// Returns the second argument only when the first is null; an empty string is kept as is.
	/// </summary>
	public class OperatorIfNull : IOperator, IOperatorPrecedence
	{
		public int ParameterCount
		{
			get { return 2; }
		}

		public int Precedence
		{
			get { return 5; }
		}

		public object Execute(object[] arguments)
		{
			if (arguments[0] == null)
				return arguments[1];
			else
				return arguments[0];
		}
	}
	#region Rounding operators

	/// <summary>
	/// Only a boxed double stays double; int, float, string and other types are converted to
	/// decimal, so the result type varies. Math.Round rounds halves to even by default, so 2.5
	/// gives 2 and 3.5 gives 4.
	/// </summary>
	public class Round1 : IOperator, IOperatorPrecedence
	{
		public int ParameterCount
		{
			get { return 1; }
		}

		public int Precedence
		{
			get { return 3; }
		}

		public object Execute(object[] arguments)
		{
			return arguments[0].GetType() == typeof(double) ?
				Math.Round((double)arguments[0]) :
				Math.Round(Convert.ToDecimal(arguments[0]));
		}
	}
	/// <summary>
	/// Takes the digit count from the second argument via Convert.ToInt32. As decimals, 1.235 to 2
	/// digits gives 1.24 and 1.225 gives 1.22, halves going to even. Math.Round rejects counts
	/// outside 0 to 15 for double and 0 to 28 for decimal.
	/// </summary>
	public class Round2 : IOperator, IOperatorPrecedence
	{
		public int ParameterCount
		{
			get { return 2; }
		}

		public int Precedence
		{
			get { return 3; }
		}

		public object Execute(object[] arguments)
		{
			return arguments[0].GetType() == typeof(double) ?
				Math.Round((double)arguments[0], Convert.ToInt32(arguments[1])) :
				Math.Round(Convert.ToDecimal(arguments[0]), Convert.ToInt32(arguments[1]));
		}
	}
	#endregion

	#region Root Operator Registry

	public class StdOperators
	{
		/// <summary>
		/// References the decimal, double, integer and float Math overloads behind the reflected
		/// function names registered below, calling each with zeros and discarding the result.
		/// </summary>
		private void LinkerPleaseInclude()
		{
			Math.Min(decimal.Zero, decimal.Zero);
			Math.Max(decimal.Zero, decimal.Zero);
			Math.Ceiling(decimal.Zero);
			Math.Floor(decimal.Zero);
			Math.Truncate(decimal.Zero);

			// pure double versions
			Math.Min(0d, 0d);
			Math.Max(0d, 0d);
			Math.Ceiling(0d);
			Math.Floor(0d);
			Math.Truncate(0d);
			Math.Sqrt(0d);
			Math.Sin(0d);
			Math.Cos(0d);
			Math.Sinh(0d);
			Math.Cosh(0d);
			Math.Tan(0d);
			Math.Tanh(0d);
			Math.Exp(0d);
			Math.Log(0d);
			Math.Log10(0d);
			Math.Abs(0d);
			Math.Asin(0d);
			Math.Acos(0d);
			Math.Atan(0d);
			Math.Atan2(0d, 0d);

			// pure integer versions
			Math.Min(0, 0);
			Math.Max(0, 0);
			Math.Min((short)0, (short)0);
			Math.Max((short)0, (short)0);
			Math.Min((ushort)0, (ushort)0);
			Math.Max((ushort)0, (ushort)0);
			Math.Min(0u, 0u);
			Math.Max(0u, 0u);
			Math.Min(0L, 0L);
			Math.Max(0L, 0L);
			Math.Min(0ul, 0ul);
			Math.Max(0ul, 0ul);

			// pure single versions
			Math.Min(0f, 0f);
			Math.Max(0f, 0f);
		}

		/// <summary>
		/// Stays null until OperatorRegistry is first read, then holds the built registry.
		/// </summary>
		private static OperatorRegistry _operatorRegistry;
		/// <summary>
		/// Fills the registry on first access and returns the same instance afterwards, so every
		/// caller shares these operator objects. The tokens are symbols, words such as AND and If,
		/// and function names.
		/// </summary>
		public static OperatorRegistry OperatorRegistry
		{
			get
			{
				if (_operatorRegistry == null)
				{
					_operatorRegistry = new OperatorRegistry();
					_operatorRegistry.Add("+", new OperatorAdd());
					_operatorRegistry.Add("-", new OperatorSubtract());
					_operatorRegistry.Add("*", new OperatorMultiply());
					_operatorRegistry.Add("/", new OperatorDivide());
					_operatorRegistry.Add("%", new OperatorModulo());
					_operatorRegistry.Add("Pow", new OperatorPower());
					_operatorRegistry.Add("&", new OperatorBinaryAND());
					_operatorRegistry.Add("|", new OperatorBinaryOR());
					_operatorRegistry.Add("^", new OperatorBinaryXOR());
					_operatorRegistry.Add("~", new OperatorBinaryNOT());
					_operatorRegistry.Add("==", new OperatorEquality());
					_operatorRegistry.Add("!=", new OperatorNotEquality());
					_operatorRegistry.Add(">", new OperatorGreaterThan());
					_operatorRegistry.Add(">=", new OperatorGreaterThanOrEqual());
					_operatorRegistry.Add("<", new OperatorLessThan());
					_operatorRegistry.Add("<=", new OperatorLessThanOrEqual());
					_operatorRegistry.Add("AND", new OperatorLogicalAND());
					_operatorRegistry.Add("OR", new OperatorLogicalOR());
					_operatorRegistry.Add("NOT", new OperatorLogicalNOT());
					// Cast operators
					_operatorRegistry.Add("ToInt", new CastToInt());
					_operatorRegistry.Add("ToDecimal", new CastToDecimal());
					_operatorRegistry.Add("ToDouble", new CastToDouble());
					_operatorRegistry.Add("ToString", new CastToString());
					_operatorRegistry.Add("IsNull", new OperatorIsNull());
					_operatorRegistry.Add("IfNull", new OperatorIfNull());
					_operatorRegistry.Add("If", new OperatorIf());
					_operatorRegistry.Add("Then", new OperatorNull());
					_operatorRegistry.Add("Else", new OperatorNull());
					_operatorRegistry.Add("IsBlank", new OperatorIsBlank());

					// Rounding
					_operatorRegistry.Add("Round1", new Round1());
					_operatorRegistry.Add("Round2", new Round2());

					//Reflected functions
					_operatorRegistry.Add("Min", new ReflectedStaticFunction(typeof(Math), "Min", 2));
					_operatorRegistry.Add("Max", new ReflectedStaticFunction(typeof(Math), "Max", 2));
					_operatorRegistry.Add("Ceiling", new ReflectedStaticFunction(typeof(Math), "Ceiling", 1));
					_operatorRegistry.Add("Floor", new ReflectedStaticFunction(typeof(Math), "Floor", 1));
					_operatorRegistry.Add("Truncate", new ReflectedStaticFunction(typeof(Math), "Truncate", 1));
					_operatorRegistry.Add("Sqrt", new ReflectedStaticFunction(typeof(Math), "Sqrt", 1));
					_operatorRegistry.Add("Sin", new ReflectedStaticFunction(typeof(Math), "Sin", 1));
					_operatorRegistry.Add("Cos", new ReflectedStaticFunction(typeof(Math), "Cos", 1));
					_operatorRegistry.Add("Sinh", new ReflectedStaticFunction(typeof(Math), "Sinh", 1));
					_operatorRegistry.Add("Cosh", new ReflectedStaticFunction(typeof(Math), "Cosh", 1));
					_operatorRegistry.Add("Tan", new ReflectedStaticFunction(typeof(Math), "Tan", 1));
					_operatorRegistry.Add("Tanh", new ReflectedStaticFunction(typeof(Math), "Tanh", 1));
					_operatorRegistry.Add("Exp", new ReflectedStaticFunction(typeof(Math), "Exp", 1));
					_operatorRegistry.Add("Log", new ReflectedStaticFunction(typeof(Math), "Log", 1));
					_operatorRegistry.Add("Log10", new ReflectedStaticFunction(typeof(Math), "Log10", 1));
					_operatorRegistry.Add("Abs", new ReflectedStaticFunction(typeof(Math), "Abs", 1));
					_operatorRegistry.Add("Asin", new ReflectedStaticFunction(typeof(Math), "Asin", 1));
					_operatorRegistry.Add("Acos", new ReflectedStaticFunction(typeof(Math), "Acos", 1));
					_operatorRegistry.Add("Atan", new ReflectedStaticFunction(typeof(Math), "Atan", 1));
					_operatorRegistry.Add("Atan2", new ReflectedStaticFunction(typeof(Math), "Atan2", 2));
				}
				return _operatorRegistry;
			}
		}
	}

	#endregion

	#endregion
}
