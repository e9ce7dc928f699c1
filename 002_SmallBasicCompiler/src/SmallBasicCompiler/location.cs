/*
 * Models a location as an immutable single-case F# union value that pairs a string with a list of
 * expr nodes. Values are built through NewLocation and read through Item1 and Item2. Two values
 * are equal when their strings match exactly and their expression lists are equal element by
 * element. Hash codes combine both fields, so equal values hash alike.
 */
using System;
using System.Collections.Generic;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.SmallBasic.Library;

namespace SmallBasicCompiler
{
[Serializable]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class location : IEquatable<location>, System.Collections.IStructuralEquatable
{ 
  /// <summary>
  /// Set once in the constructor; a null string is allowed and hashes as 0.
  /// </summary>
  internal readonly string item1;
  internal readonly FSharpList<expr> item2;

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static location NewLocation(string item1, FSharpList<expr> item2)
  {
    // This is the only public way to create a value, because the constructor is internal.
    return new location(item1, item2);
  }

  internal location(string item1, FSharpList<expr> item2)
  {
    this.item1 = item1;
    this.item2 = item2;
  }

  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  public string Item1
  {
    get
    {
      return this.item1;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
  public FSharpList<expr> Item2
  {
    get
    {
      return this.item2;
    }
  }

  public int Tag
  {
    get
    {
      // Only one case exists, so the tag is always 0.
      return 0;
    }
  }

  internal object __DebugDisplay()
  {
    // Renders the value with F# structured formatting for the DebuggerDisplay attribute.
    return ExtraTopLevelOperators.PrintFormatToString(
      new PrintfFormat<FSharpFunc<location, string>, Unit, string, string>("%+0.8A")).Invoke(this);
  }

  public int GetHashCode(System.Collections.IEqualityComparer comp)
  {
    if (this != null)
    {
      int num = 0;
      location _arg1 = this;
      num = 0;
      // Item2 is mixed in first from a start of 0, so a list hash h gives a running value of
      // -1640531527 + h.
      num = -1640531527 + (_arg1.item2.GetHashCode(comp) + ((num << 6) + (int) ((uint) num >> 2)));
      int num1 = -1640531527;
      System.Collections.IEqualityComparer comp1 = comp;
      string item1 = _arg1.item1;
      int num2;
      if (item1 != null)
      {
        string str = item1;
        num2 = str.GetHashCode();
      }
      else
        num2 = 0;
      // The string hash h1 is folded in as -1640531527 + (h1 + (num << 6) + (num unsigned-shifted
      // right by 2)), so the order of the fields matters.
      num = num1 + (num2 + ((num << 6) + (int) ((uint) num >> 2)));
      return num;
    }
    else
      return 0;
  }

  public sealed override int GetHashCode()
  {
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(object obj, System.Collections.IEqualityComparer comp)
  {
    if (this != null)
    {
      location location;
      if ((location = obj as location) != null)
      {
        location _arg2 = location;
        location _arg1 = this;
        // The strings are compared first, so the lists are only compared when the strings already
        // match.
        if (string.Equals(_arg1.item1, _arg2.item1))
        {
          System.Collections.IEqualityComparer comp1 = comp;
          FSharpList<expr> item2 = _arg1.item2;
          FSharpList<expr> other = _arg2.item2;
          return item2.Equals((object) other, comp1);
        }
        else
          return false;
      }
      else
        return false;
    }
    else
      return obj == null;
  }

  public bool Equals(location obj)
  {
    if (this != null)
    {
      if ((object) obj != null)
      {
        location _arg2 = this;
        location _arg1 = obj;
        if (string.Equals(_arg2.item1, _arg1.item1))
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<expr>>(_arg2.item2, _arg1.item2);
        else
          return false;
      }
      else
        return false;
    }
    else
      return obj == null;
  }

  public sealed override bool Equals(object obj)
  {
    location location;
    // Any argument that is not a location, including null, is unequal.
    if ((location = obj as location) != null)
      return this.Equals(location);
    else
      return false;
  }
}
}
