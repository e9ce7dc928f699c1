/*
 * Holds a literal as an abstract base with one nested subclass per case, built through NewInt and
 * NewString. Tag, IsInt and IsString are read from the runtime subclass of the object. Equals
 * compares the tags first and then the payload, so Int 1 never equals String "1". GetHashCode
 * mixes the case number with the payload, so values built separately but equal hash alike and can
 * serve as dictionary keys.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace SmallBasicCompiler
{
/// <summary>
/// Closed union of the literals a program holds: Int (a whole number) and String (a text). The
/// internal constructor keeps callers from adding cases, so Tag only ever sees these two.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class value : IEquatable<value>, IStructuralEquatable
{
   [DebuggerNonUserCode]
   internal value()
   {
   }

   /// <summary>
   /// Each call makes a new object, so two NewInt(1) results are distinct references that still
   /// compare equal through Equals.
   /// </summary>
   [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
   public static value NewInt(int item)
   {
      return new value.Int(item);
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public bool IsInt
   {
      [DebuggerNonUserCode]
      get
      {
         return this is value.Int;
      }
   }

   [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
   public static value NewString(string item)
   {
      return new value.String(item);
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public bool IsString
   {
      [DebuggerNonUserCode]
      get
      {
         return this is value.String;
      }
   }

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   [DebuggerNonUserCode]
   public int Tag
   {
      [DebuggerNonUserCode]
      get
      {
         // Any case other than String reports 0, the Int position.
         return (this is value.String) ? 1 : 0;
      }
   }

   public int GetHashCode(IEqualityComparer comp)
   {
      int hashCode;
      value.String stringCase = this as value.String;
      if (stringCase != null)
      {
         // The seed 1 mixes to (1 << 6) + (1 >> 2) = 64, so a String hashes to -1640531527 + text
         // hash + 64.
         hashCode = 1;
         // A null text hashes as 0, matching Equals, where two null texts compare equal.
         hashCode = -1640531527 + (((stringCase.item != null) ? stringCase.item.GetHashCode() : 0) + ((hashCode << 6) + (hashCode >> 2)));
         return hashCode;
      }
      // Reaching here means the value is not a String, and the cast takes it to be Int. With seed
      // 0 the mix adds nothing, so Int 1 hashes to -1640531527 + 1 = -1640531526.
      value.Int intCase = (value.Int)this;
      hashCode = 0;
      hashCode = -1640531527 + (intCase.item + ((hashCode << 6) + (hashCode >> 2)));
      return hashCode;
   }

   public override sealed int GetHashCode()
   {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
   }

   /// <summary>
   /// The comparer is ignored, so this gives the same answer as the plain Equals.
   /// </summary>
   public bool Equals(object obj, IEqualityComparer comp)
   {
      value other = obj as value;
      if (other == null)
      {
         return false;
      }
      return this.Equals(other);
   }

   public bool Equals(value obj)
   {
      if (obj == null)
      {
         return false;
      }
      // Comparing tags first guarantees that both casts below succeed, and it keeps an Int from
      // matching a String with the same digits.
      if (this.Tag != obj.Tag)
      {
         return false;
      }
      value.String stringCase = this as value.String;
      if (stringCase != null)
      {
         // Ordinal, case-sensitive comparison; two null texts count as equal.
         return string.Equals(stringCase.item, ((value.String)obj).item);
      }
      // Int payloads compare as plain integers.
      return ((value.Int)this).item == ((value.Int)obj).item;
   }

   public override sealed bool Equals(object obj)
   {
      value other = obj as value;
      if (other == null)
      {
         return false;
      }
      return this.Equals(other);
   }

   [Serializable]
   [SpecialName]
   public class Int : value
   {
      [DebuggerNonUserCode]
      internal Int(int item)
      {
         this.item = item;
      }
      /// <summary>
      /// Readonly, so the payload and the hash derived from it stay fixed once the value is built.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int item;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public int Item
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
   public class String : value
   {
      [DebuggerNonUserCode]
      internal String(string item)
      {
         this.item = item;
      }
      /// <summary>
      /// NewString accepts null here, and both Equals and GetHashCode handle a null text.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public string Item
      {
         [DebuggerNonUserCode]
         get
         {
            return this.item;
         }
      }
   }
}
}
