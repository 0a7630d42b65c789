namespace TelmeNix.Settings
{
    /// <summary>
    /// The pages of the program settings dialog (SettingsManager).
    /// </summary>
    internal enum SettingsPage
    {
        DataMeas,
        EquiptmentValList,
        MeasTypes,
        DefaultTolerances,
        DocTemplate,
        Directories,
        UserPremissions,
        Pdf,
        CompanyCustomPropert,
        Ballon
    }
}
