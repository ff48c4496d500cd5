using System;

namespace RBD.Client.Services.Import.Bulk.Linker
{
    // Composite keys of the bulk linker's dictionaries (e.g. participant id + exam -> participant
    // exam id). Two keys are equal when all their parts are equal.

    public sealed class GuidIntKey : IEquatable<GuidIntKey>
    {
        public GuidIntKey(Guid first, int second)
        {
            First = first;
            Second = second;
        }

        public Guid First { get; private set; }

        public int Second { get; private set; }

        public bool Equals(GuidIntKey other)
        {
            return other != null && First == other.First && Second == other.Second;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidIntKey);
        }

        public override int GetHashCode()
        {
            return (First.GetHashCode() * 397) ^ Second;
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", First, Second);
        }
    }

    public sealed class GuidGuidKey : IEquatable<GuidGuidKey>
    {
        public GuidGuidKey(Guid first, Guid second)
        {
            First = first;
            Second = second;
        }

        public Guid First { get; private set; }

        public Guid Second { get; private set; }

        public bool Equals(GuidGuidKey other)
        {
            return other != null && First == other.First && Second == other.Second;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidKey);
        }

        public override int GetHashCode()
        {
            return (First.GetHashCode() * 397) ^ Second.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", First, Second);
        }
    }

    public sealed class GuidGuidIntKey : IEquatable<GuidGuidIntKey>
    {
        public GuidGuidIntKey(Guid first, Guid second, int third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public Guid First { get; private set; }

        public Guid Second { get; private set; }

        public int Third { get; private set; }

        public bool Equals(GuidGuidIntKey other)
        {
            return other != null && First == other.First && Second == other.Second && Third == other.Third;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidIntKey);
        }

        public override int GetHashCode()
        {
            return (((First.GetHashCode() * 397) ^ Second.GetHashCode()) * 397) ^ Third;
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}", First, Second, Third);
        }
    }

    public sealed class GuidGuidGuidKey : IEquatable<GuidGuidGuidKey>
    {
        public GuidGuidGuidKey(Guid first, Guid second, Guid third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public Guid First { get; private set; }

        public Guid Second { get; private set; }

        public Guid Third { get; private set; }

        public bool Equals(GuidGuidGuidKey other)
        {
            return other != null && First == other.First && Second == other.Second && Third == other.Third;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidGuidKey);
        }

        public override int GetHashCode()
        {
            return (((First.GetHashCode() * 397) ^ Second.GetHashCode()) * 397) ^ Third.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}", First, Second, Third);
        }
    }

    public sealed class GuidGuidIntIntStrKey : IEquatable<GuidGuidIntIntStrKey>
    {
        public GuidGuidIntIntStrKey(Guid first, Guid second, int third, int fourth, string fifth)
        {
            First = first;
            Second = second;
            Third = third;
            Fourth = fourth;
            Fifth = fifth;
        }

        public Guid First { get; private set; }

        public Guid Second { get; private set; }

        public int Third { get; private set; }

        public int Fourth { get; private set; }

        public string Fifth { get; private set; }

        public bool Equals(GuidGuidIntIntStrKey other)
        {
            return other != null && First == other.First && Second == other.Second && Third == other.Third
                   && Fourth == other.Fourth && string.Equals(Fifth, other.Fifth);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GuidGuidIntIntStrKey);
        }

        public override int GetHashCode()
        {
            int hash = (First.GetHashCode() * 397) ^ Second.GetHashCode();
            hash = (hash * 397) ^ Third;
            hash = (hash * 397) ^ Fourth;
            return (hash * 397) ^ (Fifth != null ? Fifth.GetHashCode() : 0);
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}/{3}/{4}", First, Second, Third, Fourth, Fifth);
        }
    }
}
