using System.Collections.Generic;

/// <summary>
/// The approval state of a surface finish symbol compared with its previous revision: one change
/// flag per field of the symbol, and the flag and reason of the symbol as a whole. The diagram
/// control colours each changed field.
/// </summary>
internal sealed class ApprovalState : StatefulEditorBase
{
    private bool titleChanged;
    private bool descriptionChanged;
    private bool patternChanged;
    private bool colorChanged;
    private bool weightChanged;
    private bool spacingChanged;
    private bool angleChanged;
    private bool directionChanged;

    public void SetTitleChanged(bool value) { titleChanged = value; }
    public void SetDescriptionChanged(bool value) { descriptionChanged = value; }
    public void SetPatternChanged(bool value) { patternChanged = value; }
    public void SetColorChanged(bool value) { colorChanged = value; }
    public void SetWeightChanged(bool value) { weightChanged = value; }
    public void SetSpacingChanged(bool value) { spacingChanged = value; }
    public void SetAngleChanged(bool value) { angleChanged = value; }
    public void SetDirectionChanged(bool value) { directionChanged = value; }

    // The diagram control's names of the same flags, field by field in the symbol's order.
    public bool isFormTypeWarningByMachineStruct() { return titleChanged; }
    public bool isRaWarningByMachineStruct() { return descriptionChanged; }
    public bool isAddProcess1WarningByMachineStruct() { return patternChanged; }
    public bool isAddProcess2WarningByMachineStruct() { return colorChanged; }
    public bool isAddProcess3WarningByMachineStruct() { return weightChanged; }
    public bool isAddProcess4WarningByMachineStruct() { return spacingChanged; }
    public bool isAddProcess5WarningByMachineStruct() { return angleChanged; }
    public bool isBlastInfoWarningByMachineStruct() { return directionChanged; }

    /// <summary>
    /// True when the symbol as a whole was flagged with a reason (for example switched on or off).
    /// </summary>
    public bool isNotExistRelevantTechData() { return GetFlagged() && GetMessage().Length != 0; }

    public string getIsNotExistRelevantTechDataMessage() { return GetMessage(); }

    /// <summary>
    /// The names of the changed fields, separated by ", "; empty when none changed.
    /// </summary>
    public string GetChangeSummary()
    {
        List<string> names = new List<string>();
        if (titleChanged) names.Add("Title");
        if (descriptionChanged) names.Add("Description");
        if (patternChanged) names.Add("Pattern");
        if (colorChanged) names.Add("Color");
        if (weightChanged) names.Add("Weight");
        if (spacingChanged) names.Add("Spacing");
        if (angleChanged) names.Add("Angle");
        if (directionChanged) names.Add("Direction");
        return string.Join(", ", names);
    }
}
