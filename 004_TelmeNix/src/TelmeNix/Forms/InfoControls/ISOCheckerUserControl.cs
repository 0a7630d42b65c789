using System.Windows.Forms;
using TelmeNix.Controls;
using TelmeNix.Data_objects;
using TelmeNix.Database.Query_Commands;
using TelmeNix.Definitions.TelmeNix_Definitions;
using TelmeNix.Internal_objects;
using Utils;
using TelmeNix.Database.Table_Commands;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Callback that reports one tolerance modifier and whether it is now checked.
    /// </summary>
    public delegate void ModifierEventHandler(object sender, TolernaceModifiers mod, bool isCheck);
}
