/*
 * Defines the time difference direction and a yes, no or default attribute switch.
 */
using Rexifer.Utility;


namespace Rexifer
{
  public enum TimeDifferenceMode
  {
    Addition,
    Subtraction
  }

  public enum ChangeAttribute
  {
    No,
    Yes,
    Default
  }


}
