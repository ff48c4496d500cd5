/*
 * Composite dictionary keys whose parts are set once in the constructor and never change
 * afterwards. Each key compares its UID text parts through KeyParts.Same and hashes them through
 * KeyParts.Hash. Both use the same ordinal case-insensitive comparer, so Equals and GetHashCode
 * always agree, and a key built from differently cased text finds the same dictionary entry. Int
 * parts are compared exactly. The last key's fourth string part is compared case-sensitively.
 */
using System;

namespace RBD.Client.Services.Import.Bulk.Linker
{
    // Composite keys of the bulk linker's dictionaries (e.g. participant UID + exam -> participant
    // exam id). The "Guid" parts are the objects' UIDs as the bulk files give them (GUID text),
    // compared ignoring case as the linker's UID tables compare them; two keys are equal when all
    // their parts are equal.

    internal static class KeyParts
    {
        /// <summary>
        /// Two nulls are the same, and null never matches any text; "AbC" matches "abc".
        /// </summary>
        public static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null hashes to 0, which keeps equal nulls equal in hash. Text is hashed by the comparer
        /// Same uses, so any two strings Same accepts get one hash.
        /// </summary>
        public static int Hash(string a)
        {
            return a != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(a) : 0;
        }
    }

    /// <summary>
    /// A UID text plus an integer.
    /// </summary>
    public sealed class GuidIntKey : IEquatable<GuidIntKey>
    {
        public GuidIntKey(string first, int second)
        {
            First = first;
            Second = second;
        }

        public string First { get; private set; }

        public int Second { get; private set; }

        /// <summary>
        /// A null other gives false. For example, ("A1", 3) equals ("a1", 3) but not ("a1", 4).
        /// </summary>
        public bool Equals(GuidIntKey other)
        {
            return other != null && KeyParts.Same(First, other.First) && Second == other.Second;
        }

        /// <summary>
        /// For any object that is not a GuidIntKey, the as-cast gives null, so the result is false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as GuidIntKey);
        }

        /// <summary>
        /// Multiplying the first part's hash before the xor keeps the parts apart. For example,
        /// ("x", 0) gives Hash("x") * 397 unchanged, and any other Second alters those bits.
        /// </summary>
        public override int GetHashCode()
        {
            return (KeyParts.Hash(First) * 397) ^ Second;
        }

        /// <summary>
        /// Parts joined by a slash, e.g. "a1/3"; a null First shows as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}/{1}", First, Second);
        }
    }

    /// <summary>
    /// Two UID texts, both compared ignoring case.
    /// </summary>
    public sealed class GuidGuidKey : IEquatable<GuidGuidKey>
    {
        public GuidGuidKey(string first, string second)
        {
            First = first;
            Second = second;
        }

        public string First { get; private set; }

        public string Second { get; private set; }

        public bool Equals(GuidGuidKey other)
        {
            return other != null && KeyParts.Same(First, other.First) && KeyParts.Same(Second, other.Second);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidKey);
        }

        public override int GetHashCode()
        {
            // The parts are ordered: (a, b) and (b, a) are not equal keys. Multiplying only the
            // first hash makes their hashes differ in general, so they do not pile into one
            // bucket.
            return (KeyParts.Hash(First) * 397) ^ KeyParts.Hash(Second);
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", First, Second);
        }
    }

    /// <summary>
    /// Two UID texts and an integer.
    /// </summary>
    public sealed class GuidGuidIntKey : IEquatable<GuidGuidIntKey>
    {
        public GuidGuidIntKey(string first, string second, int third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public string First { get; private set; }

        public string Second { get; private set; }

        public int Third { get; private set; }

        public bool Equals(GuidGuidIntKey other)
        {
            return other != null && KeyParts.Same(First, other.First) && KeyParts.Same(Second, other.Second) && Third == other.Third;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidIntKey);
        }

        public override int GetHashCode()
        {
            // The same multiply-then-xor chain as the two-part keys, carried one step further so
            // each part shifts the ones before it.
            return (((KeyParts.Hash(First) * 397) ^ KeyParts.Hash(Second)) * 397) ^ Third;
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}", First, Second, Third);
        }
    }

    /// <summary>
    /// Three UID texts, all compared ignoring case.
    /// </summary>
    public sealed class GuidGuidGuidKey : IEquatable<GuidGuidGuidKey>
    {
        public GuidGuidGuidKey(string first, string second, string third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public string First { get; private set; }

        public string Second { get; private set; }

        public string Third { get; private set; }

        public bool Equals(GuidGuidGuidKey other)
        {
            return other != null && KeyParts.Same(First, other.First) && KeyParts.Same(Second, other.Second) && KeyParts.Same(Third, other.Third);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidGuidKey);
        }

        public override int GetHashCode()
        {
            return (((KeyParts.Hash(First) * 397) ^ KeyParts.Hash(Second)) * 397) ^ KeyParts.Hash(Third);
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}", First, Second, Third);
        }
    }

    /// <summary>A subtest: its UID, its human test's UID, its type and its name.</summary>
    public sealed class GuidGuidIntIntStrKey : IEquatable<GuidGuidIntIntStrKey>
    {
        public GuidGuidIntIntStrKey(string first, string second, int third, string fourth)
        {
            First = first;
            Second = second;
            Third = third;
            Fourth = fourth;
        }

        public string First { get; private set; }

        public string Second { get; private set; }

        public int Third { get; private set; }

        public string Fourth { get; private set; }

        public bool Equals(GuidGuidIntIntStrKey other)
        {
            // Unlike the UID parts, Fourth is compared with the ordinal, case-sensitive
            // string.Equals: "Math" and "math" make different keys, and two null names are equal.
            return other != null && KeyParts.Same(First, other.First) && KeyParts.Same(Second, other.Second) && Third == other.Third
                   && string.Equals(Fourth, other.Fourth);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidIntIntStrKey);
        }

        public override int GetHashCode()
        {
            // Hash of the two UID parts, chained as in the other keys.
            int hash = (KeyParts.Hash(First) * 397) ^ KeyParts.Hash(Second);
            hash = (hash * 397) ^ Third;
            // Fourth is hashed with its own case-sensitive GetHashCode, to match its exact
            // comparison in Equals; null counts as 0.
            return (hash * 397) ^ (Fourth != null ? Fourth.GetHashCode() : 0);
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}/{3}", First, Second, Third, Fourth);
        }
    }
}
