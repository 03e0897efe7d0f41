// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes.ObscuredBool:
// a bool kept masked in memory with a per-value random key, behaving exactly like the bool it hides.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredBool : IEquatable<ObscuredBool>, IComparable<ObscuredBool>, IComparable
    {
        // The hidden int is 0 (masked) for false and any other value for true;
        // default(ObscuredBool) has key 0 and hidden 0, so it reads back as false.
        private int currentCryptoKey;
        private int hiddenValue;

        private ObscuredBool(bool value)
        {
            currentCryptoKey = ObscuredKey.NextInt() | 1;
            hiddenValue = (value ? 1 : 0) ^ currentCryptoKey;
        }

        private bool Value { get { return (hiddenValue ^ currentCryptoKey) != 0; } }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.Value; }

        public static bool operator ==(ObscuredBool a, ObscuredBool b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredBool a, ObscuredBool b) { return a.Value != b.Value; }

        public bool Equals(ObscuredBool other) { return Value == other.Value; }
        public override bool Equals(object obj) { return obj is ObscuredBool && Equals((ObscuredBool)obj); }
        public override int GetHashCode() { return Value.GetHashCode(); }

        public int CompareTo(ObscuredBool other) { return Value.CompareTo(other.Value); }
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredBool) return CompareTo((ObscuredBool)obj);
            if (obj is bool) return Value.CompareTo((bool)obj);
            throw new ArgumentException("Argument must be ObscuredBool or bool");
        }

        public override string ToString() { return Value.ToString(); }
    }
}
