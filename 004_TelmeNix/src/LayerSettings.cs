/*
 * Holds one layer's nine settings: an enabled flag, seven free-text values and a lay direction. It
 * moves them between a drawing object, an XML fragment, a two-column grid and a rendering call.
 * The values are kept as plain strings and are neither parsed nor checked, except that the flag
 * and the direction are parsed when read from XML. Serialize and the XML Deserialize share the
 * element names paramMAT0 to paramMAT8 under xmlParamsMAT, so a written fragment reads back to the
 * same values. The second GetControl compares this instance with a previous one and records each
 * changed field on the flag setter before building the same panel as the first GetControl.
 */
using TelmeNix;
using TelmeNix.Definitions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

internal sealed class LayerSettings : IDrawingSurfaceProvider
{
    /// <summary>
    /// The default constructor and Clear set every string to empty, not null. The Equals calls in
    /// GetControl rely on this for instances built that way.
    /// </summary>
    private bool isEnabled;
    private string title;
    private string description;
    private string pattern;
    private string color;
    private string weight;
    private string spacing;
    private string angle;
    private TelmeNix_Definitions.ELayDirection direction;

    public LayerSettings()
    {
        this.isEnabled = false;
        this.title = string.Empty;
        this.description = string.Empty;
        this.pattern = string.Empty;
        this.color = string.Empty;
        this.weight = string.Empty;
        this.spacing = string.Empty;
        this.angle = string.Empty;
        this.direction = TelmeNix_Definitions.ELayDirection.None;
    }

    /// <summary>
    /// Copies each field from source through its getters. Strings are immutable and the direction
    /// is an enum value, so the copy shares no mutable state with source.
    /// </summary>
    public LayerSettings(LayerSettings source)
    {
        this.isEnabled = source.GetIsEnabled();
        this.title = source.GetTitle();
        this.description = source.GetDescription();
        this.pattern = source.GetPattern();
        this.color = source.GetColor();
        this.weight = source.GetWeight();
        this.spacing = source.GetSpacing();
        this.angle = source.GetAngle();
        this.direction = source.GetDirection();
    }

    public bool GetIsEnabled()
    {
        return this.isEnabled;
    }

    public string GetTitle()
    {
        return this.title;
    }

    public string GetDescription()
    {
        return this.description;
    }

    public string GetPattern()
    {
        return this.pattern;
    }

    public string GetColor()
    {
        return this.color;
    }

    public string GetWeight()
    {
        return this.weight;
    }

    public string GetSpacing()
    {
        return this.spacing;
    }

    public string GetAngle()
    {
        return this.angle;
    }

    public TelmeNix_Definitions.ELayDirection GetDirection()
    {
        return this.direction;
    }

    /// <summary>
    /// Returns an independent LayerSettings, built through the copy constructor and typed as
    /// object.
    /// </summary>
    public object Clone()
    {
        return new LayerSettings(this);
    }

    /// <summary>
    /// Restores the same defaults as the parameterless constructor. Call it before the XML
    /// Deserialize to get a clean result, because that method leaves a field untouched when its
    /// element is missing.
    /// </summary>
    public void Clear()
    {
        this.isEnabled = false;
        this.title = string.Empty;
        this.description = string.Empty;
        this.pattern = string.Empty;
        this.color = string.Empty;
        this.weight = string.Empty;
        this.spacing = string.Empty;
        this.angle = string.Empty;
        this.direction = TelmeNix_Definitions.ELayDirection.None;
    }

    public void Deserialize(TelmeNix.Drawing.DrawingObject source)
    {
        // The cast throws InvalidCastException when source is not a DrawingObjectState. Because
        // the cast comes first, no field is assigned in that case.
        DrawingObjectState objA = (DrawingObjectState)source;
        this.isEnabled = objA.GetIsEnabled();
        this.title = objA.GetTitle();
        this.description = objA.GetDescription();
        this.pattern = objA.GetPattern();
        this.color = objA.GetColor();
        this.weight = objA.GetWeight();
        this.spacing = objA.GetSpacing();
        this.angle = objA.GetAngle();
        this.direction = objA.GetDirection();
    }

    public void Deserialize(ref XmlNode node)
    {
        // Reads the same layout that Serialize writes. If xmlParamsMAT is absent, the method
        // returns with every field unchanged. Each missing child element likewise leaves its field
        // as it was, so the result merges onto the current values.
        XmlNode xmlNode = node.SelectSingleNode("xmlParamsMAT");
        if (xmlNode == null)
        {
            return;
        }
        XmlNode xmlNode2 = xmlNode.SelectSingleNode("paramMAT0");
        if (xmlNode2 != null)
        {
            try
            {
                // bool.Parse ignores case, so the "True" and "False" that Serialize writes
                // round-trip. Any other text, such as "yes" or "1", throws and is turned into
                // false here.
                this.isEnabled = bool.Parse(xmlNode2.InnerText.Trim());
            }
            catch (Exception)
            {
                this.isEnabled = false;
            }
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT1");
        if (xmlNode2 != null)
        {
            this.title = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT2");
        if (xmlNode2 != null)
        {
            this.description = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT3");
        if (xmlNode2 != null)
        {
            this.pattern = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT4");
        if (xmlNode2 != null)
        {
            this.color = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT5");
        if (xmlNode2 != null)
        {
            this.weight = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT6");
        if (xmlNode2 != null)
        {
            this.spacing = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT7");
        if (xmlNode2 != null)
        {
            this.angle = xmlNode2.InnerText.Trim();
        }
        xmlNode2 = xmlNode.SelectSingleNode("paramMAT8");
        if (xmlNode2 != null)
        {
            string text = xmlNode2.InnerText.Trim();
            if (text != null)
            {
                Dictionary<string, int> dictionary;
                // The name-to-number table is built on first use and cached in the shared
                // IdLookupTables.IdLookupFour. Later calls, from any instance, reuse it.
                if ((dictionary = IdLookupTables.IdLookupFour) == null)
                {
                    Dictionary<string, int> dictionary2 = new Dictionary<string, int>(8);
                    dictionary2.Add("None", 0);
                    dictionary2.Add("Circular", 1);
                    dictionary2.Add("Crossed", 2);
                    dictionary2.Add("MultiDirectional", 3);
                    dictionary2.Add("Parallel", 4);
                    dictionary2.Add("Perpendicular", 5);
                    dictionary2.Add("Radial", 6);
                    dictionary2.Add("Particulate", 7);
                    dictionary = dictionary2;
                    IdLookupTables.IdLookupFour = dictionary2;
                }
                int num;
                // The keys match the enum member names, and Serialize writes the direction with
                // ToString, which yields the member name. For example, "Radial" maps to 6 and then
                // to ELayDirection.Radial. The lookup is case-sensitive, so "radial" is not found.
                if (dictionary.TryGetValue(text, out num))
                {
                    switch (num)
                    {
                        case 0:
                            this.direction = TelmeNix_Definitions.ELayDirection.None;
                            return;
                        case 1:
                            this.direction = TelmeNix_Definitions.ELayDirection.Circular;
                            return;
                        case 2:
                            this.direction = TelmeNix_Definitions.ELayDirection.Crossed;
                            return;
                        case 3:
                            this.direction = TelmeNix_Definitions.ELayDirection.MultiDirectional;
                            return;
                        case 4:
                            this.direction = TelmeNix_Definitions.ELayDirection.Parallel;
                            return;
                        case 5:
                            this.direction = TelmeNix_Definitions.ELayDirection.Perpendicular;
                            return;
                        case 6:
                            this.direction = TelmeNix_Definitions.ELayDirection.Radial;
                            return;
                        case 7:
                            this.direction = TelmeNix_Definitions.ELayDirection.Particulate;
                            return;
                    }
                }
            }
            // Reached only when the text is not in the table, because every match returns early,
            // so an unknown name falls back to None. A missing paramMAT8 element skips this step
            // and keeps the current direction.
            this.direction = TelmeNix_Definitions.ELayDirection.None;
        }
    }

    public XmlElement Serialize(ref XmlDocument document)
    {
        // Builds a detached xmlParamsMAT element with nine children in field order; the caller has
        // to append it into document. The document is passed by ref but is not reassigned.
        XmlElement xmlElement = document.CreateElement("xmlParamsMAT");
        XmlElement xmlElement2 = document.CreateElement("paramMAT0");
        // bool.ToString writes "True" or "False", which the XML Deserialize reads back with
        // bool.Parse.
        xmlElement2.InnerText = this.isEnabled.ToString();
        xmlElement.AppendChild(xmlElement2);
        XmlElement xmlElement3 = document.CreateElement("paramMAT1");
        xmlElement3.InnerText = this.title;
        xmlElement.AppendChild(xmlElement3);
        XmlElement xmlElement4 = document.CreateElement("paramMAT2");
        xmlElement4.InnerText = this.description;
        xmlElement.AppendChild(xmlElement4);
        XmlElement xmlElement5 = document.CreateElement("paramMAT3");
        xmlElement5.InnerText = this.pattern;
        xmlElement.AppendChild(xmlElement5);
        XmlElement xmlElement6 = document.CreateElement("paramMAT4");
        xmlElement6.InnerText = this.color;
        xmlElement.AppendChild(xmlElement6);
        XmlElement xmlElement7 = document.CreateElement("paramMAT5");
        xmlElement7.InnerText = this.weight;
        xmlElement.AppendChild(xmlElement7);
        XmlElement xmlElement8 = document.CreateElement("paramMAT6");
        xmlElement8.InnerText = this.spacing;
        xmlElement.AppendChild(xmlElement8);
        XmlElement xmlElement9 = document.CreateElement("paramMAT7");
        xmlElement9.InnerText = this.angle;
        xmlElement.AppendChild(xmlElement9);
        XmlElement xmlElement10 = document.CreateElement("paramMAT8");
        xmlElement10.InnerText = this.direction.ToString();
        xmlElement.AppendChild(xmlElement10);
        return xmlElement;
    }

    public string GetQuotationString(TelmeNix_Definitions.ESurfaceType surfaceType)
    {
        TelmeNix_Definitions.ESurfaceType eSurfaceType = surfaceType;
        // Hands the surface type and all nine values, in field order, to the renderer with its
        // boolean argument fixed at false, and returns the renderer's string unchanged.
        return SurfaceTextureRenderer.RenderSurfaceImagePath(eSurfaceType, false, new object[]
        {
            this.isEnabled,
            this.title,
            this.description,
            this.pattern,
            this.color,
            this.weight,
            this.spacing,
            this.angle,
            this.direction
        });
    }

    public void CopyTo(ref DataGridView grid, string caption)
    {
        // Appends nine label/value rows in the same field order as Serialize, each label taken
        // from the resource strings for IGManager.Culture. Existing rows are kept, so calling this
        // twice lists the settings twice.
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_snn_s", IGManager.Culture),
            this.isEnabled.ToString()
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_snr_s", IGManager.Culture),
            this.title
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_syw_s", IGManager.Culture),
            this.description
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_syh_s", IGManager.Culture),
            this.pattern
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_sze_s", IGManager.Culture),
            this.color
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_sza_s", IGManager.Culture),
            this.weight
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_szm_s", IGManager.Culture),
            this.spacing
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_szl_s", IGManager.Culture),
            this.angle
        });
        grid.Rows.Add(new string[]
        {
            IGManager.Strings.GetString("$SchKey_szs_s", IGManager.Culture),
            this.direction.ToString()
        });
    }

    public Control GetControl(TelmeNix_Definitions.ESurfaceType surfaceType, IFlagSetter flagSetter)
    {
        return new SurfaceDiagramControl(this, surfaceType, flagSetter);
    }

    public Control GetControl(TelmeNix_Definitions.ESurfaceType surfaceType, IDrawingSurfaceProvider previous, IFlagSetter flagSetter)
    {
        // The cast assumes flagSetter is an ApprovalState and throws InvalidCastException
        // otherwise, even when previous is of another type.
        ApprovalState approvalState = (ApprovalState)flagSetter;
        bool flag = false;
        string initialPrompt = string.Empty;
        // Compares only when previous has exactly this runtime type. For any other type, no change
        // is recorded, no flag is set and only the panel is built.
        if (base.GetType().Equals(previous.GetType()))
        {
            LayerSettings other = (LayerSettings)previous;
            // Each differing field raises its own change marker on approvalState. Equal fields
            // leave their marker as it was, so markers that earlier calls already set are not
            // cleared here.
            if (!this.title.Equals(other.GetTitle()))
            {
                approvalState.SetTitleChanged(true);
            }
            if (!this.description.Equals(other.GetDescription()))
            {
                approvalState.SetDescriptionChanged(true);
            }
            if (!this.pattern.Equals(other.GetPattern()))
            {
                approvalState.SetPatternChanged(true);
            }
            if (!this.color.Equals(other.GetColor()))
            {
                approvalState.SetColorChanged(true);
            }
            if (!this.weight.Equals(other.GetWeight()))
            {
                approvalState.SetWeightChanged(true);
            }
            if (!this.spacing.Equals(other.GetSpacing()))
            {
                approvalState.SetSpacingChanged(true);
            }
            if (!this.angle.Equals(other.GetAngle()))
            {
                approvalState.SetAngleChanged(true);
            }
            if (!this.direction.Equals(other.GetDirection()))
            {
                approvalState.SetDirectionChanged(true);
            }
            // A toggle of the enabled flag sets the flag and picks the prompt by the new state:
            // one resource string when it was turned on, another when it was turned off.
            if (!this.isEnabled.Equals(other.GetIsEnabled()))
            {
                flag = true;
                if (this.isEnabled)
                {
                    initialPrompt = IGManager.Strings.GetString("$SchKey_j31_s", IGManager.Culture);
                }
                else
                {
                    initialPrompt = IGManager.Strings.GetString("$SchKey_j4s_s", IGManager.Culture);
                }
            }
            // When approvalState reports any change, its summary is prefixed. With summary S and
            // an enabled toggle giving text P, the reason becomes "S - P"; with no toggle it
            // becomes "S - ", since the prompt is still empty.
            if (approvalState.GetChangeSummary().Length != 0)
            {
                flag = true;
                initialPrompt = approvalState.GetChangeSummary() + " - " + initialPrompt;
            }
        }
        if (flag)
        {
            // SetFlagWithReason is called only when something changed, and it goes through the
            // interface even though the same object was cast to approvalState above.
            flagSetter.SetFlagWithReason(flag, initialPrompt);
        }
        // The panel is built the same way whether or not any changes were found.
        return this.GetControl(surfaceType, flagSetter);
    }

    /// <summary>
    /// These explicit members only forward to the public methods above, so callers holding the
    /// instance as IDrawingSurfaceProvider get the same behaviour. The header argument passes
    /// straight through to CopyTo.
    /// </summary>
    void IDrawingSurfaceProvider.XmlBuilding(TelmeNix.Drawing.DrawingObject drawData) { Deserialize(drawData); }
    void IDrawingSurfaceProvider.XmlBuilding(ref XmlNode node) { Deserialize(ref node); }
    XmlElement IDrawingSurfaceProvider.XmlTranslator(ref XmlDocument xDoc) { return Serialize(ref xDoc); }
    void IDrawingSurfaceProvider.XmlBuilding(ref DataGridView dgv, string header) { CopyTo(ref dgv, header); }
    Control IDrawingSurfaceProvider.CreateDefaultMeasureCheckPanel(TelmeNix_Definitions.ESurfaceType type, IFlagSetter rc) { return GetControl(type, rc); }
    Control IDrawingSurfaceProvider.CreateDefaultMeasureCheckPanel(TelmeNix_Definitions.ESurfaceType type, IDrawingSurfaceProvider rc, IFlagSetter rcRefTol) { return GetControl(type, rc, rcRefTol); }
    string IDrawingSurfaceProvider.CreatePictureForMeasureUpdateXml(TelmeNix_Definitions.ESurfaceType eType) { return GetQuotationString(eType); }
}
