/*
 * Builds small syntax trees through the union factories and checks their case tags, fields,
 * structural equality, hashing, operator ordering and debug text. Helper methods build the
 * recurring shapes, so each check can build the same tree twice from fresh objects. Equality must
 * then come from comparing the parts, since the references always differ. Both the typed Equals
 * and the IStructuralEquatable path with the generic equality comparer are used. Dictionary
 * lookups show that a separately built equal tree finds the entry stored under the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.SmallBasic.Library;
using SmallBasicCompiler;
using Small_Basic_Compiler;
using Xunit;

namespace SmallBasic.Tests
{
  public class SyntaxTreeTests
  {
    /// <summary>
    /// Lets argument lists and tuple parts be written inline, keeping the element order that the
    /// list-order cases depend on.
    /// </summary>
    private static FSharpList<T> List<T>(params T[] items) => ListModule.OfArray(items);

    private static expr Id(string name) => expr.NewIdentifier(name);

    /// <summary>
    /// A whole-number literal is wrapped twice, first in value.Int and then in expr.Literal, and
    /// the field checks unwrap it in the same order.
    /// </summary>
    private static expr Int(int number) => expr.NewLiteral(value.NewInt(number));

    // The tree of "x = x + 1".
    private static assign Increment(string name, arithmetic op, int step) =>
      assign.NewSet(name, expr.NewArithmetic(Id(name), op, Int(step)));

    // The tree of "a[i] < 5 And f(x, y)".
    private static expr Condition(comparison op) =>
      expr.NewLogical(
        expr.NewComparison(expr.NewGetAt(location.NewLocation("a", List(Id("i")))), op, Int(5)),
        logical.And,
        expr.NewFunc(invoke.NewCall("f", List(Id("x"), Id("y")))));

    [Fact]
    public void TreeExposesItsCasesAndFields()
    {
      assign tree = Increment("x", arithmetic.Add, 1);
      Assert.Equal("x", tree.Item1);
      expr.Arithmetic sum = Assert.IsType<expr.Arithmetic>(tree.Item2);
      Assert.True(sum.IsArithmetic);
      // These pin Arithmetic at tag 5 and Logical at tag 7 within expr, and pin Int at 0 and
      // String at 1 within value.
      Assert.Equal(5, sum.Tag);
      Assert.True(sum.Item2.IsAdd);
      Assert.Equal("x", Assert.IsType<expr.Identifier>(sum.Item1).Item);
      // Assert.IsType returns the object it has checked, so each step both confirms the case and
      // descends into that case's field.
      value.Int one = Assert.IsType<value.Int>(Assert.IsType<expr.Literal>(sum.Item3).Item);
      Assert.True(one.IsInt);
      Assert.Equal(0, one.Tag);
      Assert.Equal(1, one.Item);
      value text = value.NewString("FizzBuzz");
      Assert.True(text.IsString);
      Assert.Equal(1, text.Tag);

      expr.Logical both = Assert.IsType<expr.Logical>(Condition(comparison.Lt));
      Assert.Equal(7, both.Tag);
      Assert.True(both.Item2.IsAnd);
      Assert.False(both.Item2.IsOr);
      Assert.True(Assert.IsType<expr.Comparison>(both.Item1).Item2.IsLt);
    }

    [Fact]
    public void EqualTreesFromSeparateBuildsAreEqualAndHashAlike()
    {
      IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
      // Each pair comes from two separate calls, so NotSame holds and every later check has to
      // compare structure rather than references.
      foreach ((object first, object second) in new (object, object)[]
      {
        (Increment("x", arithmetic.Add, 1), Increment("x", arithmetic.Add, 1)),
        (Condition(comparison.Lt), Condition(comparison.Lt)),
        (expr.NewNeg(expr.NewNewTuple(List(Id("a"), Int(2)))), expr.NewNeg(expr.NewNewTuple(List(Id("a"), Int(2))))),
        (expr.NewLiteral(value.NewString("s")), expr.NewLiteral(value.NewString("s"))),
        (expr.NewLogical(Id("p"), logical.Or, Id("q")), expr.NewLogical(Id("p"), logical.Or, Id("q"))),
      })
      {
        Assert.NotSame(first, second);
        Assert.True(first.Equals(second));
        Assert.True(((IStructuralEquatable)first).Equals(second, comp));
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
        Assert.Equal(((IStructuralEquatable)first).GetHashCode(comp), ((IStructuralEquatable)second).GetHashCode(comp));
        // A one-entry dictionary keyed by first can return the value for second only if the two
        // hashes match and Equals returns true.
        Assert.Equal("found", new Dictionary<object, string> { [first] = "found" }[second]);
      }
      expr tree = Condition(comparison.Lt);
      Assert.True(tree.Equals(Condition(comparison.Lt)));
      // Both Equals overloads must return false for null rather than throw.
      Assert.False(tree.Equals((expr)null));
      Assert.False(tree.Equals((object)null, comp));
    }

    [Fact]
    public void TreesThatDifferInOnePartAreNotEqual()
    {
      IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
      // Each pair differs in exactly one part: an operator, a name, a number, a comparison, a
      // logical operator, the order within a list, the literal's case, the expression's case, or
      // an array name.
      foreach ((expr first, expr second) in new (expr, expr)[]
      {
        (Increment("x", arithmetic.Add, 1).Item2, Increment("x", arithmetic.Subtract, 1).Item2),
        (Increment("x", arithmetic.Add, 1).Item2, Increment("y", arithmetic.Add, 1).Item2),
        (Increment("x", arithmetic.Add, 1).Item2, Increment("x", arithmetic.Add, 2).Item2),
        (Condition(comparison.Lt), Condition(comparison.Le)),
        (expr.NewLogical(Id("p"), logical.And, Id("q")), expr.NewLogical(Id("p"), logical.Or, Id("q"))),
        (expr.NewNewTuple(List(Id("a"), Id("b"))), expr.NewNewTuple(List(Id("b"), Id("a")))),
        (expr.NewLiteral(value.NewInt(1)), expr.NewLiteral(value.NewString("1"))),
        (expr.NewNeg(Id("a")), expr.NewNewTuple(List(Id("a")))),
        (expr.NewGetAt(location.NewLocation("a", List(Id("i")))), expr.NewGetAt(location.NewLocation("b", List(Id("i"))))),
      })
      {
        Assert.False(first.Equals(second));
        Assert.False(first.Equals((object)second));
        Assert.False(first.Equals(second, comp));
      }
      // The full assign is compared as well as its expression, and only the operator differs.
      Assert.False(Increment("x", arithmetic.Add, 1).Equals(Increment("x", arithmetic.Multiply, 1)));
    }

    [Fact]
    public void OperatorKindsSortByTheirDeclarationOrder()
    {
      // The asserts require case order: Add sorts before Divide and Eq before Ge, a case compares
      // equal to itself, and a null argument ranks below every case, giving 1.
      Assert.True(arithmetic.Add.CompareTo(arithmetic.Divide) < 0);
      Assert.True(arithmetic.Divide.CompareTo((object)arithmetic.Add) > 0);
      Assert.Equal(0, arithmetic.Multiply.CompareTo(arithmetic.Multiply));
      Assert.True(comparison.Eq.CompareTo(comparison.Ge) < 0);
      Assert.True(comparison.Ge.CompareTo(comparison.Lt, null) > 0);
      Assert.Equal(1, arithmetic.Add.CompareTo((arithmetic)null));
      Assert.Equal(1, comparison.Eq.CompareTo((object)null));
      // An argument of another type, even a different operator union or a string with a case's
      // name, throws InvalidCastException instead of returning a number.
      Assert.Throws<InvalidCastException>(() => arithmetic.Add.CompareTo((object)comparison.Eq));
      Assert.Throws<InvalidCastException>(() => comparison.Eq.CompareTo((object)"Eq"));
    }

    [Fact]
    public void ClausesAndPatternsCompareTheirFields()
    {
      IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
      Assert.True(clause.Any.Equals(clause.Any));
      // Any carries no fields, and its hash is asserted to be 0.
      Assert.Equal(0, clause.Any.GetHashCode());
      Assert.True(clause.NewIs(comparison.Gt, value.NewInt(3)).Equals(clause.NewIs(comparison.Gt, value.NewInt(3))));
      Assert.False(clause.NewIs(comparison.Gt, value.NewInt(3)).Equals(clause.NewIs(comparison.Ge, value.NewInt(3))));
      // Is 3 as an Int and Is "3" as a String differ, because value equality checks the case
      // before the payload.
      Assert.False(clause.NewIs(comparison.Gt, value.NewInt(3)).Equals(clause.NewIs(comparison.Gt, value.NewString("3"))));
      clause range = clause.NewRange(value.NewInt(1), value.NewInt(5));
      Assert.True(range.Equals(clause.NewRange(value.NewInt(1), value.NewInt(5)), comp));
      Assert.Equal(range.GetHashCode(), clause.NewRange(value.NewInt(1), value.NewInt(5)).GetHashCode());
      // Range fields are compared by position, so Range(1, 5) and Range(5, 1) are not equal.
      Assert.False(range.Equals(clause.NewRange(value.NewInt(5), value.NewInt(1))));
      Assert.False(range.Equals(clause.Any));

      // A pattern can hold a clause, and a clause can hold a pattern, so equality has to recurse
      // through both types.
      pattern tuple = pattern.NewTuple(List(pattern.NewBind("a"), pattern.NewClause(range)));
      Assert.True(tuple.Equals(pattern.NewTuple(List(pattern.NewBind("a"), pattern.NewClause(clause.NewRange(value.NewInt(1), value.NewInt(5)))))));
      Assert.True(clause.NewPattern(tuple).Equals(clause.NewPattern(pattern.NewTuple(List(pattern.NewBind("a"), pattern.NewClause(range)))), comp));
      Assert.False(clause.NewPattern(pattern.NewBind("a")).Equals(clause.NewPattern(pattern.NewBind("b"))));
      // Swapping the two tuple elements breaks equality, because list order counts.
      Assert.False(tuple.Equals(pattern.NewTuple(List(pattern.NewClause(range), pattern.NewBind("a")))));
    }

    [Fact]
    public void DebugDisplayRendersEveryNodeAsFSharpText()
    {
      string[] texts =
      {
        (string)expr.NewArithmetic(expr.NewGetAt(location.NewLocation("a", List(Id("i")))), arithmetic.Add, Int(1)).__DebugDisplay(),
        (string)expr.NewLogical(expr.NewComparison(Id("x"), comparison.Lt, Int(5)), logical.And, Id("y")).__DebugDisplay(),
        (string)expr.NewLogical(Id("x"), logical.And, Id("y")).__DebugDisplay(),
        (string)clause.NewRange(value.NewInt(1), value.NewString("5")).__DebugDisplay(),
        (string)clause.NewIs(comparison.Ge, value.NewInt(2)).__DebugDisplay(),
        (string)clause.Any.__DebugDisplay(),
      };
      // The expected texts show later parts replaced by "..." once an earlier field has printed at
      // length, while the short Logical in the third row prints whole.
      Assert.Equal(new[]
      {
        "Arithmetic (GetAt (Location (\"a\", [Identifier \"i\"])), Add, Literal ...)",
        "Logical (Comparison (Identifier \"x\", Lt, Literal (Int 5)), ..., ...)",
        "Logical (Identifier \"x\", And, Identifier \"y\")",
        "Range (Int 1, String \"5\")",
        "Is (Ge, Int 2)",
        "Any",
      }, texts);
    }
  }
}
