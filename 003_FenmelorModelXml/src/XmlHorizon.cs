/*
 * Describes a timetable horizon read from XML, with a date range, id and name. Equality and
 * hashing use only the name, so two horizons with the same name count as equal regardless of id or
 * dates.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using NodaTime.Text;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Model.Xml
{
  public sealed class XmlHorizon : ITTHorizon
  {

    public DateRange DateRange { get; set; }

    public int Id { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// Every horizon of this type reports itself as valid.
    /// </summary>
    public bool Valid => true;

    public override bool Equals(object obj) {
      // Accepts any ITTHorizon, not just XmlHorizon, and returns false for null or other types.
      if ((obj as ITTHorizon)?.Name.Equals(Name) == true) return true;
      else return false;
    }

    public override int GetHashCode() {
      return Name.GetHashCode();
    }

    public override string ToString() {
      return Name;
    }

  }
}
