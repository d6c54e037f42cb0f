/*
 * Tests the expression language by compiling text with InfixNotation and the standard operators,
 * then evaluating it; Eval passes a null provider when no variables are given.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Expression;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Expression;

public class ExpressionTests
{
    static object Eval(string text, IVariableProvider? vars = null) =>
        new InfixNotation().Compile(text, vars!, Notation.Operators).Evaluate(vars!);

    [Fact]
    public void FareExpressionEvaluatesWithVariablesAndPrecedence()
    {
        var vars = new DictionaryVariableProvider { ["Fare"] = 12.5m, ["extras"] = 2m };
        // 12.5 * 2 + 2 gives 27 only if multiplication binds first; the lowercase fare and the #
        // prefix on extras both still find their entries.
        Assert.Equal(27m, Convert.ToDecimal(Eval("fare * 2 + #extras", vars)));
        Assert.Equal(3m, Convert.ToDecimal(Eval("If(fare > 10, 3, 4)", vars)));
    }

    /// <summary>
    /// Left to right gives (10 - 4) - 3 = 3; grouping from the right would give 10 - 1 = 9.
    /// </summary>
    [Fact]
    public void SubtractionAssociatesToTheLeft() =>
        Assert.Equal(3.0, Convert.ToDouble(Eval("10 - 4 - 3")), 6);

    [Fact]
    public void ParentVariablesAreSeenButWritesStayLocal()
    {
        var parent = new DictionaryVariableProvider { ["rate"] = 3 };
        var child = new DictionaryVariableProvider { ParentProvider = parent };
        Assert.Equal(6, Convert.ToInt32(Eval("rate * 2", child)));
        child["rate"] = 4;
        Assert.Equal(3, parent["rate"]);
    }

    [Fact]
    public void UnbalancedParenthesisIsAParseError() =>
        Assert.Throws<Notation.NotationParseException>(() => Eval("1 + 2)"));

    [Fact]
    public void ExpressionEndingWithALineBreakEvaluates() =>
        Assert.Equal(7, Convert.ToInt32(Eval("3 + 4\n")));

    /// <summary>
    /// The int 1 becomes 1.0 to match 2.5, while the null keeps its place in the list.
    /// </summary>
    [Fact]
    public void UnsetArgumentStaysNullWhileTheOthersTakeTheirCommonType() =>
        Assert.Equal([1.0, null, 2.5], Notation.ConvertToCommonType([1, null, 2.5]));
}
