/*
 * Resolves integer ids to strings stored in an embedded resource and caches each result under a
 * lock. GetString turns an id into a stream offset and reads a shared or per-entry key and a
 * length word, following a link to another id when the length says so. It then decrypts with
 * ResourceDecryptor, XORs with the assembly's public key token if there is one, decompresses when
 * flagged, and decodes as one byte per char or as UTF-16. OpenResource prepares the reader and key
 * material. Once every entry is cached, these are released, and a later cache miss reopens the
 * resource.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class StringPool
{
    /// <summary>
    /// An id XORed with this gives the byte offset of its entry.
    /// </summary>
    private const int OffsetMask = 1108736892;
    /// <summary>
    /// When the cache reaches this many entries, the resource is closed.
    /// </summary>
    private const int EntryCount = 326;
    private const string ResourceName = "\u2000\u2005\u2004\u2005\u200A\u2000\u2006\u2001\u200A\u2005";

    private static BinaryReader reader;
    private static byte[] sharedKey;
    private static short sharedKeyLength;
    private static byte[] publicKeyToken;
    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(EntryCount);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int id)
    {
        lock (cache)
        {
            string value;
            byte[] key;
            int length;

            // Loops only to follow links: a decoded length of -2 means the next four bytes name
            // another id to read instead.
            while (true)
            {
                if (cache.TryGetValue(id, out value))
                    return value;

                if (reader == null)
                    OpenResource();

                int offset = id ^ OffsetMask;
                reader.BaseStream.Position = offset;

                if (sharedKey != null)
                {
                    key = sharedKey;
                }
                else
                {
                    // A shared key is used for every entry when present. Otherwise each entry
                    // stores its own key, length-prefixed unless the header gave a fixed length,
                    // and a length of 0 means no key.
                    short keyLength = sharedKeyLength == -1
                        ? (short)(reader.ReadInt16() ^ 1837 ^ offset)
                        : sharedKeyLength;
                    key = keyLength == 0 ? null : reader.ReadBytes(keyLength);
                }

                length = reader.ReadInt32() ^ offset ^ -559984054;
                if (length != -2)
                    break;

                byte[] link = reader.ReadBytes(4);
                // The result is cached under the linked id, so the requested id passes through
                // this link again on every call.
                id = (link[2] | link[3] << 16 | link[0] << 8 | link[1] << 24) ^ 559984054;
            }

            // Top bit means one byte per char, the next bit means compressed, and the low 30 bits
            // are the stored byte count.
            bool isAscii = (length & int.MinValue) != 0;
            bool isCompressed = (length & 0x40000000) != 0;
            length &= 0x3FFFFFFF;

            byte[] data = ResourceDecryptor.Decrypt(key, reader.ReadBytes(length));

            if (publicKeyToken != null)
            {
                for (int i = 0; i < length; i++)
                {
                    byte tokenByte = publicKeyToken[i & 7];
                    // The token byte chosen by i mod 8 is rotated left by three bits before the
                    // XOR.
                    tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
                    data[i] = (byte)(data[i] ^ tokenByte);
                }
            }

            byte[] content;
            if (isCompressed)
            {
                // The first four bytes give the uncompressed size in a shuffled byte order; the
                // compressed stream starts after them.
                int size = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                content = new byte[size];
                Decompress(data, 4, content);
            }
            else
            {
                content = data;
            }

            if (isAscii)
            {
                // Each byte becomes the char with the same code, from 0 to 255.
                char[] chars = new char[content.Length];
                for (int i = 0; i < content.Length; i++)
                    chars[i] = (char)content[i];
                value = new string(chars);
            }
            else
            {
                value = Encoding.Unicode.GetString(content, 0, content.Length);
            }

            // Interning means equal strings from different ids share one instance.
            value = string.Intern(value);
            cache.Add(id, value);

            // sharedKeyLength keeps its value here. A later miss calls OpenResource, which reads
            // the header again.
            if (cache.Count == EntryCount)
            {
                reader.Close();
                reader = null;
                publicKeyToken = null;
                sharedKey = null;
            }

            return value;
        }
    }

    private static void OpenResource()
    {
        Assembly assembly = Assembly.GetExecutingAssembly();
        Stream stream = assembly.GetManifestResourceStream(ResourceName);
        reader = new BinaryReader(stream);

        // A nonzero header is the byte count of a shared key. Zero means the next short gives a
        // fixed per-entry key length, or -1 when each entry prefixes its own.
        short header = (short)(reader.ReadInt16() ^ 25823);
        if (header == 0)
            sharedKeyLength = (short)(reader.ReadInt16() ^ 28610);
        else
            sharedKey = reader.ReadBytes(header);

        AssemblyName assemblyName;
        try
        {
            assemblyName = assembly.GetName();
        }
        catch
        {
            // Falls back to parsing the full name when GetName throws.
            assemblyName = new AssemblyName(assembly.FullName);
        }

        publicKeyToken = assemblyName.GetPublicKeyToken();
        // An empty token counts as none, so no token XOR is applied.
        if (publicKeyToken != null && publicKeyToken.Length == 0)
            publicKeyToken = null;
    }

    /// <summary>
    /// Decodes an LZ-style stream where a flag byte precedes every eight items, read from its
    /// lowest bit up. A clear bit copies one literal byte; a set bit reads two bytes as a
    /// back-reference. Returns -1 when a reference points before the start of target, otherwise 0
    /// once target is full.
    /// </summary>
    private static int Decompress(byte[] source, int sourceIndex, byte[] target)
    {
        int written = 0;
        int flags = 0;
        int mask = 128;
        int targetLength = target.Length;

        while (written < targetLength)
        {
            // mask starts at 128, so the first step wraps it to 1 and reads the first flag byte.
            mask <<= 1;
            if (mask == 256)
            {
                mask = 1;
                flags = source[sourceIndex++];
            }

            if ((flags & mask) == 0)
            {
                target[written++] = source[sourceIndex++];
                continue;
            }

            // Count is the top six bits of the first byte plus 3 (3 to 66), and distance is the
            // low ten bits of the pair. Example: bytes 0x08, 0x02 give count 5 and distance 2,
            // turning "ab" into "abababa".
            int count = (source[sourceIndex] >> 2) + 3;
            int distance = (source[sourceIndex] << 8 | source[sourceIndex + 1]) & 1023;
            sourceIndex += 2;

            int from = written - distance;
            if (from < 0)
                return -1;

            // Copying one byte at a time lets a reference overlap the bytes it is producing, which
            // repeats short patterns. Copying stops early once target is full.
            while (--count >= 0 && written < targetLength)
                target[written++] = target[from++];
        }

        return 0;
    }
}
