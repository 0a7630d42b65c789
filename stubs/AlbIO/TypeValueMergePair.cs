// Stand-in for the maker's AlbIO library (XML and document I/O), which can't be had: written from its
// callers. A mail-merge field value with its kind, as 004's ReportTemplate.GetMergeFields builds them.
namespace AlbIO.MSMergable
{
    /// <summary>
    /// Kind of a merge field: TEXT is merged as text; NONE is passed on as it is (the picture path).
    /// </summary>
    public enum fieldsTypes
    {
        NONE,
        TEXT
    }
}

namespace AlbIO
{
    using AlbIO.MSMergable;

    public class TypeValueMergePair
    {
        public TypeValueMergePair(fieldsTypes type, string value)
        {
            Type = type;
            Value = value;
        }

        public fieldsTypes Type { get; private set; }

        public string Value { get; private set; }
    }
}
