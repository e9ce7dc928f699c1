/*
 * Models the two logical operators as two shared instances that differ only by an integer tag.
 * Equality and hashing read nothing but that tag, so an instance compares by case rather than by
 * reference.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace SmallBasicCompiler
{
	/// <summary>
	/// The operator of a binary logical expression: And (tag 0) or Or (tag 1).
	/// </summary>
	[Serializable]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public class logical : IEquatable<logical>, IStructuralEquatable
	{
		internal readonly int _tag;

		internal static readonly logical _unique_And = new logical(0);

		internal static readonly logical _unique_Or = new logical(1);

		/// <summary>
		/// Internal, so outside code gets instances only through And and Or; an instance made
		/// inside the assembly with a matching tag still equals the shared one, because Equals
		/// compares tags.
		/// </summary>
		internal logical(int _tag)
		{
			this._tag = _tag;
		}

		public static logical And
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			get { return _unique_And; }
		}

		public bool IsAnd
		{
			get { return Tag == 0; }
		}

		public static logical Or
		{
			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			get { return _unique_Or; }
		}

		public bool IsOr
		{
			get { return Tag == 1; }
		}

		public int Tag
		{
			get { return _tag; }
		}

		/// <summary>
		/// The comparer is ignored and the tag is the hash, so And hashes to 0 and Or to 1.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			return Tag;
		}

		public override sealed int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			logical other = obj as logical;
			if (other == null)
			{
				return false;
			}
			return _tag == other._tag;
		}

		public bool Equals(logical obj)
		{
			if (obj == null)
			{
				return false;
			}
			return _tag == obj._tag;
		}

		/// <summary>
		/// The as-cast turns null and any non-logical object into false before the typed Equals
		/// runs.
		/// </summary>
		public override sealed bool Equals(object obj)
		{
			logical other = obj as logical;
			if (other == null)
			{
				return false;
			}
			return Equals(other);
		}
	}
}
