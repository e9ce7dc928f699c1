/*
 * Represents the six comparison operators (equal, not equal, less, greater, less-or-equal and
 * greater-or-equal) as tagged singletons, mapped to F# as union cases Eq, Ne, Lt, Gt, Le and Ge.
 * Each instance is created once in a static field. Equality, hashing and ordering use only the
 * tag, so callers can test a case either through the Is properties or with Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace SmallBasicCompiler
{
	[Serializable]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public class comparison : IEquatable<comparison>, IStructuralEquatable, IComparable<comparison>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Tags 0 to 5 follow the declaration order Eq, Ne, Lt, Gt, Le, Ge, and CompareTo sorts by
		/// that order.
		/// </summary>
		internal readonly int _tag;

		internal static readonly comparison _unique_Eq = new comparison(0);

		internal static readonly comparison _unique_Ne = new comparison(1);

		internal static readonly comparison _unique_Lt = new comparison(2);

		internal static readonly comparison _unique_Gt = new comparison(3);

		internal static readonly comparison _unique_Le = new comparison(4);

		internal static readonly comparison _unique_Ge = new comparison(5);

		/// <summary>
		/// The constructor is internal, so outside code gets cases only through the static
		/// properties; a tag outside 0 to 5 would match no Is property.
		/// </summary>
		internal comparison(int _tag)
		{
			this._tag = _tag;
		}

		public static comparison Eq
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get { return _unique_Eq; }
		}

		public bool IsEq
		{
			get { return Tag == 0; }
		}

		public static comparison Ne
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			get { return _unique_Ne; }
		}

		public bool IsNe
		{
			get { return Tag == 1; }
		}

		public static comparison Lt
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			get { return _unique_Lt; }
		}

		public bool IsLt
		{
			get { return Tag == 2; }
		}

		public static comparison Gt
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			get { return _unique_Gt; }
		}

		public bool IsGt
		{
			get { return Tag == 3; }
		}

		public static comparison Le
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			get { return _unique_Le; }
		}

		public bool IsLe
		{
			get { return Tag == 4; }
		}

		public static comparison Ge
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
			get { return _unique_Ge; }
		}

		public bool IsGe
		{
			get { return Tag == 5; }
		}

		public int Tag
		{
			get { return _tag; }
		}

		public int CompareTo(comparison obj)
		{
			if (obj == null)
			{
				return 1;
			}
			if (_tag == obj._tag)
			{
				return 0;
			}
			// Subtracting small tags cannot overflow; e.g. Ge against Lt gives 5 - 2 = 3, so Ge
			// sorts after Lt.
			return _tag - obj._tag;
		}

		public int CompareTo(object obj)
		{
			return CompareTo((comparison)obj);
		}

		public int CompareTo(object obj, IComparer comp)
		{
			// The supplied comparer is not used, and an argument that is not a comparison throws
			// an invalid cast.
			return CompareTo((comparison)obj);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			return Tag;
		}

		public override sealed int GetHashCode()
		{
			return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			comparison other = obj as comparison;
			if (other == null)
			{
				return false;
			}
			// Unlike CompareTo, an argument of the wrong type or a null argument gives false
			// instead of throwing.
			return _tag == other._tag;
		}

		public bool Equals(comparison obj)
		{
			if (obj == null)
			{
				return false;
			}
			return _tag == obj._tag;
		}

		public override sealed bool Equals(object obj)
		{
			comparison other = obj as comparison;
			if (other == null)
			{
				return false;
			}
			return Equals(other);
		}
	}
}
