/*
 * Represents the four arithmetic operators as a closed set of tagged values, exposed to F# as a
 * union with cases Add, Subtract, Multiply and Divide. Each case is a single shared instance built
 * once in a static field. Equality, hashing and ordering look only at the integer tag, so two
 * instances with the same tag behave as the same operator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace SmallBasicCompiler
{
	[Serializable]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public class arithmetic : IEquatable<arithmetic>, IStructuralEquatable, IComparable<arithmetic>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// The tag fixes both identity and sort order: Add 0, Subtract 1, Multiply 2, Divide 3.
		/// </summary>
		internal readonly int _tag;

		internal static readonly arithmetic _unique_Add = new arithmetic(0);

		internal static readonly arithmetic _unique_Subtract = new arithmetic(1);

		internal static readonly arithmetic _unique_Multiply = new arithmetic(2);

		internal static readonly arithmetic _unique_Divide = new arithmetic(3);

		internal arithmetic(int _tag)
		{
			this._tag = _tag;
		}

		public static arithmetic Add
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get { return _unique_Add; }
		}

		public bool IsAdd
		{
			get { return Tag == 0; }
		}

		public static arithmetic Subtract
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			get { return _unique_Subtract; }
		}

		public bool IsSubtract
		{
			get { return Tag == 1; }
		}

		public static arithmetic Multiply
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			get { return _unique_Multiply; }
		}

		public bool IsMultiply
		{
			get { return Tag == 2; }
		}

		public static arithmetic Divide
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			get { return _unique_Divide; }
		}

		public bool IsDivide
		{
			get { return Tag == 3; }
		}

		public int Tag
		{
			get { return _tag; }
		}

		public int CompareTo(arithmetic obj)
		{
			if (obj == null)
			{
				return 1;
			}
			if (_tag == obj._tag)
			{
				return 0;
			}
			// Orders by tag difference, e.g. Multiply against Add gives 2 - 0 = 2, which is
			// positive, so Add sorts first; a null argument sorts below any case.
			return _tag - obj._tag;
		}

		public int CompareTo(object obj)
		{
			// The cast throws if obj is some other type, while a null obj passes through and
			// yields 1.
			return CompareTo((arithmetic)obj);
		}

		public int CompareTo(object obj, IComparer comp)
		{
			return CompareTo((arithmetic)obj);
		}

		public int GetHashCode(IEqualityComparer comp)
		{
			// The tag itself is the hash, so the comparer is ignored and equal cases hash alike.
			return Tag;
		}

		public override sealed int GetHashCode()
		{
			return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			arithmetic other = obj as arithmetic;
			if (other == null)
			{
				return false;
			}
			return _tag == other._tag;
		}

		public bool Equals(arithmetic obj)
		{
			if (obj == null)
			{
				return false;
			}
			return _tag == obj._tag;
		}

		public override sealed bool Equals(object obj)
		{
			arithmetic other = obj as arithmetic;
			if (other == null)
			{
				return false;
			}
			return Equals(other);
		}
	}
}
