using static TelmeNix.Definitions.TelmeNix_Definitions;
using System.Windows.Forms;
using System.Xml;


#region IUCInterface

/// <summary>
/// Lets a panel report a checked state, with or without extra text.
/// </summary>
interface IFlagSetter
{
    void SetFlag(bool isCheck);
    /// <summary>
    /// doubleVal is passed as text, so parsing it is left to the implementer.
    /// </summary>
    void SetFlagWithReason(bool isCheck, string doubleVal);
}

#endregion

#region IDrawingSurfaceProvider

/// <summary>
/// Reads and writes a drawing surface as XML or grid rows, and builds its check panels.
/// </summary>
interface IDrawingSurfaceProvider
{
    void XmlBuilding(TelmeNix.Drawing.DrawingObject drawData); // from xml  
    void XmlBuilding(ref XmlNode node); // for xml version
    XmlElement XmlTranslator(ref XmlDocument xDoc); // xml version

    void XmlBuilding(ref DataGridView dgv, string header);

    // UC Factory
    Control CreateDefaultMeasureCheckPanel(ESurfaceType type, IFlagSetter rc);
    /// <summary>
    /// This overload also receives the provider and a separate flag setter for the reference
    /// tolerance.
    /// </summary>
    Control CreateDefaultMeasureCheckPanel(ESurfaceType type, IDrawingSurfaceProvider rc, IFlagSetter rcRefTol);
    // UC Factory -return the Picture array for Xml
    string CreatePictureForMeasureUpdateXml(ESurfaceType eType);

}

#endregion
