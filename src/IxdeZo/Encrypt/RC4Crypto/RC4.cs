using System;
using System.Text;

namespace IxdeZo.Encrypt.RC4Crypto
{
    /// <summary>
    /// RC4 stream cipher over UTF-8 text. The cipher text is Base64: Encrypt(text, key) gives
    /// Base64(RC4(UTF8(text), UTF8(key))), and Decrypt reverses it. The server signs a message as
    /// Encrypt(md5 hex of the upper-cased data JSON without '\', PassKey).
    /// </summary>
    public static class RC4
    {
        public static string Encrypt(string data, string key)
        {
            byte[] bytes = Apply(Encoding.UTF8.GetBytes(data), Encoding.UTF8.GetBytes(key));
            return Convert.ToBase64String(bytes);
        }

        public static string Decrypt(string data, string key)
        {
            byte[] bytes = Apply(Convert.FromBase64String(data), Encoding.UTF8.GetBytes(key));
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// The key schedule and keystream of RC4; the same call encrypts and decrypts.
        /// </summary>
        public static byte[] Apply(byte[] input, byte[] key)
        {
            if (key == null || key.Length == 0)
            {
                throw new ArgumentException("RC4 key is empty", "key");
            }
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                s[i] = (byte)i;
            }
            int j = 0;
            for (int i = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 0xFF;
                byte t = s[i];
                s[i] = s[j];
                s[j] = t;
            }
            byte[] output = new byte[input.Length];
            int x = 0;
            int y = 0;
            for (int k = 0; k < input.Length; k++)
            {
                x = (x + 1) & 0xFF;
                y = (y + s[x]) & 0xFF;
                byte t = s[x];
                s[x] = s[y];
                s[y] = t;
                output[k] = (byte)(input[k] ^ s[(s[x] + s[y]) & 0xFF]);
            }
            return output;
        }
    }
}
