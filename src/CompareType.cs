/*
 * Names the comparison modes, from equality and ordering to range and inclusion tests.
 */
namespace Rexifer
{
  public enum CompareType
  {
    Equal,
    NotEqual,
    GreaterEqual,
    LessEqual,
    Greater,
    Less,
    InRange,
    OutRange,
    Include,
    Exclude
  }
}
