// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes.ObscuredInt:
// an int kept masked in memory with a per-value random key, behaving exactly like the int it hides.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>, IComparable<ObscuredInt>, IComparable, IFormattable
    {
        // default(ObscuredInt) has key 0 and hidden 0, so it reads back as 0 like default(int).
        private int currentCryptoKey;
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            currentCryptoKey = ObscuredKey.NextInt();
            hiddenValue = value ^ currentCryptoKey;
        }

        private int Value { get { return hiddenValue ^ currentCryptoKey; } }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }

        public static ObscuredInt operator ++(ObscuredInt input) { return new ObscuredInt(input.Value + 1); }
        public static ObscuredInt operator --(ObscuredInt input) { return new ObscuredInt(input.Value - 1); }

        public static bool operator ==(ObscuredInt a, ObscuredInt b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredInt a, ObscuredInt b) { return a.Value != b.Value; }

        public bool Equals(ObscuredInt other) { return Value == other.Value; }
        public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
        public override int GetHashCode() { return Value.GetHashCode(); }

        public int CompareTo(ObscuredInt other) { return Value.CompareTo(other.Value); }
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredInt) return CompareTo((ObscuredInt)obj);
            if (obj is int) return Value.CompareTo((int)obj);
            throw new ArgumentException("Argument must be ObscuredInt or int");
        }

        public override string ToString() { return Value.ToString(); }
        public string ToString(string format) { return Value.ToString(format); }
        public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
    }
}
