// Stand-in for the product's hidden-string decoder (the real decoder and its data are not available).
// It decodes nothing: each id gives a stable placeholder "s" + the id as an unsigned number, which is
// valid as an XML name, a file name and a resource name. Compiled into TelmeNix (004) as a linked file.

public static class StringResolver
{
    public static string DecodeString(int id)
    {
        return "s" + ((uint)id).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
