using System.Collections.Generic;
using System.Windows.Forms;

namespace TelmeNix.Tools
{
    /// <summary>
    /// Resource keys of the print-options dialog's texts.
    /// </summary>
    internal static class QuaneVia
    {
        public const string STR_CANCEL_BUTTON = "STR_CANCEL_BUTTON";
        public const string STR_VALRAFEN_OK_BUTTON = "STR_VALRAFEN_OK_BUTTON";
        public const string STR_PRINT_REPORT_OPTIONS = "STR_PRINT_REPORT_OPTIONS";
        public const string STR_REVISION_RANGE = "STR_REVISION_RANGE";
        public const string STR_EQ_ID_RANGE = "STR_EQ_ID_RANGE";
        public const string STR_EXTRA_INFO = "STR_EXTRA_INFO";
        public const string STR_ALL_REVISIONS = "STR_ALL_REVISIONS";
        public const string STR_GAP_REVISIONS = "STR_GAP_REVISIONS";
        public const string STR_GAP_REVISIONS_LBL = "STR_GAP_REVISIONS_LBL";
        public const string STR_EMPTY_ROWS = "STR_EMPTY_ROWS";
        public const string STR_TEMPLATES = "STR_TEMPLATES";
        public const string STR_DEVICES = "STR_DEVICES";
        public const string STR_RESTORE_TEMPLATE_TXT_BOX = "STR_RESTORE_TEMPLATE_TXT_BOX";
    }

    /// <summary>
    /// An equipment identifier shown in the print dialog's list.
    /// </summary>
    internal sealed class ChoiceListItem
    {
        public ChoiceListItem(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; private set; }

        public override string ToString()
        {
            return Identifier;
        }
    }

    /// <summary>
    /// The choices of the print-options dialog: the revision options offered and the ones checked,
    /// the equipment chosen, the revision range (STR_ALL_REVISIONS for all), empty rows and the
    /// Excel template. Cancelled is set when the dialog is cancelled.
    /// </summary>
    public sealed class PrintChoiceDialog
    {
        public List<string> PrintOptions { get; set; } = new List<string>();
        public List<int> CheckedOptions { get; } = new List<int>();
        public string[] Equipments { get; private set; } = new string[0];
        public string RevisionRange { get; private set; } = string.Empty;
        public int EmptyRows { get; set; }
        public string ExcelTemplate { get; set; } = string.Empty;
        public bool Cancelled { get; private set; }

        public void cancelPrint()
        {
            Cancelled = true;
        }

        public void storeValue(CheckedListBox.CheckedIndexCollection checkedIndices)
        {
            CheckedOptions.Clear();
            foreach (int index in checkedIndices)
            {
                CheckedOptions.Add(index);
            }
        }

        public void storeValue(string[] equipments)
        {
            Equipments = equipments;
        }

        public void storeValue(string revisionRange)
        {
            RevisionRange = revisionRange;
        }
    }
}
