/*
 * Built-in operators for the expression engine. UnaryOperator and BinaryOperator fix
 * ParameterCount at 1 and 2, which OperatorToken uses to pop that many values. The casts each
 * convert one value. The arithmetic operators ask Notation.FindMostPreciseType for a common type
 * and compute in int, long, decimal or double, while power always works in double and the bitwise
 * ones in long. Precedence is 0 for add and subtract, 1 for the bitwise operators, 2 for multiply,
 * divide and modulo, and 3 for power.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Expression
{
    public abstract class UnaryOperator : IOperator
    {
        public abstract object Execute(Object[] arguments);

        public int ParameterCount => 1;
    }

    public abstract class BinaryOperator : IOperator
    {
        public abstract object Execute(Object[] arguments);

        public int ParameterCount => 2;
    }

    public class CastToInt : UnaryOperator
    {
        public override object Execute(Object[] arguments)
        {
            // Returns a 64-bit value through Convert.ToInt64, which rounds fractions to the
            // nearest even number: 2.5 gives 2 and 3.5 gives 4.
            return Convert.ToInt64(arguments[0]);
        }
    }

    public class CastToDouble : UnaryOperator
    {
        public override object Execute(Object[] arguments)
        {
            return Convert.ToDouble(arguments[0]);
        }
    }

    public class CastToDecimal : UnaryOperator
    {
        public override object Execute(Object[] arguments)
        {
            return Convert.ToDecimal(arguments[0]);
        }
    }
    public class CastToString : UnaryOperator
    {
        public override object Execute(Object[] arguments)
        {
            // A null argument throws NullReferenceException here.
            return arguments[0].ToString();
        }
    }

    public class OperatorAdd : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            // Only the exact types int, long, decimal and string get their own branch; uint,
            // ulong, float and bool fall through to double. So 1U + 2 gives 3.0, and a string "a"
            // plus 1 concatenates to a1.
            Type type = Notation.FindMostPreciseType(arguments);
            if (type == typeof(int))
                return Convert.ToInt32(arguments[0]) + Convert.ToInt32(arguments[1]);
            if (type == typeof(long))
                return Convert.ToInt64(arguments[0]) + Convert.ToInt64(arguments[1]);
            if (type == typeof(decimal))
                return Convert.ToDecimal(arguments[0]) + Convert.ToDecimal(arguments[1]);
            if (type == typeof(string))
                return Convert.ToString(arguments[0]) + Convert.ToString(arguments[1]);
            return Convert.ToDouble(arguments[0]) + Convert.ToDouble(arguments[1]);
        }

        public int Precedence
        {
            get { return 0; }
        }
    }

    public class OperatorSubtract : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            // With no string branch, a numeric string makes the common type string, which falls
            // through to double. So "7" - 2 gives 5.0 as a double, not int 5.
            Type type = Notation.FindMostPreciseType(arguments);
            if (type == typeof(int))
                return Convert.ToInt32(arguments[0]) - Convert.ToInt32(arguments[1]);
            if (type == typeof(long))
                return Convert.ToInt64(arguments[0]) - Convert.ToInt64(arguments[1]);
            if (type == typeof(decimal))
                return Convert.ToDecimal(arguments[0]) - Convert.ToDecimal(arguments[1]);
            return Convert.ToDouble(arguments[0]) - Convert.ToDouble(arguments[1]);
        }

        public int Precedence
        {
            get { return 0; }
        }
    }

    public class OperatorMultiply : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            Type type = Notation.FindMostPreciseType(arguments);
            if (type == typeof(int))
                return Convert.ToInt32(arguments[0]) * Convert.ToInt32(arguments[1]);
            if (type == typeof(long))
                return Convert.ToInt64(arguments[0]) * Convert.ToInt64(arguments[1]);
            if (type == typeof(decimal))
                return Convert.ToDecimal(arguments[0]) * Convert.ToDecimal(arguments[1]);
            return Convert.ToDouble(arguments[0]) * Convert.ToDouble(arguments[1]);
        }

        public int Precedence
        {
            get { return 2; }
        }
    }

    public class OperatorDivide : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            Type type = Notation.FindMostPreciseType(arguments);
            // Integer types divide with truncation, so 7 / 2 gives 3 while 7 / 2.0 gives 3.5. An
            // integer zero divisor throws DivideByZeroException, while a double zero divisor gives
            // infinity or NaN.
            if (type == typeof(int))
                return Convert.ToInt32(arguments[0]) / Convert.ToInt32(arguments[1]);
            if (type == typeof(long))
                return Convert.ToInt64(arguments[0]) / Convert.ToInt64(arguments[1]);
            if (type == typeof(decimal))
                return Convert.ToDecimal(arguments[0]) / Convert.ToDecimal(arguments[1]);
            return Convert.ToDouble(arguments[0]) / Convert.ToDouble(arguments[1]);
        }

        public int Precedence
        {
            get { return 2; }
        }
    }

    public class OperatorModulo : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            Type type = Notation.FindMostPreciseType(arguments);
            // The sign follows the dividend, as with the C# % operator: -7 % 3 gives -1.
            if (type == typeof(int))
                return Convert.ToInt32(arguments[0]) % Convert.ToInt32(arguments[1]);
            if (type == typeof(long))
                return Convert.ToInt64(arguments[0]) % Convert.ToInt64(arguments[1]);
            if (type == typeof(decimal))
                return Convert.ToDecimal(arguments[0]) % Convert.ToDecimal(arguments[1]);
            return Convert.ToDouble(arguments[0]) % Convert.ToDouble(arguments[1]);
        }

        public int Precedence
        {
            get { return 2; }
        }
    }

    public class OperatorPower : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            // Always double, even for integers: 2 and 3 give 8.0. Equal precedence is popped
            // first, so a chain of powers runs left to right: 2, 3, 2 gives (2^3)^2 = 64.
            return Math.Pow(Convert.ToDouble(arguments[0]), Convert.ToDouble(arguments[1]));
        }

        public int Precedence
        {
            get { return 3; }
        }
    }

    public class OperatorBinaryNOT : UnaryOperator, IOperatorPrecedence
    {
        public override object Execute(object[] arguments)
        {
            // Bitwise complement of the 64-bit value, so 5 gives -6.
            return ~Convert.ToInt64(arguments[0]);
        }

        public int Precedence
        {
            get { return 1; }
        }
    }

    public class OperatorBinaryAND : BinaryOperator, IOperatorPrecedence
    {
        public override object Execute(Object[] arguments)
        {
            // Both operands become long before the AND, so 6 and 3 give 2. A fractional operand is
            // rounded first by Convert.ToInt64.
            long i2 = Convert.ToInt64(arguments[0]);
            long i1 = Convert.ToInt64(arguments[1]);
            return i2 & i1;
        }

        public int Precedence
        {
            get { return 1; }
        }
    }

}
