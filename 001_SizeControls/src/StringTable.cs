/*
 * Static state for looking up strings by integer key: a cache of resolved strings, plus reader,
 * data, key and buffer fields.
 */
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
internal static partial class StringTable
{
	private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(178);

	private static BinaryReader reader;
	private static byte[] data;
	private static short keyShort;
	private static int keyInt;
	private static byte[] buffer;
}
