using System;
using System.Collections.Generic;
using Microsoft.SmallBasic.Library;
using SmallBasicCompiler;

// The tree of the Small Basic line "x = x + 1", built twice from separate parts.
static assign Build() =>
  assign.NewSet("x", expr.NewArithmetic(expr.NewIdentifier("x"), arithmetic.Add, expr.NewLiteral(value.NewInt(1))));

assign first = Build();
assign second = Build();
Dictionary<assign, string> lines = new Dictionary<assign, string> { [first] = "line 1" };

Console.WriteLine("Equal: " + first.Equals(second));
Console.WriteLine("Same hash: " + (first.GetHashCode() == second.GetHashCode()));
Console.WriteLine("Dictionary finds: " + lines[second]);
