// Stand-in for the hidden-string decoder StringTable.bo of part 001 (its encoded table is not in the
// repository). It decodes nothing: each id gives the placeholder "s" + the id as an unsigned number.
// Linked into 001_SizeControls/SizeControls.csproj; the other half of StringTable is 001's own file.

// ReSharper disable once CheckNamespace
internal static partial class StringTable
{
	internal static string bo(int id)
	{
		return "s" + ((uint)id).ToString();
	}
}
