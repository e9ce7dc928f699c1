/*
 * Runs the compiled FizzBuzz program with standard output captured in a buffer and checks chosen
 * lines of what it prints. Separately, it checks Mod on a case that needs subtraction and on one
 * that does not.
 */
using System;
using System.IO;
using Xunit;

namespace SmallBasic.Tests
{
  // Program keeps its state in static fields, and the tests of one class never run in parallel.
  public class FizzBuzzTests
  {
    [Fact]
    public void MainPrintsFizzBuzzForOneToHundred()
    {
      // The previous writer is restored in finally, so a failing run does not leave later code
      // writing into this buffer.
      TextWriter console = Console.Out;
      StringWriter output = new StringWriter();
      Console.SetOut(output);
      try
      {
        Program._Main(new string[0]);
      }
      finally
      {
        Console.SetOut(console);
      }
      // Dropping empty entries discards the text after the final line end, so 100 entries means
      // one line per number; lines[n - 1] holds number n.
      string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
      Assert.Equal(100, lines.Length);
      Assert.Equal("Fizz", lines[3 - 1]);
      Assert.Equal("Buzz", lines[5 - 1]);
      Assert.Equal("7", lines[7 - 1]);
      Assert.Equal("FizzBuzz", lines[15 - 1]);
      Assert.Equal("Buzz", lines[100 - 1]);
    }

    [Fact]
    public void ModSubtractsTheDivisorUntilTheRemainderIsSmaller()
    {
      // Subtracting 5 twice takes 14 to 4, while 3 is already below 5 and comes back unchanged.
      Assert.Equal("4", Program.Mod(14, 5).ToString());
      Assert.Equal("3", Program.Mod(3, 5).ToString());
    }
  }
}
