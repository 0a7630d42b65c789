/// <summary>
/// Decrypts data in place and returns the same array. Each byte is XORed with key[1], with a
/// running byte (first derived from length and key[1], then the previous input byte) plus 3, and
/// with a linear congruential byte seeded from key[0], key[2] and the length. key needs three
/// bytes.
/// </summary>
internal static class ResourceDecryptor
{
    public static byte[] Decrypt(byte[] key, byte[] data)
    {
        byte seed = key[1];
        int length = data.Length;
        byte previous = (byte)((length + 11) ^ (seed + 7));
        uint state = (key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        ushort randomBits = 0;

        for (int i = 0; i < length; i++)
        {
            if ((i & 1) == 0)
            {
                state = state * 214013u + 2531011u;
                randomBits = (ushort)(state >> 16);
            }

            byte mixByte = (byte)randomBits;
            randomBits >>= 8;

            byte current = data[i];
            data[i] = (byte)(current ^ seed ^ (previous + 3) ^ mixByte);
            previous = current;
        }

        return data;
    }
}
