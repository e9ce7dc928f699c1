// Stand-in for the Small Basic runtime library, which no registry here serves: only the members
// that 001_part's compiled program calls, written from those calls.
using System;

namespace Microsoft.SmallBasic.Library
{
  public static class TextWindow
  {
    /// <summary>Writes the text of data and a line end to standard output.</summary>
    public static void WriteLine(Primitive data) => Console.WriteLine(data.ToString());
  }
}
