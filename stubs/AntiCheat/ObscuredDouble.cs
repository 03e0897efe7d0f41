// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes.ObscuredDouble:
// a double kept masked in memory (its bits XORed with a per-value random key), behaving exactly like the double it hides.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredDouble : IEquatable<ObscuredDouble>, IComparable<ObscuredDouble>, IComparable, IFormattable
    {
        // default(ObscuredDouble) has key 0 and hidden bits 0, so it reads back as 0d.
        private long currentCryptoKey;
        private long hiddenValue;

        private ObscuredDouble(double value)
        {
            currentCryptoKey = ObscuredKey.NextLong();
            hiddenValue = BitConverter.DoubleToInt64Bits(value) ^ currentCryptoKey;
        }

        private double Value { get { return BitConverter.Int64BitsToDouble(hiddenValue ^ currentCryptoKey); } }

        public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
        public static implicit operator double(ObscuredDouble value) { return value.Value; }

        public static ObscuredDouble operator ++(ObscuredDouble input) { return new ObscuredDouble(input.Value + 1d); }
        public static ObscuredDouble operator --(ObscuredDouble input) { return new ObscuredDouble(input.Value - 1d); }

        public static bool operator ==(ObscuredDouble a, ObscuredDouble b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredDouble a, ObscuredDouble b) { return a.Value != b.Value; }

        public bool Equals(ObscuredDouble other) { return Value.Equals(other.Value); }
        public override bool Equals(object obj) { return obj is ObscuredDouble && Equals((ObscuredDouble)obj); }
        public override int GetHashCode() { return Value.GetHashCode(); }

        public int CompareTo(ObscuredDouble other) { return Value.CompareTo(other.Value); }
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredDouble) return CompareTo((ObscuredDouble)obj);
            if (obj is double) return Value.CompareTo((double)obj);
            throw new ArgumentException("Argument must be ObscuredDouble or double");
        }

        public override string ToString() { return Value.ToString(); }
        public string ToString(string format) { return Value.ToString(format); }
        public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
    }
}
