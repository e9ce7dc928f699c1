// Stand-in for the Small Basic runtime library, which no registry here serves: only the members
// that 001_part's compiled program calls, written from those calls.
namespace Microsoft.SmallBasic.Library
{
  public static class Array
  {
    public static Primitive IsArray(Primitive array) => Primitive.Truth(array.items != null);

    public static Primitive GetItemCount(Primitive array) => array.items == null ? 0 : array.items.Count;
  }
}
