/*
 * Represents a pattern as one of three cases: Bind wraps a string, Clause wraps a clause, and
 * Tuple wraps an F# list of further patterns, so patterns nest to any depth through Tuple. Outside
 * the assembly, instances come only from the NewBind, NewClause and NewTuple factories, and
 * callers tell cases apart by type tests, the Is properties or the Tag number 0, 1 or 2. Equality
 * and hashing first separate the cases and then defer to the wrapped value, recursing through
 * tuple lists. Debugger support shows each case as formatted text and through a proxy exposing its
 * single field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Small_Basic_Compiler;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class pattern : IEquatable<pattern>, IStructuralEquatable
{
   /// <summary>
   /// The internal constructor keeps other assemblies from adding cases, which the case tests in
   /// Tag, GetHashCode and Equals depend on.
   /// </summary>
   [DebuggerNonUserCode]
   internal pattern()
   {
   }

   [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
   public static pattern NewBind(string item)
   {
      return new pattern.Bind(item);
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public bool IsBind
   {
      [DebuggerNonUserCode]
      get
      {
         return this is pattern.Bind;
      }
   }

   [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
   public static pattern NewClause(clause item)
   {
      return new pattern.Clause(item);
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public bool IsClause
   {
      [DebuggerNonUserCode]
      get
      {
         return this is pattern.Clause;
      }
   }

   [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
   public static pattern NewTuple(FSharpList<pattern> item)
   {
      return new pattern.Tuple(item);
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public bool IsTuple
   {
      [DebuggerNonUserCode]
      get
      {
         return this is pattern.Tuple;
      }
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public int Tag
   {
      [DebuggerNonUserCode]
      get
      {
         // Tuple and Clause are tested first and everything else falls to 0, so Bind reports 0;
         // the three values match the UnionCase indices on the factories.
         pattern _this = this;
         int tag;
         if (_this is pattern.Tuple)
         {
            tag = 2;
         }
         else
         {
            if (_this is pattern.Clause)
            {
               tag = 1;
            }
            else
            {
               tag = 0;
            }
         }
         return tag;
      }
   }

   [DebuggerNonUserCode]
   [SpecialName]
   internal object __DebugDisplay()
   {
      // Called by the DebuggerDisplay attribute; F# structured printing renders the case name with
      // its contents.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<pattern, string>>(new PrintfFormat<FSharpFunc<pattern, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
   }

   public int GetHashCode(IEqualityComparer comp)
   {
      // The tag is mixed into the contents' hash so equal contents in different cases hash apart:
      // Clause adds (1<<6)+(1>>2) = 64, Tuple adds (2<<6)+(2>>2) = 128, and Bind adds 0, each on
      // top of -1640531527 plus the item's hash.
      int hashCode;
      pattern.Clause clauseCase = this as pattern.Clause;
      if (clauseCase != null)
      {
         hashCode = 1;
         hashCode = -1640531527 + (clauseCase.item.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
         return hashCode;
      }
      pattern.Tuple tupleCase = this as pattern.Tuple;
      if (tupleCase != null)
      {
         hashCode = 2;
         hashCode = -1640531527 + (tupleCase.item.GetHashCode(comp) + ((hashCode << 6) + (hashCode >> 2)));
         return hashCode;
      }
      // Any value that is neither Clause nor Tuple is taken to be Bind; the cast throws for any
      // other subclass.
      pattern.Bind bindCase = (pattern.Bind)this;
      hashCode = 0;
      // A null string contributes 0, so Bind(null) hashes to exactly -1640531527.
      hashCode = -1640531527 + (((bindCase.item != null) ? bindCase.item.GetHashCode() : 0) + ((hashCode << 6) + (hashCode >> 2)));
      return hashCode;
   }

   public override sealed int GetHashCode()
   {
      // The F# generic comparer makes nested clauses and tuple lists hash by content rather than
      // by reference.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
   }

   public bool Equals(object obj, IEqualityComparer comp)
   {
      pattern other = obj as pattern;
      if (other == null)
      {
         return false;
      }
      // Checking tags first guarantees that the casts of other below match the case of this.
      if (this.Tag != other.Tag)
      {
         return false;
      }
      pattern.Clause clauseCase = this as pattern.Clause;
      if (clauseCase != null)
      {
         pattern.Clause otherClause = (pattern.Clause)other;
         // The same comparer is passed down so nested values are compared by the same rules as
         // this call.
         return clauseCase.item.Equals((object)otherClause.item, comp);
      }
      pattern.Tuple tupleCase = this as pattern.Tuple;
      if (tupleCase != null)
      {
         pattern.Tuple otherTuple = (pattern.Tuple)other;
         return tupleCase.item.Equals((object)otherTuple.item, comp);
      }
      pattern.Bind bindCase = (pattern.Bind)this;
      pattern.Bind otherBind = (pattern.Bind)other;
      // string.Equals compares ordinally and counts two nulls as equal, matching the null handling
      // in GetHashCode.
      return string.Equals(bindCase.item, otherBind.item);
   }

   public bool Equals(pattern obj)
   {
      if (obj == null)
      {
         return false;
      }
      if (this.Tag != obj.Tag)
      {
         return false;
      }
      pattern.Clause clauseCase = this as pattern.Clause;
      if (clauseCase != null)
      {
         pattern.Clause otherClause = (pattern.Clause)obj;
         return clauseCase.item.Equals(otherClause.item);
      }
      pattern.Tuple tupleCase = this as pattern.Tuple;
      if (tupleCase != null)
      {
         pattern.Tuple otherTuple = (pattern.Tuple)obj;
         // F# structural list equality: the lists must have equal length and equal elements in
         // order, each element compared through pattern's own Equals.
         return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<pattern>>(tupleCase.item, otherTuple.item);
      }
      pattern.Bind bindCase = (pattern.Bind)this;
      pattern.Bind otherBind = (pattern.Bind)obj;
      return string.Equals(bindCase.item, otherBind.item);
   }

   public override sealed bool Equals(object obj)
   {
      // A null or non-pattern argument gives false; otherwise the typed overload decides, so both
      // overloads agree.
      pattern pattern2 = obj as pattern;
      if (pattern2 == null)
      {
         return false;
      }
      return this.Equals(pattern2);
   }

   [Serializable]
   [SpecialName]
   [DebuggerTypeProxy(typeof(pattern.BindDebugView))]
   [DebuggerDisplay("{__DebugDisplay(),nq}")]
   public class Bind : pattern
   {
      [DebuggerNonUserCode]
      internal Bind(string item)
      {
         this.item = item;
      }
      /// <summary>
      /// Hidden from the debugger because BindDebugView shows it as Item; readonly, so the case
      /// keeps the string it was built with.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public string Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this.item;
         }
      }
   }

   [Serializable]
   [SpecialName]
   [DebuggerTypeProxy(typeof(pattern.ClauseDebugView))]
   [DebuggerDisplay("{__DebugDisplay(),nq}")]
   public class Clause : pattern
   {
      [DebuggerNonUserCode]
      internal Clause(clause item)
      {
         this.item = item;
      }
      /// <summary>
      /// Readonly reference to the wrapped clause; ClauseDebugView shows it in the debugger.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly clause item;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public clause Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this.item;
         }
      }
   }

   [Serializable]
   [SpecialName]
   [DebuggerTypeProxy(typeof(pattern.TupleDebugView))]
   [DebuggerDisplay("{__DebugDisplay(),nq}")]
   public class Tuple : pattern
   {
      [DebuggerNonUserCode]
      internal Tuple(FSharpList<pattern> item)
      {
         this.item = item;
      }
      /// <summary>
      /// Readonly reference to the nested pattern list; an empty list is a Tuple with no elements
      /// and compares equal only to another empty Tuple.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<pattern> item;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public FSharpList<pattern> Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this.item;
         }
      }
   }

   /// <summary>
   /// Debugger proxy named by DebuggerTypeProxy on Bind; it replaces the default view so the hidden
   /// field appears once, as Item.
   /// </summary>
   [SpecialName]
   internal class BindDebugView
   {
      [DebuggerNonUserCode]
      public BindDebugView(pattern.Bind obj)
      {
         this._obj = obj;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal pattern.Bind _obj;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public string Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this._obj.item;
         }
      }
   }

   /// <summary>
   /// Debugger proxy for Clause, showing the wrapped clause as Item.
   /// </summary>
   [SpecialName]
   internal class ClauseDebugView
   {
      [DebuggerNonUserCode]
      public ClauseDebugView(pattern.Clause obj)
      {
         this._obj = obj;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal pattern.Clause _obj;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public clause Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this._obj.item;
         }
      }
   }

   /// <summary>
   /// Debugger proxy for Tuple, showing the nested pattern list as Item.
   /// </summary>
   [SpecialName]
   internal class TupleDebugView
   {
      [DebuggerNonUserCode]
      public TupleDebugView(pattern.Tuple obj)
      {
         this._obj = obj;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal pattern.Tuple _obj;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public FSharpList<pattern> Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this._obj.item;
         }
      }
   }
}
