/// <summary>
/// Call proxy of the obfuscator (global namespace, as its caller names it): C.QUM(folder, name) is
/// string.Concat. The shape metadata (ShapeMetaData) builds its thumbnail file's path with it, the folder and
/// "\\Thumbnail.jpg", as it appends the same name with + where it writes and deletes the file.
/// </summary>
internal static class C
{
    public static string QUM(string a, string b)
    {
        return string.Concat(a, b);
    }
}
