/*
 * Handles the WM_NOTIFY messages that a Win32 date time picker sends so that a month field can be
 * shown and typed as a plain number. OnNotifyMessage reads the shared NMHDR header from LParam and
 * routes four notification codes to handler methods. The handlers reinterpret LParam as the larger
 * structure for that code, change it, and copy it back into native memory with StructureToPtr.
 * Each handler returns true when it set m.Result itself and false when the message should still
 * get normal processing. The nested types mirror the native layouts, so their field order must not
 * change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// DATE TIME PICKER MESSAGE ADAPTER
    /// </summary>
    public class DateTimePickerMessageAdapter
    {
        /// <summary>
        /// SYSTEM TIME
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEMTIME
        {
            /// <summary>
            /// Eight 16-bit fields in native order. Sequential layout keeps this order when the
            /// class is marshalled inside the notification structs.
            /// </summary>
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// NM DATETIME FORMAT
        /// </summary>
        public struct NMDATETIMEFORMAT
        {
            /// <summary>
            /// Every notification struct begins with NMHDR, which is why the header can be read
            /// first and the full struct read afterwards from the same pointer.
            /// </summary>
            public NMHDR nmhdr;
            public IntPtr pszFormat;
            public SYSTEMTIME st;
            public IntPtr pszDisplay;

            /// <summary>
            /// A fixed inline buffer of 64 characters, matching the native array, so the struct
            /// keeps the size the control expects.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szDisplay;
        }

        /// <summary>
        /// SIZE
        /// </summary>
        public struct SIZE
        {
            public int cx;
            public int cy;
        }

        /// <summary>
        /// NM DATETIME FORMAT QUERY
        /// </summary>
        public struct NMDATETIMEFORMATQUERY
        {
            /// <summary>
            /// The handler fills szMax to tell the control how much room the custom field needs.
            /// </summary>
            public NMHDR nmhdr;
            public IntPtr pszFormat;
            public SIZE szMax;
        }

        /// <summary>
        /// NM DATETIME WM KEY DOWN
        /// </summary>
        public struct NMDATETIMEWMKEYDOWN
        {
            /// <summary>
            /// nVirtKey carries the pressed key, and st holds the date that the handler may rewrite
            /// before it is copied back.
            /// </summary>
            public NMHDR nmhdr;
            public int nVirtKey;
            public IntPtr pszFormat;
            public SYSTEMTIME st;
        }

        /// <summary>
        /// NMHDR
        /// </summary>
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        /// <summary>
        /// The picker's notification codes are negative offsets from DTN_FIRST. For example,
        /// DTN_FORMAT is -740 - 3 = -743, and NM_KILLFOCUS is 0 - 8 = -8.
        /// </summary>
        public const int WM_NOTIFY = 0x004E;
        public const int NM_FIRST = (0 - 0);
        public const int DTN_FIRST = (NM_FIRST - 740);
        public const int DTN_FIRST2 = (NM_FIRST - 753);
        public const int DTN_FORMATQUERY = (DTN_FIRST - 2);
        public const int DTN_FORMAT = (DTN_FIRST - 3);
        public const int DTN_KEYDOWN = (DTN_FIRST - 4);
        public const int DTN_DROPDOWN = (DTN_FIRST - 14);
        public const int NM_KILLFOCUS = (NM_FIRST - 8);

        /// <summary>
        /// Native key-to-character mapping, used to turn the pressed virtual key into the digit the
        /// user typed.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// ON MOTIFY MESSAGE
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool OnNotifyMessage(ref Message m)
        {
            // All other messages fall through to the final false, so the caller treats them as
            // unhandled.
            if (m.Msg == WM_NOTIFY)
            {
                NMHDR notify = (NMHDR)Marshal.PtrToStructure(
                    m.LParam, typeof(NMHDR));

                // Only these four codes are handled here. Any other code also returns false.
                switch (notify.code)
                {
                    case DTN_FORMATQUERY:
                        return OnFormatQueryDateTimepicker(ref m, notify);
                    case DTN_FORMAT:
                        return OnFormatDateTimepicker(ref m, notify);
                    case DTN_KEYDOWN:
                        return OnKeyDownDateTimepicker(ref m, notify);
                    case NM_KILLFOCUS:
                        return OnKillFocusDateTimepicker(ref m, notify);
                }
            }
            return false;
        }

        /// <summary>
        /// ON FORMAT DATETIMEPICKER
        /// </summary>
        /// <param name="m"></param>
        /// <param name="notify"></param>
        /// <returns></returns>
        protected bool OnFormatDateTimepicker(ref Message m, NMHDR notify)
        {
            // LParam points at the control's own NMDATETIMEFORMAT, so it is read, edited and
            // written back in place.
            NMDATETIMEFORMAT formatInfo = (NMDATETIMEFORMAT)
                Marshal.PtrToStructure(m.LParam, typeof(NMDATETIMEFORMAT));

            // The display text is the bare month number, so March shows as "3" rather than a month
            // name.
            formatInfo.szDisplay = formatInfo.st.wMonth.ToString();
            // pszDisplay is pointed at a newly allocated native copy of that text. The inline
            // buffer is then emptied before the struct is written back.
            formatInfo.pszDisplay = Marshal.StringToHGlobalAuto(formatInfo.szDisplay);
            formatInfo.szDisplay = "";

            Marshal.StructureToPtr(formatInfo, m.LParam, false);

            // A result of zero together with true tells the caller the notification was answered
            // here.
            m.Result = new IntPtr(0);
            return true;
        }

        /// <summary>
        /// ON FORMAT QUERY DATETIMEPICKER
        /// </summary>
        /// <param name="m"></param>
        /// <param name="notify"></param>
        /// <returns></returns>
        protected bool OnFormatQueryDateTimepicker(ref Message m, NMHDR notify)
        {
            // The control asks how large a custom field will be. Only the field written as "X" in
            // the format string is sized here.
            NMDATETIMEFORMATQUERY formatQueryInfo = (NMDATETIMEFORMATQUERY)
                Marshal.PtrToStructure(m.LParam,
                typeof(NMDATETIMEFORMATQUERY));

            string format = Marshal.PtrToStringAuto(formatQueryInfo.pszFormat);
            if (format == "X")
            {
                // The font is taken from the parent of the control that sent the notification.
                // Without a parent no size is given, and false leaves the query to default
                // handling.
                Control ctrl = Control.FromHandle(notify.hwndFrom).Parent;
                if (ctrl == null)
                {
                    return false;
                }

                Font font = (Font)ctrl.Font;
                // Two characters are measured because the month number is at most two digits, such
                // as 12.
                SizeF s = ctrl.CreateGraphics().MeasureString("XX", font);
                formatQueryInfo.szMax.cx = (int)s.Width;
                formatQueryInfo.szMax.cy = (int)s.Height;

                Marshal.StructureToPtr(formatQueryInfo, m.LParam, false);

                m.Result = new IntPtr(0);
                return true;
            }

            // Any other format field returns false and keeps the control's own sizing.
            return false;
        }

        /// <summary>
        /// ON KEY DOWN DATETIMEPICKER
        /// </summary>
        /// <param name="m"></param>
        /// <param name="notify"></param>
        /// <returns></returns>
        protected bool OnKeyDownDateTimepicker(ref Message m, NMHDR notify)
        {
            // The key notification carries the date being edited, so typed digits can be turned
            // straight into a new month.
            NMDATETIMEWMKEYDOWN wmkeyduser = (NMDATETIMEWMKEYDOWN)
                    Marshal.PtrToStructure(m.LParam,
                    typeof(NMDATETIMEWMKEYDOWN));

            // A map type of 2 converts the virtual key to its character, so st.wMonth can be built
            // from the typed digit.
            char c = Convert.ToChar(MapVirtualKey((uint)wmkeyduser.nVirtKey, 2));
            // A typed '0' only makes sense after a 1, giving 10. With any other current month the
            // key is swallowed: the result is set and true is returned without writing the date
            // back.
            if (c == '0')
            {
                if (wmkeyduser.st.wMonth == 1)
                {
                    wmkeyduser.st.wMonth = 10;
                }
                else
                {
                    m.Result = new IntPtr(0);
                    return true;
                }
            }
            else if (c == '1' || c == '2')
            {
                // '1' and '2' may be the second digit of a two-digit month. If the month is
                // already 1, typing '2' gives 10 + 2 = 12. Otherwise the digit becomes the month,
                // so with month 5 typing '1' gives 1, and a following '2' then gives 12.
                ushort starter = (ushort)int.Parse(c.ToString());
                if (wmkeyduser.st.wMonth == 1)
                {
                    wmkeyduser.st.wMonth = (ushort)(10 + starter);
                }
                else
                {
                    wmkeyduser.st.wMonth = starter;
                }
            }
            else if (c >= '0' && c <= '9')
            {
                // Digits 3 to 9 always become the month directly. A key that maps to no digit
                // leaves the month unchanged.
                wmkeyduser.st.wMonth = (ushort)int.Parse(c.ToString());
            }

            // check the valido of the year
            DateTimePicker dtp = Control.
                FromHandle(notify.hwndFrom) as DateTimePicker;

            // If the sender is not a DateTimePicker, the range check cannot run, and false leaves
            // the key to default handling.
            if (dtp == null)
            {
                return false;
            }

            // The new month may push the date outside MinDate or MaxDate. The year is moved by one
            // toward the range and the date is checked again.
            DateTime min = dtp.MinDate;
            DateTime max = dtp.MaxDate;
            try
            {
                DateTime dt = new DateTime(wmkeyduser.st.wYear,
                    wmkeyduser.st.wMonth, wmkeyduser.st.wDay);
                // For example, with MinDate in a January and the current date in that year's
                // February, typing '1' gives January of that year. If that date falls before
                // MinDate, the year is raised by one.
                if (dt < min)
                {
                    wmkeyduser.st.wYear++;
                }
                else if (dt > max)
                {
                    wmkeyduser.st.wYear--;
                }
                dt = new DateTime(wmkeyduser.st.wYear,
                    wmkeyduser.st.wMonth, wmkeyduser.st.wDay);
                // If shifting the year by one still does not fit the range, the new date is not
                // written back and false is returned.
                if (dt < min || dt > max)
                {
                    m.Result = new IntPtr(0);
                    return false;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // The DateTime constructor throws when the day does not exist in the new month,
                // such as day 31 with month 4. The edit is then dropped in the same way.
                m.Result = new IntPtr(0);
                return false;
            }
            // Only a date that fits the range reaches this point and is copied back into the
            // control's structure.
            Marshal.StructureToPtr(wmkeyduser, m.LParam, false);
            m.Result = new IntPtr(0);
            return true;
        }

        /// <summary>
        /// ON KILL FOCUS DATETIMEPICKER
        /// </summary>
        /// <param name="m"></param>
        /// <param name="notify"></param>
        /// <returns></returns>
        protected bool OnKillFocusDateTimepicker(ref Message m, NMHDR notify)
        {
            // On focus loss the sender must be a DateTimePicker. Otherwise nothing is done.
            DateTimePicker dtp = Control.
                FromHandle(notify.hwndFrom) as DateTimePicker;

            if (dtp == null)
            {
                return false;
            }

            // The custom format is set to "dd" and then back to the saved value, so the control
            // applies its custom format again on leaving.
            string format = dtp.CustomFormat;
            dtp.CustomFormat = "dd";
            dtp.CustomFormat = format;

            // Returns false so the kill-focus notification still gets its normal processing.
            return false;
        }
    }
}
