using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// The project's external (custom) properties, in the order they were added: each has a name and
/// values by key; the value under the empty key is the property's own value.
/// </summary>
internal class ExternalPropertyStore
{
    /// <summary>
    /// Shared tool tip that the change lists show property values in.
    /// </summary>
    public static ToolTip Tooltip { get; set; } = new ToolTip();

    private readonly List<KeyValuePair<string, SortedList<string, string>>> properties =
        new List<KeyValuePair<string, SortedList<string, string>>>();

    public void Clear()
    {
        properties.Clear();
    }

    private SortedList<string, string> Find(string name)
    {
        return properties.Where(p => p.Key == name).Select(p => p.Value).FirstOrDefault();
    }

    public object GetProperty(string name)
    {
        return GetValue(name, string.Empty);
    }

    public object GetValue(string name, string key)
    {
        SortedList<string, string> values = Find(name);
        string value;
        return values != null && values.TryGetValue(key, out value) ? value : null;
    }

    /// <summary>
    /// Sets the value of the property at index and returns the value it had.
    /// </summary>
    public object SetProperty(int index, string value)
    {
        SortedList<string, string> values = properties[index].Value;
        object old = GetValue(properties[index].Key, string.Empty);
        values[string.Empty] = value;
        return old;
    }

    /// <summary>
    /// Adds a property, or sets the value under key of an existing one.
    /// </summary>
    public void SetValue(string name, string key, string value)
    {
        SortedList<string, string> values = Find(name);
        if (values == null)
        {
            values = new SortedList<string, string>();
            properties.Add(new KeyValuePair<string, SortedList<string, string>>(name, values));
        }
        values[key] = value;
    }

    public string GetPropertyName(int index)
    {
        return properties[index].Key;
    }

    public ArrayList GetPropertyList(string name)
    {
        SortedList<string, string> values = Find(name);
        return values == null ? new ArrayList() : new ArrayList(values.Values.ToList());
    }

    public IList<string> GetNames()
    {
        return properties.Select(p => p.Key).ToList();
    }

    /// <summary>
    /// Writes the properties file; the project settings file is not changed.
    /// </summary>
    public void Save(string settingsPath, string propertiesPath)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("externalProperties");
        doc.AppendChild(root);
        foreach (KeyValuePair<string, SortedList<string, string>> p in properties)
        {
            XmlElement prop = doc.CreateElement("property");
            prop.SetAttribute("name", p.Key);
            foreach (KeyValuePair<string, string> v in p.Value)
            {
                XmlElement value = doc.CreateElement("value");
                value.SetAttribute("key", v.Key);
                value.InnerText = v.Value;
                prop.AppendChild(value);
            }
            root.AppendChild(prop);
        }
        doc.Save(propertiesPath);
    }
}
