using TelmeNix.Forms;
using TelmeNix.Forms.InfoControls;

namespace TelmeNix
{
    public partial class IGManager
    {
        /// <summary>
        /// Joins what the user does in an info panel shown in menu to the project, so it is kept:
        /// a measurement's type, a report's results and its number, a structure's analysis and
        /// user name, the geometric list's pick, the template name and picture. structureId is
        /// the structure a measurement is shown in (-1: none). Gives the panel back.
        /// </summary>
        private object JoinPanel(IGMainMenu menu, object panel, int structureId)
        {
            MeasurementUserControl measurement = panel as MeasurementUserControl;
            if (measurement != null)
            {
                measurement.MeasurementType_Changed += delegate (object sender, int id, object type)
                {
                    string sheet, view;
                    project.ApplyMeasurementType(measurement, id, (string)type, out sheet, out view);
                    return null;
                };
                // "Delete" (false) takes the measurement out of its structure; the tree is reloaded.
                measurement.PickButton_Clicked += delegate (object sender, int id, object selected)
                {
                    if (!(bool)selected)
                    {
                        project.RemoveDimension(id, structureId, currentRevision, projectFolder);
                        ShowTemplateChanged(menu);
                    }
                    return null;
                };
            }
            ReportMeasInfoControl result = panel as ReportMeasInfoControl;
            if (result != null)
            {
                result.ResultHadChanged += delegate { project.SetReportDoubleValueForRevision(0, result.MId, result.ReportNum, result.Result, projectFolder); };
                result.IsInRange_Checked += delegate { project.SetReportBoolValueForRevision(0, result.MId, result.ReportNum, result.IsOutOfRange, projectFolder); };
                result.ReportNumber_Changed += delegate { menu.SetReportNumber(result.ReportNum); };
            }
            ReportLocationInfoControl location = panel as ReportLocationInfoControl;
            if (location != null)
            {
                location.DimResultChanged += delegate (object sender, int mid, int locId, int reportNum, double value, bool outOfRange)
                {
                    project.SetReportDoubleValueForRevision(locId, mid, reportNum, value, projectFolder);
                };
                location.DimOutRngChanged += delegate (object sender, int mid, int locId, int reportNum, double value, bool outOfRange)
                {
                    project.SetReportBoolValueForRevision(locId, mid, reportNum, outOfRange, projectFolder);
                };
                location.ReportNumber_Changed += delegate { menu.SetReportNumber(location.ReportNumber); };
            }
            UnanalyzeStructureUserControl structure = panel as UnanalyzeStructureUserControl;
            if (structure != null)
            {
                structure.AnalyzeButton_Clicked += delegate
                {
                    project.TryUpdateStructure(structure.Id, projectFolder);
                    ShowTemplateChanged(menu);
                };
                structure.UserName_Changed += delegate { project.GetDimension(structure.Id).UserName = structure.UserName; };
            }
            DynamicGenralInfoUserControl general = panel as DynamicGenralInfoUserControl;
            if (general != null)
            {
                general.GI_Field_Changed += delegate (object sender, string value, GeneralInfoUserControl.fieldName field)
                {
                    project.SetTemplateField(currentRevision, projectFolder, value, field);
                };
            }
            GeoListInfoControl geoList = panel as GeoListInfoControl;
            if (geoList != null)
            {
                // Pick starts (false): the next geometric tolerance selected in the drawing is
                // connected to the item; pick ends (true): nothing waits any more.
                geoList.PickButton_Clicked += delegate (object sender, int id, object done)
                {
                    rewireId = (bool)done ? -1 : id;
                    if (rewireId >= 0)
                        IGMessages.Post(msgWindow, IGMessages.ArmRewire, 1, 0);
                };
            }
            return panel;
        }

        /// <summary>The pane shows the saved template tree and its approve state, as after the right-click Approve.</summary>
        private void ShowTemplateChanged(IGMainMenu menu)
        {
            object[] view = TemplateChanged();
            menu.UpdateMeasurement((MeasurementNode)view[0], (bool)view[1], (MeasurementNode)view[2]);
        }
    }
}
