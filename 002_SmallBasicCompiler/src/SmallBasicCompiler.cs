/*
 * Defines two union-style node types: invoke, with three cases (Call holding a name and an expr
 * list, Method holding two names and an expr list, PropertyGet holding two names), and assign,
 * whose single case Set pairs a name with an expr. Values are made only through the NewX factories
 * and are read back through Tag, the IsX properties, type tests on the nested case classes, or the
 * ItemN getters. Both types give structural equality and hashing: string fields compare by value
 * and expr fields go through an IEqualityComparer, so equal trees hash alike. Debugger attributes
 * and proxy classes hide the raw fields and show formatted views instead.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.SmallBasic.Library;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable enable
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class invoke : IEquatable<invoke>, IStructuralEquatable
{
  /// <summary>
  /// Internal so code outside this assembly cannot subclass invoke and add cases the equality and
  /// hashing branches do not know about.
  /// </summary>
  [DebuggerNonUserCode]
  internal invoke()
  {
  }

  /// <summary>
  /// Each factory returns the base type, so callers hold an invoke and must test Tag, IsX or the
  /// type to reach the fields.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static invoke NewCall(string item1, FSharpList<expr> item2) => (invoke) new invoke.Call(item1, item2);

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsCall
  {
    [DebuggerNonUserCode] get => this is invoke.Call;
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static invoke NewMethod(string item1, string item2, FSharpList<expr> item3) => (invoke) new invoke.Method(item1, item2, item3);

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsMethod
  {
    [DebuggerNonUserCode] get => this is invoke.Method;
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static invoke NewPropertyGet(string item1, string item2) => (invoke) new invoke.PropertyGet(item1, item2);

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsPropertyGet
  {
    [DebuggerNonUserCode] get => this is invoke.PropertyGet;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag
  {
    [DebuggerNonUserCode]
    get
    {
      // Tag is derived from the runtime type, not stored: PropertyGet gives 2, Method gives 1, and
      // anything else falls through to 0, the Call case; for example a Method value fails the
      // first test and passes the second, giving 1.
      return !(this is invoke.PropertyGet) ? (!(this is invoke.Method) ? 0 : 1) : 2;
    }
  }

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<invoke, string>>(new PrintfFormat<FSharpFunc<invoke, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  /// <summary>
  /// Starts num at the case's tag, then folds fields from last to first, each step adding a field
  /// hash to a fixed constant plus num shifted left by 6 and right by 2. Null strings count as 0.
  /// For a PropertyGet with both names null, the first step gives -1640531527 + (0 + 128 + 0) =
  /// -1640531399, and the next step wraps on overflow in the default unchecked context.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this == null)
      return 0;
    int num;
    if (this is invoke.Method method)
    {
      num = 1;
      // Expr lists are hashed through comp so nested expr values use the same comparer as the
      // outer call; strings use their own GetHashCode.
      num = -1640531527 + (method.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((method.item2 != null ? method.item2.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((method.item1 != null ? method.item1.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      return num;
    }
    if (this is invoke.PropertyGet propertyGet)
    {
      num = 2;
      num = -1640531527 + ((propertyGet.item2 != null ? propertyGet.item2.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((propertyGet.item1 != null ? propertyGet.item1.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      return num;
    }
    // The cast assumes every value that is not Method or PropertyGet is a Call; a new case added
    // without its own branch here would throw InvalidCastException.
    invoke.Call call = (invoke.Call) this;
    num = 0;
    num = -1640531527 + (call.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
    num = -1640531527 + ((call.item1 != null ? call.item1.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
    return num;
  }

  /// <summary>
  /// Uses the F# generic comparer so hashing agrees with the typed Equals below for ordinary
  /// dictionary and set use.
  /// </summary>
  public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Compares structurally with the supplied comparer; a non-invoke argument gives false rather
  /// than throwing.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (this == null)
      return obj == null;
    if (!(obj is invoke other))
      return false;
    // Comparing tags first makes the later casts of other safe, because both values are then known
    // to be the same case.
    if (this.Tag != other.Tag)
      return false;
    if (this is invoke.Method method1)
    {
      invoke.Method method2 = (invoke.Method) other;
      // Names compare ordinally with string.Equals (two nulls are equal), and the expr list is
      // compared only when both names match.
      return string.Equals(method1.item1, method2.item1) && string.Equals(method1.item2, method2.item2) && method1.item3.Equals((object) method2.item3, comp);
    }
    if (this is invoke.PropertyGet propertyGet1)
    {
      invoke.PropertyGet propertyGet2 = (invoke.PropertyGet) other;
      return string.Equals(propertyGet1.item1, propertyGet2.item1) && string.Equals(propertyGet1.item2, propertyGet2.item2);
    }
    invoke.Call call1 = (invoke.Call) this;
    invoke.Call call2 = (invoke.Call) other;
    return string.Equals(call1.item1, call2.item1) && call1.item2.Equals((object) call2.item2, comp);
  }

  /// <summary>
  /// Same case-by-case comparison as above, but expr lists use F# generic equality instead of a
  /// passed comparer, so no comparer is needed from the caller.
  /// </summary>
  public bool Equals(invoke obj)
  {
    if (this == null)
      return obj == null;
    if (obj == null)
      return false;
    if (this.Tag != obj.Tag)
      return false;
    if (this is invoke.Method method1)
    {
      invoke.Method method2 = (invoke.Method) obj;
      return string.Equals(method1.item1, method2.item1) && string.Equals(method1.item2, method2.item2) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<expr>>(method1.item3, method2.item3);
    }
    if (this is invoke.PropertyGet propertyGet1)
    {
      invoke.PropertyGet propertyGet2 = (invoke.PropertyGet) obj;
      return string.Equals(propertyGet1.item1, propertyGet2.item1) && string.Equals(propertyGet1.item2, propertyGet2.item2);
    }
    invoke.Call call1 = (invoke.Call) this;
    invoke.Call call2 = (invoke.Call) obj;
    return string.Equals(call1.item1, call2.item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<expr>>(call1.item2, call2.item2);
  }

  /// <summary>
  /// Routes object equality to the typed overload; a null or non-invoke argument gives false.
  /// </summary>
  public sealed override bool Equals(object obj) => obj is invoke other && this.Equals(other);

  /// <summary>
  /// Case 0: item1 is a name and item2 an ordered list of expr arguments; both fields are readonly,
  /// so a value never changes after construction.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof (invoke.CallDebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Call : invoke
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<expr> item2;

    [DebuggerNonUserCode]
    internal Call(string item1, FSharpList<expr> item2)
    {
      this.item1 = item1;
      this.item2 = item2;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public string Item1
    {
      [DebuggerNonUserCode] get => this.item1;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    [DebuggerNonUserCode]
    public FSharpList<expr> Item2
    {
      [DebuggerNonUserCode] get => this.item2;
    }
  }

  /// <summary>
  /// Case 1: two names in item1 and item2 plus an expr list in item3; equality and hashing use all
  /// three fields.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof (invoke.MethodDebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Method : invoke
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpList<expr> item3;

    [DebuggerNonUserCode]
    internal Method(string item1, string item2, FSharpList<expr> item3)
    {
      this.item1 = item1;
      this.item2 = item2;
      this.item3 = item3;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public string Item1
    {
      [DebuggerNonUserCode] get => this.item1;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public string Item2
    {
      [DebuggerNonUserCode] get => this.item2;
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
    public FSharpList<expr> Item3
    {
      [DebuggerNonUserCode] get => this.item3;
    }
  }

  /// <summary>
  /// Case 2: two names and no arguments, so equality and hashing involve strings only and never
  /// call into expr.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof (invoke.PropertyGetDebugTypeProxy))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class PropertyGet : invoke
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item2;

    [DebuggerNonUserCode]
    internal PropertyGet(string item1, string item2)
    {
      this.item1 = item1;
      this.item2 = item2;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public string Item1
    {
      [DebuggerNonUserCode] get => this.item1;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    [DebuggerNonUserCode]
    public string Item2
    {
      [DebuggerNonUserCode] get => this.item2;
    }
  }

  /// <summary>
  /// Because the fields carry DebuggerBrowsable Never, these proxies re-expose them as Item
  /// properties in the debugger's expanded view.
  /// </summary>
  [SpecialName]
  internal class CallDebugTypeProxy
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal invoke.Call _obj;

    [DebuggerNonUserCode]
    public CallDebugTypeProxy(invoke.Call obj) => this._obj = obj;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public string Item1
    {
      [DebuggerNonUserCode] get => this._obj.item1;
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
    public FSharpList<expr> Item2
    {
      [DebuggerNonUserCode] get => this._obj.item2;
    }
  }

  [SpecialName]
  internal class MethodDebugTypeProxy
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal invoke.Method _obj;

    [DebuggerNonUserCode]
    public MethodDebugTypeProxy(invoke.Method obj) => this._obj = obj;

    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public string Item1
    {
      [DebuggerNonUserCode] get => this._obj.item1;
    }

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    public string Item2
    {
      [DebuggerNonUserCode] get => this._obj.item2;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
    [DebuggerNonUserCode]
    public FSharpList<expr> Item3
    {
      [DebuggerNonUserCode] get => this._obj.item3;
    }
  }

  [SpecialName]
  internal class PropertyGetDebugTypeProxy
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal invoke.PropertyGet _obj;

    [DebuggerNonUserCode]
    public PropertyGetDebugTypeProxy(invoke.PropertyGet obj) => this._obj = obj;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    public string Item1
    {
      [DebuggerNonUserCode] get => this._obj.item1;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    [DebuggerNonUserCode]
    public string Item2
    {
      [DebuggerNonUserCode] get => this._obj.item2;
    }
  }
}

/// <summary>
/// Single-case union: every assign is a Set of a name (item1) and an expr (item2), built through
/// NewSet.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class assign : IEquatable<assign>, IStructuralEquatable
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly string item1;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly expr item2;

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static assign NewSet(string item1, expr item2) => new assign(item1, item2);

  [DebuggerNonUserCode]
  internal assign(string item1, expr item2)
  {
    this.item1 = item1;
    this.item2 = item2;
  }

  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  [DebuggerNonUserCode]
  public string Item1
  {
    [DebuggerNonUserCode] get => this.item1;
  }

  [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
  [DebuggerNonUserCode]
  public expr Item2
  {
    [DebuggerNonUserCode] get => this.item2;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public int Tag
  {
    // Always 0 because Set is the only case; it matches the union convention so callers can treat
    // it like invoke.Tag.
    [DebuggerNonUserCode] get => 0;
  }

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<assign, string>>(new PrintfFormat<FSharpFunc<assign, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  /// <summary>
  /// Uses the same folding as invoke but starts at 0 and hashes item2 before item1. For example,
  /// with an expr hash h and a null name, the first step gives h - 1640531527, and the second adds
  /// the constant to that value's shifts.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this == null)
      return 0;
    assign assign = this;
    int num = 0;
    num = -1640531527 + (assign.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
    string str = assign.item1;
    num = -1640531527 + ((str != null ? str.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
    return num;
  }

  public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Matches only another assign; names compare ordinally, and the expr is compared through comp
  /// only when the names are equal.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (this == null)
      return obj == null;
    if (!(obj is assign objB))
      return false;
    assign objA = this;
    IEqualityComparer comp1 = comp;
    return string.Equals(objA.item1, objB.item1) && objA.item2.Equals((object) objB.item2, comp1);
  }

  /// <summary>
  /// Delegates the expr comparison to expr's own Equals, so nested structure compares the same way
  /// expr defines it.
  /// </summary>
  public bool Equals(assign obj)
  {
    if (this == null)
      return obj == null;
    if (obj == null)
      return false;
    assign assign1 = this;
    assign assign2 = obj;
    return string.Equals(assign1.item1, assign2.item1) && assign1.item2.Equals(assign2.item2);
  }

  /// <summary>
  /// Object equality defers to the typed overload, which keeps Equals(object) and GetHashCode
  /// consistent for use in hashed collections.
  /// </summary>
  public sealed override bool Equals(object obj) => obj is assign other && this.Equals(other);
}
