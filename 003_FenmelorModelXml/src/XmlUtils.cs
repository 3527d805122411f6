/*
 * Static helpers that convert raw XML field values into model types and back, and check an XML
 * string against the embedded schema. They handle colours, prefixed ids, integer-packed dates and
 * a set of periodic-week flags. The periodic-week helpers share one reflection map from week enum
 * values to same-named properties. In that map an empty string marks a week as present and null
 * marks it absent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Schema;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Model.Xml.SampleFiles;
using NodaTime.Text;

namespace Fenmelor.Model.Xml
{
  public static class XmlUtils
  {

    /// <summary>
    /// The colour an HTML colour string names ("#FF0000", "Red"); null when the string is empty.
    /// </summary>
    public static Color? ToColor(this string htmlColor) {
      return string.IsNullOrEmpty(htmlColor) ? null : ColorTranslator.FromHtml(htmlColor);
    }

    /// <summary>
    /// Not anchored, so the first two capitals followed by an underscore anywhere in the id start
    /// the match; the greedy group takes everything after that underscore.
    /// </summary>
    private static readonly string _idPattern = "[A-Z]{2}_(.+)";

    public static string StripIdPrefix(this string id) {
      // For "CL_5A" the group yields "5A"; an id without the pattern returns an empty string
      // rather than the input.
      var match = Regex.Match(id, _idPattern);
      if (match.Success) {
        return match.Groups[1].Value;
      }
        return "";
    }

    /// <summary>
    /// The last two digits are the day, the next two the month, the rest the year; components out
    /// of range make the LocalDate constructor throw.
    /// </summary>
    public static NodaTime.LocalDate ParseDate(int yyyymmdd) {
      var day =  yyyymmdd % 100;
      var month = yyyymmdd / 100 % 100;
      var year = yyyymmdd / 10000;
      return new NodaTime.LocalDate(year, month, day);
    }

    /// <summary>
    /// Covers sixteen weeks, WeekA through WeekP, each looked up by property name once when the
    /// class is initialized.
    /// </summary>
    private static readonly Dictionary<TTPeriodicWeek, PropertyInfo> _periodWeeksMap = new Dictionary<TTPeriodicWeek, PropertyInfo> {
        { TTPeriodicWeek.WeekA, typeof(XmlPeriodicWeeks).GetProperty("WeekA") },
        { TTPeriodicWeek.WeekB, typeof(XmlPeriodicWeeks).GetProperty("WeekB") },
        { TTPeriodicWeek.WeekC, typeof(XmlPeriodicWeeks).GetProperty("WeekC") },
        { TTPeriodicWeek.WeekD, typeof(XmlPeriodicWeeks).GetProperty("WeekD") },
        { TTPeriodicWeek.WeekE, typeof(XmlPeriodicWeeks).GetProperty("WeekE") },
        { TTPeriodicWeek.WeekF, typeof(XmlPeriodicWeeks).GetProperty("WeekF") },
        { TTPeriodicWeek.WeekG, typeof(XmlPeriodicWeeks).GetProperty("WeekG") },
        { TTPeriodicWeek.WeekH, typeof(XmlPeriodicWeeks).GetProperty("WeekH") },
        { TTPeriodicWeek.WeekI, typeof(XmlPeriodicWeeks).GetProperty("WeekI") },
        { TTPeriodicWeek.WeekJ, typeof(XmlPeriodicWeeks).GetProperty("WeekJ") },
        { TTPeriodicWeek.WeekK, typeof(XmlPeriodicWeeks).GetProperty("WeekK") },
        { TTPeriodicWeek.WeekL, typeof(XmlPeriodicWeeks).GetProperty("WeekL") },
        { TTPeriodicWeek.WeekM, typeof(XmlPeriodicWeeks).GetProperty("WeekM") },
        { TTPeriodicWeek.WeekN, typeof(XmlPeriodicWeeks).GetProperty("WeekN") },
        { TTPeriodicWeek.WeekO, typeof(XmlPeriodicWeeks).GetProperty("WeekO") },
        { TTPeriodicWeek.WeekP, typeof(XmlPeriodicWeeks).GetProperty("WeekP") } };


    /// <summary>
    /// Yields lazily, reporting a week whenever its property holds any non-null value, including an
    /// empty string.
    /// </summary>
    public static IEnumerable<TTPeriodicWeek> ToTTPeriodWeeks(this XmlPeriodicWeeks xmlPeriodicWeeks) {
      foreach (var pair in _periodWeeksMap) {
        if (pair.Value.GetValue(xmlPeriodicWeeks) != null) {
          yield return pair.Key;
        }
      }
    }

    /// <summary>
    /// Overwrites all sixteen properties, so weeks missing from periodicWeeks are cleared rather
    /// than left as they were.
    /// </summary>
    public static void TakeFromTTPeriodWeeks(this XmlPeriodicWeeks xmlPeriodicWeeks, IEnumerable<TTPeriodicWeek> periodicWeeks) {
      foreach (var pair in _periodWeeksMap) {
        string weekString = periodicWeeks.Contains(pair.Key) ? "" : null;
        pair.Value.SetValue(xmlPeriodicWeeks, weekString);
      }
    }


    public static bool ValidateUntisXmlDocument(string xmlString, List<string> validationErrors) {
      XDocument document = null;
      using (var stream = new MemoryStream()) {
        var writer = new StreamWriter(stream);
        writer.Write(xmlString);
        writer.Flush();
        stream.Position = 0;

        // Malformed XML throws here instead of returning false.
        document = System.Xml.Linq.XDocument.Load(stream);
      }

      XmlSchema schema;
      using (var stream = new MemoryStream()) {
        var writer = new StreamWriter(stream);
        writer.Write(Resources.UntisXmlDocumentSchema);
        writer.Flush();
        stream.Position = 0;

        // The no-op handler drops any problems found while reading the schema.
        schema = XmlSchema.Read(stream, (a, args) => { });

      }

      var schemaSet = new XmlSchemaSet();
      schemaSet.Add(schema);

      bool valid = true;
      // The handler also runs for warnings, which likewise make the result false; validationErrors
      // may be null, in which case messages are discarded.
      document.Validate(schemaSet, (s, args) =>
      {
        valid = false;
        validationErrors?.Add(args.Message);
      });
      return valid;

    }
  }

}
