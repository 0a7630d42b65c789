/*
 * Declares a void callback taking a sender, a TolernaceModifiers value and a bool isCheck flag.
 */
using System.Windows.Forms;
using TelmeNix.Controls;
using TelmeNix.Data_objects;
using static TelmeNix.Definitions.TelmeNix_Definitions;

namespace TelmeNix.Forms.InfoControls
{
    public delegate void ModifierEventHandler(object sender, TolernaceModifiers mod, bool isCheck);
}
