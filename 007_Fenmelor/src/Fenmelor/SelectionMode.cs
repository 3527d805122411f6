/*
 * Chooses between single and multiple selection, numbered 0 and 1.
 */
namespace Fenmelor
{
  public enum SelectionMode
  {
    SINGLESELECT = 0,
    MULTISELECT  = 1
  }
}
