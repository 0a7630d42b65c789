namespace ExcelEntriesDefinitionSetting.DataObjects
{
    /// <summary>
    /// A value the program can put into an Excel report: its name, whether it is text or a picture,
    /// and the sample value the editor writes when it tries a template out.
    /// </summary>
    public class Field
    {
        public enum FieldTypes
        {
            Text,
            Picture
        }

        public string name;
        public FieldTypes type;
        public string dummyValue;

        public Field(string name, FieldTypes type, string dummyValue)
        {
            this.name = name;
            this.type = type;
            this.dummyValue = dummyValue;
        }
    }
}
