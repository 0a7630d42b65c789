using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The project's revisions by drawing version, kept in the registry file beside the project settings
/// (ReportProjectManager.BuildNamedPath). Each entry is an ItemInfo: GetName the version, GetOrder the
/// entry's number within its version (1, 2, ...), GetIndex the revision number, GetTitle the template
/// name. The file holds one element per version carrying the version name, with one child per entry
/// carrying its order, template name and revision number; ResetTemplateNameInXml edits it through the
/// same attributes.
/// </summary>
internal sealed class RevisionRegistry
{
    const string RootElement = "revisions";
    const string VersionElement = "version";
    const string EntryElement = "revision";
    const string RevisionAttribute = "revision";

    readonly List<string> versions = new List<string>();
    readonly Dictionary<string, List<ItemInfo>> entries = new Dictionary<string, List<ItemInfo>>();

    internal void Clear()
    {
        versions.Clear();
        entries.Clear();
    }

    /// <summary>
    /// Replaces what is held with the contents of the registry file settingsPath; a missing file
    /// leaves the registry empty. revisionsPath and revision are taken as the callers pass them; the
    /// registry is kept in settingsPath alone.
    /// </summary>
    internal void Register(string settingsPath, string revisionsPath, int revision)
    {
        Clear();
        if (!File.Exists(settingsPath))
        {
            return;
        }
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(settingsPath);
        foreach (XmlNode versionNode in xml.DocumentElement.ChildNodes)
        {
            string version = versionNode.Attributes[StringResolver.DecodeString(-1831816448)].Value;
            List<ItemInfo> list = GetOrAddVersion(version);
            foreach (XmlNode entry in versionNode.ChildNodes)
            {
                list.Add(new ItemInfo(version,
                    int.Parse(entry.Attributes[StringResolver.DecodeString(-1831816420)].Value),
                    int.Parse(entry.Attributes[RevisionAttribute].Value),
                    entry.Attributes[StringResolver.DecodeString(-1831853174)].Value));
            }
        }
    }

    /// <summary>
    /// The versions, keyed by their first revision number, so they come in the order they were made.
    /// </summary>
    internal SortedList<int, string> GetTemplates()
    {
        SortedList<int, string> templates = new SortedList<int, string>();
        foreach (string version in versions)
        {
            List<ItemInfo> list = entries[version];
            if (list.Count == 0)
            {
                continue;
            }
            int first = list[0].GetIndex();
            foreach (ItemInfo item in list)
            {
                if (item.GetIndex() < first)
                {
                    first = item.GetIndex();
                }
            }
            templates.Add(first, version);
        }
        return templates;
    }

    /// <summary>
    /// The entries of one version keyed by their order; empty for an unknown version.
    /// </summary>
    internal Hashtable GetProjects(string revName)
    {
        Hashtable projects = new Hashtable();
        List<ItemInfo> list;
        if (entries.TryGetValue(revName, out list))
        {
            foreach (ItemInfo item in list)
            {
                projects[item.GetOrder()] = item;
            }
        }
        return projects;
    }

    /// <summary>
    /// The entry with that order within the version, or null.
    /// </summary>
    internal ItemInfo GetItem(string version, int order)
    {
        List<ItemInfo> list;
        if (entries.TryGetValue(version, out list))
        {
            foreach (ItemInfo item in list)
            {
                if (item.GetOrder() == order)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The entry of that revision number, or null.
    /// </summary>
    internal ItemInfo GetItem(int revision)
    {
        foreach (string version in versions)
        {
            foreach (ItemInfo item in entries[version])
            {
                if (item.GetIndex() == revision)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Adds the revision to the version (made when new) as its next entry. With save set, the entry
    /// is also appended to the registry file settingsPath, which is made when missing.
    /// </summary>
    internal void AddEntry(string version, int revision, string templateName, bool save, string settingsPath)
    {
        List<ItemInfo> list = GetOrAddVersion(version);
        int order = 1;
        foreach (ItemInfo item in list)
        {
            if (item.GetOrder() >= order)
            {
                order = item.GetOrder() + 1;
            }
        }
        list.Add(new ItemInfo(version, order, revision, templateName ?? string.Empty));
        if (!save)
        {
            return;
        }

        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        if (File.Exists(settingsPath))
        {
            xml.Load(settingsPath);
        }
        else
        {
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "utf-8", null));
            xml.AppendChild(xml.CreateElement(RootElement));
        }
        XmlElement versionNode = null;
        foreach (XmlNode node in xml.DocumentElement.ChildNodes)
        {
            if (node.Attributes[StringResolver.DecodeString(-1831816448)].Value.Equals(version))
            {
                versionNode = (XmlElement)node;
            }
        }
        if (versionNode == null)
        {
            versionNode = xml.CreateElement(VersionElement);
            versionNode.SetAttribute(StringResolver.DecodeString(-1831816448), version);
            xml.DocumentElement.AppendChild(versionNode);
        }
        XmlElement entry = xml.CreateElement(EntryElement);
        entry.SetAttribute(StringResolver.DecodeString(-1831816420), order.ToString());
        entry.SetAttribute(StringResolver.DecodeString(-1831853174), templateName ?? string.Empty);
        entry.SetAttribute(RevisionAttribute, revision.ToString());
        versionNode.AppendChild(entry);
        xml.Save(settingsPath);
    }

    private List<ItemInfo> GetOrAddVersion(string version)
    {
        List<ItemInfo> list;
        if (!entries.TryGetValue(version, out list))
        {
            list = new List<ItemInfo>();
            entries.Add(version, list);
            versions.Add(version);
        }
        return list;
    }
}
