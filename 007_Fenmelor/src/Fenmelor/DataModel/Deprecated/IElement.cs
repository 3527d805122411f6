/*
 * Describes an element by short and long name, back and fore color, and its lessons.
 */
using System.Collections.Generic;
using System.Drawing;


namespace Fenmelor.DataModel.Deprecated
{
  public interface IElement
  {
    string Name { get; }

    string LongName { get; }

    Color BackColor { get; }

    Color ForeColor { get; }

    IList<ILesson> Lessons { get; }
  }
}
