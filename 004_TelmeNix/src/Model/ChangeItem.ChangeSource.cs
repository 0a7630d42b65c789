internal partial class ChangeItem
{
    /// <summary>
    /// Where a change list was read from: the drawing's change list or the text change list.
    /// </summary>
    internal enum ChangeSource
    {
        Drawing,
        Text
    }
}
