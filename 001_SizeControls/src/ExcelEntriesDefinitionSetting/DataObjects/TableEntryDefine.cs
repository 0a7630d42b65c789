namespace ExcelEntriesDefinitionSetting.DataObjects
{
    /// <summary>
    /// One table column of a template: the column letters that receive a field on every report row.
    /// </summary>
    public class TableEntryDefine
    {
        public string col;
        public Field field;

        public TableEntryDefine(string col, Field field)
        {
            this.col = col;
            this.field = field;
        }
    }
}
