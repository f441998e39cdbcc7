/*
 * Declares the delegate signatures for parameterless events, item check counts, progress status
 * text and progress bar style.
 */
using System.Windows.Forms;


namespace Rexifer
{
  public delegate void NoArgumentsEvent();
  public delegate void ItemCheckChangedEvent(int itemCount, int checkedItemCount);
  public delegate void SetProgressStatusEvent(string msg);
  public delegate void SetProgressStyleEvent(ProgressBarStyle style);

}
