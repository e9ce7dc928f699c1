// Stand-in for the Small Basic runtime library, which no registry here serves: only the members
// that 001_part's compiled program calls, written from those calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
  /// <summary>
  /// A Small Basic value: a text, read as a number wherever it parses as one, or an array of
  /// values keyed by the text of their index. default(Primitive) is the empty text.
  /// </summary>
  public struct Primitive
  {
    private readonly string text;
    internal readonly Dictionary<string, Primitive> items;

    private Primitive(string text, Dictionary<string, Primitive> items)
    {
      this.text = text;
      this.items = items;
    }

    public static implicit operator Primitive(int number) => new Primitive(number.ToString(CultureInfo.InvariantCulture), null);

    public static implicit operator Primitive(string text) => new Primitive(text, null);

    private bool TryGetNumber(out decimal number) => decimal.TryParse(this.text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

    private decimal Number => this.TryGetNumber(out decimal number) ? number : 0m;

    // Whole numbers print without a fraction, and no number prints with an exponent.
    private static Primitive FromNumber(decimal number) => new Primitive(number.ToString("0.############################", CultureInfo.InvariantCulture), null);

    internal static Primitive Truth(bool condition) => new Primitive(condition ? "True" : "False", null);

    public static Primitive operator +(Primitive left, Primitive right) => FromNumber(left.Number + right.Number);

    public static Primitive operator -(Primitive left, Primitive right) => FromNumber(left.Number - right.Number);

    public static Primitive operator <=(Primitive left, Primitive right) => Truth(left.Number <= right.Number);

    public static Primitive operator >=(Primitive left, Primitive right) => Truth(left.Number >= right.Number);

    // Two numbers compare by value, so "15" equals "15.0"; anything else compares by its text.
    public static Primitive operator ==(Primitive left, Primitive right) =>
      Truth(left.TryGetNumber(out decimal a) && right.TryGetNumber(out decimal b) ? a == b : left.ToString() == right.ToString());

    public static Primitive operator !=(Primitive left, Primitive right) => Truth(!ConvertToBoolean(left == right));

    public static bool ConvertToBoolean(Primitive primitive) => string.Equals(primitive.text, "True", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Returns a copy of the array with the slot at index set to value; the array given stays as
    /// it was. A value that is not an array starts an empty one.
    /// </summary>
    public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
    {
      Dictionary<string, Primitive> items = array.items == null ? new Dictionary<string, Primitive>() : new Dictionary<string, Primitive>(array.items);
      items[index.ToString()] = value;
      return new Primitive(null, items);
    }

    /// <summary>The value at index, or the empty text where the slot or the array is missing.</summary>
    public static Primitive GetArrayValue(Primitive array, Primitive index) =>
      array.items != null && array.items.TryGetValue(index.ToString(), out Primitive value) ? value : default(Primitive);

    public override string ToString() => this.text ?? "";
  }
}
