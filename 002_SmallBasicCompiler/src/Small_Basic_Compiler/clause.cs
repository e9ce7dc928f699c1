/*
 * Represents a clause as one of four cases: Any, Is (a comparison and a value), Range (two values)
 * and Pattern (a pattern), told apart by an integer tag set in the shared constructor. Any is a
 * single shared instance. The other cases are nested subclasses built by the New factory methods,
 * and the Is properties test the tag. Equality and hashing compare tags first, then downcast to
 * the subclass and compare or combine its fields, so distinct objects of one case with equal
 * fields are equal.
 */
using Microsoft.FSharp.Core;
using SmallBasicCompiler;

namespace Small_Basic_Compiler {
 [System.Serializable]
 [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
 [CompilationMapping(SourceConstructFlags.SumType)]
 public class clause : System.IEquatable<clause>, System.Collections.IStructuralEquatable {
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly clause _unique_Any = new clause(0);
  
  /// <summary>
  /// Internal, so instances come only from the nested case classes or this assembly, keeping tag
  /// and subclass in step.
  /// </summary>
  internal clause(int _tag) {
   this._tag = _tag;
  }

  public static clause Any {
   [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
   get { return _unique_Any; }
  }

  public bool IsAny {
   get { return Tag == 0; }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static clause NewIs(comparison item1, value item2) {
   return new clause.Is(item1, item2);
  }

  public bool IsIs {
   get { return Tag == 1; }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static clause NewRange(value item1, value item2) {
   return new clause.Range(item1, item2);
  }

  public bool IsRange {
   get { return Tag == 2; }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  public static clause NewPattern(pattern item) {
   return new clause.Pattern(item);
  }

  public bool IsPattern {
   get { return Tag == 3; }
  }

  public int Tag {
   get { return _tag; }
  }

  /// <summary>
  /// Formats the value with the F# %A structured printer for the debugger display string.
  /// </summary>
  internal object __DebugDisplay() {
   return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<clause, string>>(
    new PrintfFormat<FSharpFunc<clause, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Mixes an item hash into the running hash, with int arithmetic wrapping silently on overflow;
  /// for example, hash 1 and itemHash 0 give -1640531527 + (64 + 0) = -1640531463.
  /// </summary>
  private static int Combine(int hash, int itemHash) {
   return -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
  }

  public int GetHashCode(System.Collections.IEqualityComparer comp) {
   int hash;
   switch (Tag) {
    case 1: {
     clause.Is isClause = (clause.Is)this;
     hash = 1;
     // The case number seeds the hash and the second field goes in before the first, as in Range
     // below, where Range(a, b) and Range(b, a) therefore normally hash differently.
     hash = Combine(hash, isClause.item2.GetHashCode(comp));
     hash = Combine(hash, isClause.item1.GetHashCode(comp));
     return hash;
    }
    case 2: {
     clause.Range rangeClause = (clause.Range)this;
     hash = 2;
     hash = Combine(hash, rangeClause.item2.GetHashCode(comp));
     hash = Combine(hash, rangeClause.item1.GetHashCode(comp));
     return hash;
    }
    case 3: {
     clause.Pattern patternClause = (clause.Pattern)this;
     hash = 3;
     hash = Combine(hash, patternClause.item.GetHashCode(comp));
     return hash;
    }
    // Any has no fields and hashes to 0.
    default:
     return 0;
   }
  }

  public sealed override int GetHashCode() {
   // Uses the F# generic equality comparer so this overload agrees with the structural one.
   return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Returns false for null, a non-clause or a different tag before any downcast, so the casts in
  /// each case cannot fail; the comparer is passed on to the fields.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
   clause other = obj as clause;
   if (other == null) {
    return false;
   }
   if (_tag != other._tag) {
    return false;
   }
   switch (Tag) {
    case 1: {
     clause.Is left = (clause.Is)this;
     clause.Is right = (clause.Is)other;
     if (!left.item1.Equals((object)right.item1, comp)) {
      return false;
     }
     return left.item2.Equals((object)right.item2, comp);
    }
    case 2: {
     clause.Range left = (clause.Range)this;
     clause.Range right = (clause.Range)other;
     if (!left.item1.Equals((object)right.item1, comp)) {
      return false;
     }
     return left.item2.Equals((object)right.item2, comp);
    }
    case 3: {
     clause.Pattern left = (clause.Pattern)this;
     clause.Pattern right = (clause.Pattern)other;
     return left.item.Equals((object)right.item, comp);
    }
    // Tag 0 (Any) lands here; with no fields, matching tags are enough.
    default:
     return true;
   }
  }

  /// <summary>
  /// Typed equality using each field's own Equals rather than a comparer, checking the tag first as
  /// the structural overload does.
  /// </summary>
  public bool Equals(clause obj) {
   if (obj == null) {
    return false;
   }
   if (_tag != obj._tag) {
    return false;
   }
   switch (Tag) {
    case 1: {
     clause.Is left = (clause.Is)this;
     clause.Is right = (clause.Is)obj;
     if (!left.item1.Equals(right.item1)) {
      return false;
     }
     return left.item2.Equals(right.item2);
    }
    case 2: {
     clause.Range left = (clause.Range)this;
     clause.Range right = (clause.Range)obj;
     if (!left.item1.Equals(right.item1)) {
      return false;
     }
     return left.item2.Equals(right.item2);
    }
    case 3: {
     clause.Pattern left = (clause.Pattern)this;
     clause.Pattern right = (clause.Pattern)obj;
     return left.item.Equals(right.item);
    }
    default:
     return true;
   }
  }

  /// <summary>
  /// Null or non-clause objects are unequal; anything else defers to the typed Equals.
  /// </summary>
  public sealed override bool Equals(object obj) {
   clause other = obj as clause;
   if (other != null) {
    return Equals(other);
   }
   return false;
  }

  [System.Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Is : clause {
   [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
   internal readonly comparison item1;
   [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
   internal readonly value item2;

   /// <summary>
   /// Tag 1 makes IsIs true and selects this case in Equals and GetHashCode.
   /// </summary>
   internal Is(comparison item1, value item2) : base(1) {
    this.item1 = item1;
    this.item2 = item2;
   }

   [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
   public comparison Item1 {
    get { return item1; }
   }

   [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
   public value Item2 {
    get { return item2; }
   }
  }

  [System.Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Range : clause {
   [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
   internal readonly value item1;
   [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
   internal readonly value item2;

   /// <summary>
   /// Tag 2; the two values are compared position by position, so swapping them gives an unequal
   /// clause.
   /// </summary>
   internal Range(value item1, value item2) : base(2) {
    this.item1 = item1;
    this.item2 = item2;
   }

   [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
   public value Item1 {
    get { return item1; }
   }

   [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
   public value Item2 {
    get { return item2; }
   }
  }

  [System.Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Pattern : clause {
   [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
   internal readonly pattern item;

   /// <summary>
   /// Tag 3; the single pattern is the only field compared and hashed for this case.
   /// </summary>
   internal Pattern(pattern item) : base(3) {
    this.item = item;
   }

   [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
   public pattern Item {
    get { return item; }
   }
  }
 }
}
