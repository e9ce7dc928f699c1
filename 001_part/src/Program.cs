/*
 * Prints FizzBuzz for the numbers 1 through 100 to the text window. Each pass stores the number's
 * remainders by 3 and 5 at indices 0 and 1 of a Small Basic array, then picks a word by which of
 * them are zero; the loop counter and the last remainder live in static fields.
 */
using Microsoft.SmallBasic.Library;

public class Program
{
  internal static Primitive remainder;
  internal static Primitive number;

  /// <summary>
  /// Finds the remainder by repeated subtraction, so Dividend 14 and Divisor 5 goes 14, 9, then 4;
  /// it expects a non-negative dividend and a positive divisor.
  /// </summary>
  public static Primitive Mod(Primitive Dividend, Primitive Divisor)
  {
    Program.remainder = Dividend;
    while (Primitive.ConvertToBoolean(Program.remainder >= Divisor))
      Program.remainder -= Divisor;
    return Program.remainder;
  }

  public static void Echo(Primitive s) => TextWindow.WriteLine(s);

  public static void Main(string[] args) => Program._Main(args);

  public static void _Main(string[] args)
  {
    Primitive remainders = default(Primitive);
    Program.number = (Primitive) 1;
    // The first test compares two constants and is false, so the loop runs while number is at most
    // 100.
    while (Primitive.ConvertToBoolean((Primitive) 1 <= (Primitive) 0) ? Primitive.ConvertToBoolean(Program.number >= (Primitive) 100) : Primitive.ConvertToBoolean(Program.number <= (Primitive) 100))
    {
      remainders = Primitive.SetArrayValue(Program.Mod(Program.number, (Primitive) 3), remainders, (Primitive) 0);
      remainders = Primitive.SetArrayValue(Program.Mod(Program.number, (Primitive) 5), remainders, (Primitive) 1);
      Primitive current = remainders;
      // Both remainders zero means a multiple of 15, so this test must come before the single
      // ones.
      if (Primitive.ConvertToBoolean(Array.IsArray(remainders)) && Primitive.ConvertToBoolean(Array.GetItemCount(current) == (Primitive) 2) && (Primitive.ConvertToBoolean(Primitive.GetArrayValue(current, (Primitive) 0) == (Primitive) 0) && Primitive.ConvertToBoolean(Primitive.GetArrayValue(current, (Primitive) 1) == (Primitive) 0)))
        Program.Echo((Primitive) "FizzBuzz");
      else if (Primitive.ConvertToBoolean(Array.IsArray(current)) && Primitive.ConvertToBoolean(Array.GetItemCount(current) == (Primitive) 2) && Primitive.ConvertToBoolean(Primitive.GetArrayValue(current, (Primitive) 0) == (Primitive) 0))
        Program.Echo((Primitive) "Fizz");
      else if (Primitive.ConvertToBoolean(Array.IsArray(current)) && Primitive.ConvertToBoolean(Array.GetItemCount(current) == (Primitive) 2) && Primitive.ConvertToBoolean(Primitive.GetArrayValue(current, (Primitive) 1) == (Primitive) 0))
        Program.Echo((Primitive) "Buzz");
      else
        Program.Echo(Program.number);
      Program.number += (Primitive) 1;
    }
  }
}
