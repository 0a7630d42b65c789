/*
 * Declares a callback taking a sender and two integer ids, mid_src and mid_trg, returning an
 * object.
 */
using System.Windows.Forms;


namespace TelmeNix.Forms
{    
    public delegate object CopyMeasurmentEventHandler(object sender, int mid_src, int mid_trg);
}
