/*
 * DateTime extension that returns the day of the month plus 123.
 */
using System;

namespace Fenmelor.DataModel
{
    public static class DateTimeExtensions
    {

        public static int Testor(this DateTime dateTime)
        {
            return 123 + dateTime.Day;
        }
    }
}
