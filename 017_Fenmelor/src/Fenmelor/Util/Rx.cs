/*
 * Supplies regular-expression fragments, each wrapped in one capture group, for fields delimited
 * by commas or line breaks.
 */
using System;

namespace Fenmelor.Util
{
  internal class Rx
  {
    public static string Integer
    {
      get
      {
        return "(-?\\d+)";
      }
    }

    public static string OptionalInteger
    {
      get
      {
        // Also matches an empty field or a lone "-".
        return "(-?\\d*)";
      }
    }

    public static string Name
    {
      get
      {
        // Takes everything up to the next comma or line break, so a name cannot contain commas.
        return "([^\\n\\r,]+)";
      }
    }

    public static string OptionalName
    {
      get
      {
        return "([^\\n\\r,]*)";
      }
    }

    public static string Date
    {
      get
      {
        // Exactly eight digits, with no check that they form a real date.
        return "(\\d{8})";
      }
    }

    public static string Double
    {
      get
      {
        // Accepts "12", "12." and "-3.5", but not ".5" or exponents.
        return "(-?[0-9]+\\.?[0-9]*)";
      }
    }
  }
}
