/*
 * Builds the expression tree nodes of a Small Basic program as a closed family of nine cases under
 * the abstract expr, laid out the way F# lays out a union type. Each nested subclass passes a
 * fixed case number, 0 to 8, to the base constructor, and that number is the only thing the Is*
 * properties, GetHashCode and both Equals overloads switch on. The static New* methods are the
 * public way to build nodes, because every constructor is internal. Nodes hold their fields in
 * readonly fields, so a tree is never changed after it is built. The nested *DebugTypeProxy
 * classes only change what a debugger shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Operators = Microsoft.FSharp.Core.Operators;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SmallBasicCompiler;


namespace Microsoft.SmallBasic.Library 
{
    /// <summary>
    /// Represents an expression.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class expr : IEquatable<expr>, IStructuralEquatable
    {
        /// <summary>
        /// Case number of this node, set once by the subclass constructor. It is hidden from the
        /// debugger and read only through Tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Int32 _tag;
        /// <summary>
        /// Internal, so only the nested case classes in this assembly can create nodes and pick a
        /// tag. Callers outside go through the New* factories.
        /// </summary>
        [DebuggerNonUserCode]
        internal expr(Int32 _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Gets expression for the underlying literal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static expr NewLiteral(value item)
        {
            // Each factory is declared to return the base expr, so callers can build trees without
            // naming the subclasses. The Literal constructor fixes the tag at 0.
            return new expr.Literal(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLiteral
        {
            [DebuggerNonUserCode]
            get
            {
                // Every Is* property compares the stored tag and does no type test. The number
                // here, the UnionCase index in the attribute and the value each constructor passes
                // to base must all agree, or these checks will report the wrong case.
                return this.Tag == 0;
            }
        }
        /// <summary>
        /// Gets named variable expression.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static expr NewIdentifier(String item)
        {
            // Identifier is tag 1. The name is stored as given, and null is not rejected.
            return new expr.Identifier(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIdentifier
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }
        /// <summary>
        /// Wraps a location value in a tag 2 node. Item gives back the same reference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static expr NewGetAt(location item)
        {
            // No null check is done here. A null location later makes GetHashCode and Equals throw
            // when they call into the field.
            return new expr.GetAt(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGetAt
        {
            [DebuggerNonUserCode]
            get
            {
                // True only for nodes built by NewGetAt, since only the GetAt constructor passes
                // 2.
                return this.Tag == 2;
            }
        }
        /// <summary>
        /// Gets function.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static expr NewFunc(invoke item)
        {
            // Func is tag 3 and holds a single invoke value.
            return new expr.Func(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFunc
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }
        /// <summary>
        /// Gets negation.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static expr NewNeg(expr item)
        {
            // Neg is tag 4. Its single child is another expr, so negations can nest to any depth.
            return new expr.Neg(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNeg
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 4;
            }
        }
        /// <summary>
        /// Gets binary arithmetic expression.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static expr NewArithmetic(expr item1, arithmetic item2, expr item3)
        {
            // Arithmetic is tag 5. Its three fields keep the order the factory received them in,
            // and hashing and equality depend on that position.
            return new expr.Arithmetic(item1, item2, item3);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsArithmetic
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 5;
            }
        }
        /// <summary>
        /// Gets binary comparison expression.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static expr NewComparison(expr item1, comparison item2, expr item3)
        {
            // Comparison is tag 6 and has the same three-part shape as Arithmetic, with a
            // comparison value in the middle.
            return new expr.Comparison(item1, item2, item3);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsComparison
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 6;
            }
        }
        /// <summary>
        /// Gets binary logical expression.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static expr NewLogical(expr item1, logical item2, expr item3)
        {
            // Logical is tag 7, with a logical value between two subexpressions.
            return new expr.Logical(item1, item2, item3);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLogical
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 7;
            }
        }
        /// <summary>
        /// Gets comma-seperated expression.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
        public static expr NewNewTuple(FSharpList<expr> item)
        {
            // NewTuple is tag 8 and wraps an F# list of expr. Nothing checks the list's length, so
            // an empty list makes a valid node.
            return new expr.NewTuple(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNewTuple
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 8;
            }
        }
        /// <summary>
        /// Exposes the case number to callers that want to switch on it directly. Values outside 0
        /// to 8 never occur, because the nine constructors are the only writers of _tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public Int32 Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }
        [DebuggerNonUserCode]
        internal Object __DebugDisplay()
        {
            // Formats the node with F#'s structured "%A" printing, which walks the whole tree. The
            // DebuggerDisplay attribute on the base and on every case class calls this method.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<expr, String>>(new PrintfFormat<FSharpFunc<expr, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Structural hash that starts from the tag and folds in each field's hash with the same
        /// shift-and-add step. Two nodes of different cases with equal field hashes still hash
        /// differently, because the seed differs.
        /// </summary>
        public Int32 GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                Int32 num = 0;
                // The cases with fields that come first are listed explicitly. Tag 0, Literal, is
                // reached through default, so a new case added without its own branch would fall
                // there and fail the Literal cast.
                switch (this.Tag)
                {
                    case 1:
                        {
                            expr.Identifier identifier = (expr.Identifier)this;
                            // Worked example: with num = 1, (1 << 6) + (1 >> 2) is 64 + 0, so the
                            // result is -1640531527 + nameHash + 64.
                            num = 1;
                            String name = identifier.item;
                            // The name is hashed with string.GetHashCode and comp is ignored,
                            // which matches the ordinal String.Equals used for names in both
                            // Equals overloads. A null name counts as 0.
                            Int32 nameHash = name != null ? name.GetHashCode() : 0;
                            num = -1640531527 + (nameHash + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 2:
                        {
                            expr.GetAt getAt = (expr.GetAt)this;
                            num = 2;
                            // The location's own comparer-aware hash is used. For tag 2 the seed
                            // term is (2 << 6) + (2 >> 2) = 128.
                            num = -1640531527 + (getAt.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 3:
                        {
                            expr.Func func = (expr.Func)this;
                            num = 3;
                            // For tag 3 the seed term is 192 + 0 = 192, added to the invoke
                            // value's hash.
                            num = -1640531527 + (func.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 4:
                        {
                            expr.Neg neg = (expr.Neg)this;
                            num = 4;
                            // Hashing the child recurses through its own GetHashCode(comp), so the
                            // cost grows with the size of the subtree. For tag 4 the seed term is
                            // 256 + 1 = 257.
                            num = -1640531527 + (neg.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 5:
                        {
                            expr.Arithmetic arithmeticExpr = (expr.Arithmetic)this;
                            num = 5;
                            // Fields are folded in reverse, item3 first. With num = 5 the first
                            // step adds 320 + 1 = 321. Each later step shifts the running value,
                            // so swapping item1 and item3 gives a different hash.
                            num = -1640531527 + (arithmeticExpr.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (arithmeticExpr.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (arithmeticExpr.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 6:
                        {
                            expr.Comparison comparisonExpr = (expr.Comparison)this;
                            num = 6;
                            // Same reverse folding as Arithmetic, starting from seed 6, whose
                            // first shift term is 384 + 1 = 385.
                            num = -1640531527 + (comparisonExpr.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (comparisonExpr.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (comparisonExpr.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 7:
                        {
                            expr.Logical logicalExpr = (expr.Logical)this;
                            num = 7;
                            // Same reverse folding, starting from seed 7, whose first shift term
                            // is 448 + 1 = 449.
                            num = -1640531527 + (logicalExpr.item3.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (logicalExpr.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (logicalExpr.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 8:
                        {
                            expr.NewTuple tuple = (expr.NewTuple)this;
                            num = 8;
                            // The whole list is hashed through comp, so element order and length
                            // both count. For tag 8 the seed term is 512 + 2 = 514.
                            num = -1640531527 + (tuple.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    default:
                        {
                            // Reached only by tag 0 in practice. With num = 0 the shift terms are
                            // both 0, so the result is -1640531527 plus the literal value's hash.
                            expr.Literal literal = (expr.Literal)this;
                            num = 0;
                            num = -1640531527 + (literal.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                }
            }
            return 0;
        }
        public sealed override Int32 GetHashCode()
        {
            // Uses F#'s generic equality comparer, so this hash agrees with Equals(expr), which is
            // what dictionaries and hash sets call.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public sealed override Boolean Equals(Object obj)
        {
            expr other;
            // Anything that is not an expr, including null, gives false. Otherwise the typed
            // Equals decides.
            return (other = (obj as expr)) != null && this.Equals(other);
        }
        /// <summary>
        /// Structural equality through the given comparer: the same case and equal fields. Names
        /// compare by ordinal string equality; every other field goes through its own Equals with
        /// comp passed on, so the comparer reaches the whole tree.
        /// </summary>
        public Boolean Equals(Object obj, IEqualityComparer comp)
        {
            // The as cast yields null for null or for objects of other types, and those are
            // rejected together with tag mismatches.
            expr other = obj as expr;
            // Comparing tags first makes the casts below safe, because both sides are then the
            // same case.
            if (other == null || this.Tag != other.Tag)
            {
                return false;
            }
            switch (this.Tag)
            {
                case 1:
                    // Ordinal string equality ignores comp. Two null names compare equal, and null
                    // against a non-null name is false.
                    return String.Equals(((expr.Identifier)this).item, ((expr.Identifier)other).item);
                case 2:
                    // Forwards comp into the location's own structural Equals so a custom comparer
                    // applies inside it too.
                    return ((expr.GetAt)this).item.Equals((Object)((expr.GetAt)other).item, comp);
                case 3:
                    return ((expr.Func)this).item.Equals((Object)((expr.Func)other).item, comp);
                case 4:
                    // Recurses into the child expr with the same comparer, walking nested
                    // negations down to their leaves.
                    return ((expr.Neg)this).item.Equals((Object)((expr.Neg)other).item, comp);
                case 5:
                    {
                        expr.Arithmetic left = (expr.Arithmetic)this;
                        expr.Arithmetic right = (expr.Arithmetic)other;
                        // The && chain stops at the first unequal field, so for a deep left
                        // subtree a mismatch in item1 is found before item2 or item3 are visited.
                        return left.item1.Equals((Object)right.item1, comp) && left.item2.Equals((Object)right.item2, comp) && left.item3.Equals((Object)right.item3, comp);
                    }
                case 6:
                    {
                        expr.Comparison left = (expr.Comparison)this;
                        expr.Comparison right = (expr.Comparison)other;
                        return left.item1.Equals((Object)right.item1, comp) && left.item2.Equals((Object)right.item2, comp) && left.item3.Equals((Object)right.item3, comp);
                    }
                case 7:
                    {
                        expr.Logical left = (expr.Logical)this;
                        expr.Logical right = (expr.Logical)other;
                        return left.item1.Equals((Object)right.item1, comp) && left.item2.Equals((Object)right.item2, comp) && left.item3.Equals((Object)right.item3, comp);
                    }
                case 8:
                    // The list's structural Equals with comp compares elements pairwise. Lists of
                    // different length are unequal.
                    return ((expr.NewTuple)this).item.Equals((Object)((expr.NewTuple)other).item, comp);
                default:
                    // Default covers tag 0. The tags already match here, so both casts to Literal
                    // hold for any node built by the factories.
                    return ((expr.Literal)this).item.Equals((Object)((expr.Literal)other).item, comp);
            }
        }
        /// <summary>
        /// Same case-by-case comparison as the comparer overload, but the fields use their own
        /// typed Equals and the tuple's list F# generic equality, in step with GetHashCode().
        /// </summary>
        public Boolean Equals(expr obj)
        {
            // Null and nodes of a different case return false before any cast, so the casts in the
            // switch cannot fail for nodes built by the factories.
            if (obj == null || this.Tag != obj.Tag)
            {
                return false;
            }
            switch (this.Tag)
            {
                case 1:
                    // Same ordinal name rule as the comparer overload, so both overloads agree for
                    // identifiers.
                    return String.Equals(((expr.Identifier)this).item, ((expr.Identifier)obj).item);
                case 2:
                    return ((expr.GetAt)this).item.Equals(((expr.GetAt)obj).item);
                case 3:
                    return ((expr.Func)this).item.Equals(((expr.Func)obj).item);
                case 4:
                    return ((expr.Neg)this).item.Equals(((expr.Neg)obj).item);
                case 5:
                    {
                        expr.Arithmetic left = (expr.Arithmetic)this;
                        expr.Arithmetic right = (expr.Arithmetic)obj;
                        // Each field uses its own typed or default Equals, recursing for item1 and
                        // item3, which are themselves expr.
                        return left.item1.Equals(right.item1) && left.item2.Equals(right.item2) && left.item3.Equals(right.item3);
                    }
                case 6:
                    {
                        expr.Comparison left = (expr.Comparison)this;
                        expr.Comparison right = (expr.Comparison)obj;
                        return left.item1.Equals(right.item1) && left.item2.Equals(right.item2) && left.item3.Equals(right.item3);
                    }
                case 7:
                    {
                        expr.Logical left = (expr.Logical)this;
                        expr.Logical right = (expr.Logical)obj;
                        return left.item1.Equals(right.item1) && left.item2.Equals(right.item2) && left.item3.Equals(right.item3);
                    }
                case 8:
                    // List equality goes through F# generic equality instead of the list's Equals
                    // method. That keeps it in line with the comparer used by GetHashCode() for
                    // this case.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<expr>>(((expr.NewTuple)this).item, ((expr.NewTuple)obj).item);
                default:
                    // The literal value's own Equals decides. A null item here would throw, since
                    // it is dereferenced without a check.
                    return ((expr.Literal)this).item.Equals(((expr.Literal)obj).item);
            }
        }
        /// <summary>
        /// Represents an expression for a literal.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.LiteralDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Literal : expr
        {
            /// <summary>
            /// The literal's value, never reassigned after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly value item;
            [DebuggerNonUserCode]
            internal Literal(value item)
                    : base(0)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public value Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Gets named variable expression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.IdentifierDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Identifier : expr
        {
            /// <summary>
            /// May hold null, since nothing rejects it. Hashing maps null to 0, and equality treats
            /// two nulls as equal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly String item;
            [DebuggerNonUserCode]
            internal Identifier(String item)
                    : base(1)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public String Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Node for the GetAt case: a single location field under tag 2, read through Item.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.GetAtDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class GetAt : expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly location item;
            [DebuggerNonUserCode]
            internal GetAt(location item)
                    : base(2)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public location Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Gets function.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.FuncDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Func : expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly invoke item;
            [DebuggerNonUserCode]
            internal Func(invoke item)
                    : base(3)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public invoke Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Gets negation.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.NegDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Neg : expr
        {
            /// <summary>
            /// The operand is itself a tree, so a chain like a double negation becomes a Neg
            /// holding a Neg.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item;
            [DebuggerNonUserCode]
            internal Neg(expr item)
                    : base(4)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public expr Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Gets binary arithmetic expression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.ArithmeticDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Arithmetic : expr
        {
            /// <summary>
            /// The first of the two subexpressions. Hashing mixes it in last and equality compares
            /// it first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item1;

            /// <summary>
            /// The middle value of the node. It is compared with its own Equals and hashed through
            /// comp.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly arithmetic item2;

            /// <summary>
            /// The second subexpression. Hashing mixes it in first, so its hash ends up shifted the
            /// most.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item3;
            [DebuggerNonUserCode]
            internal Arithmetic(expr item1, arithmetic item2, expr item3)
                    : base(5)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public expr Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
            public arithmetic Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
            public expr Item3
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item3;
                }
            }
        }
        /// <summary>
        /// Gets binary comparison expression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.ComparisonDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Comparison : expr
        {
            /// <summary>
            /// The first subexpression of the comparison, compared first by both Equals overloads.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly comparison item2;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item3;
            [DebuggerNonUserCode]
            internal Comparison(expr item1, comparison item2, expr item3)
                    : base(6)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public expr Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            public comparison Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
            public expr Item3
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item3;
                }
            }
        }

        /// <summary>
        /// Gets binary logical expression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.LogicalDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Logical : expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly logical item2;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly expr item3;
            [DebuggerNonUserCode]
            internal Logical(expr item1, logical item2, expr item3)
                    : base(7)
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public expr Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
            public logical Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 2)]
            public expr Item3
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item3;
                }
            }
        }

        /// <summary>
        /// Gets comma-seperated expression.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(expr.NewTupleDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class NewTuple : expr
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<expr> item;
            [DebuggerNonUserCode]
            internal NewTuple(FSharpList<expr> item)
                    : base(8)
            {
                this.item = item;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            public FSharpList<expr> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }
        /// <summary>
        /// Named by the DebuggerTypeProxy attribute on Literal, so a debugger shows this Item
        /// property in place of the hidden field.
        /// </summary>
        internal class LiteralDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Literal _obj;
            [DebuggerNonUserCode]
            public LiteralDebugTypeProxy(expr.Literal obj)
            {
                // Keeps a reference to the inspected node and copies nothing, so the proxy always
                // shows the node's current fields.
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public value Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Debugger view of Identifier, showing the name as it is stored, null included.
        /// </summary>
        internal class IdentifierDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Identifier _obj;
            [DebuggerNonUserCode]
            public IdentifierDebugTypeProxy(expr.Identifier obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public String Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Debugger view of GetAt, exposing its location field.
        /// </summary>
        internal class GetAtDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.GetAt _obj;
            [DebuggerNonUserCode]
            public GetAtDebugTypeProxy(expr.GetAt obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public location Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Debugger view of Func, exposing its invoke field.
        /// </summary>
        internal class FuncDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Func _obj;
            [DebuggerNonUserCode]
            public FuncDebugTypeProxy(expr.Func obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public invoke Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Debugger view of Neg. The Item it shows is another expr, so the debugger can expand
        /// nested negations one level at a time.
        /// </summary>
        internal class NegDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Neg _obj;
            [DebuggerNonUserCode]
            public NegDebugTypeProxy(expr.Neg obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public expr Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
        /// <summary>
        /// Debugger view of Arithmetic, showing the three fields in constructor order.
        /// </summary>
        internal class ArithmeticDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Arithmetic _obj;
            [DebuggerNonUserCode]
            public ArithmeticDebugTypeProxy(expr.Arithmetic obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public expr Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
            public arithmetic Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
            public expr Item3
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item3;
                }
            }
        }
        /// <summary>
        /// Debugger view of Comparison, with the same three-field layout as the Arithmetic view.
        /// </summary>
        internal class ComparisonDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Comparison _obj;
            [DebuggerNonUserCode]
            public ComparisonDebugTypeProxy(expr.Comparison obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public expr Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            public comparison Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 6, 2)]
            public expr Item3
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item3;
                }
            }
        }
        /// <summary>
        /// Debugger view of Logical, with the same three-field layout.
        /// </summary>
        internal class LogicalDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.Logical _obj;
            [DebuggerNonUserCode]
            public LogicalDebugTypeProxy(expr.Logical obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public expr Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
            public logical Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 7, 2)]
            public expr Item3
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item3;
                }
            }
        }
        /// <summary>
        /// Debugger view of NewTuple, exposing the element list so its items can be expanded one by
        /// one.
        /// </summary>
        internal class NewTupleDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal expr.NewTuple _obj;
            [DebuggerNonUserCode]
            public NewTupleDebugTypeProxy(expr.NewTuple obj)
            {
                this._obj = obj;
            }
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            public FSharpList<expr> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
