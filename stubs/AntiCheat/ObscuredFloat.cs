// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat:
// a float kept masked in memory (its bits XORed with a per-value random key), behaving exactly like the float it hides.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>, IComparable<ObscuredFloat>, IComparable, IFormattable
    {
        // default(ObscuredFloat) has key 0 and hidden bits 0, so it reads back as 0f.
        private int currentCryptoKey;
        private int hiddenValue;

        private ObscuredFloat(float value)
        {
            currentCryptoKey = ObscuredKey.NextInt();
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ currentCryptoKey;
        }

        private float Value { get { return BitConverter.Int32BitsToSingle(hiddenValue ^ currentCryptoKey); } }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.Value; }

        public static ObscuredFloat operator ++(ObscuredFloat input) { return new ObscuredFloat(input.Value + 1f); }
        public static ObscuredFloat operator --(ObscuredFloat input) { return new ObscuredFloat(input.Value - 1f); }

        public static bool operator ==(ObscuredFloat a, ObscuredFloat b) { return a.Value == b.Value; }
        public static bool operator !=(ObscuredFloat a, ObscuredFloat b) { return a.Value != b.Value; }

        public bool Equals(ObscuredFloat other) { return Value.Equals(other.Value); }
        public override bool Equals(object obj) { return obj is ObscuredFloat && Equals((ObscuredFloat)obj); }
        public override int GetHashCode() { return Value.GetHashCode(); }

        public int CompareTo(ObscuredFloat other) { return Value.CompareTo(other.Value); }
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredFloat) return CompareTo((ObscuredFloat)obj);
            if (obj is float) return Value.CompareTo((float)obj);
            throw new ArgumentException("Argument must be ObscuredFloat or float");
        }

        public override string ToString() { return Value.ToString(); }
        public string ToString(string format) { return Value.ToString(format); }
        public string ToString(IFormatProvider provider) { return Value.ToString(provider); }
        public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }
    }
}
