/*
 * Builds the reports page in code: a settings panel with fixed pixel positions fills the space
 * beside the report tree, which is docked left. The host pushes lists, date limits, a time range,
 * colours and defaults in through the set methods, and the controls hold that state until
 * GetReportRequiredEventArgs turns it into one request. Classes and teachers share one spot, so
 * only the visible list counts. The three radio groups sit in their own sub-panels, so each
 * group's buttons exclude only one another.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Reports
{
    /// <summary>
    /// The reports page of the statistics window: the report tree the host fills, and the settings
    /// of a report request (time range, classes or teachers, absence reasons, kind of
    /// substitution, three groupings, print options). GetReportRequiredEventArgs reads them out.
    /// </summary>
    public class ReportSettingsPanel : UserControl
    {
        /// <summary>
        /// What a report groups its rows by; the first member is the default of the args' fields.
        /// </summary>
        public enum KindOfGrouping { NONE, DATE, TEACHER, CLASS, SUBJECT, ABSENCEREASON }

        /// <summary>
        /// The order must match KindOfGrouping, because the chosen index is cast straight to that
        /// enum. For example, "Lehrer" at index 2 becomes TEACHER, so reordering or adding a text
        /// without a matching member shifts every grouping.
        /// </summary>
        private static readonly string[] GroupingTexts = { "keine", "Datum", "Lehrer", "Klasse", "Fach", "Absenzgrund" };

        /// <summary>
        /// Public so the host can fill the tree; the selected report's id goes into each request.
        /// </summary>
        public ReportTree reportTree1 = new ReportTree { Dock = DockStyle.Left, Width = 260 };
        private readonly DateTimePicker dateTimePickerVon = new DateTimePicker { Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dateTimePickerBis = new DateTimePicker { Format = DateTimePickerFormat.Short };
        /// <summary>
        /// Classes are checked first, which is why listTeacher starts hidden; the two lists share
        /// the same bounds, and only one is visible at a time.
        /// </summary>
        private readonly RadioButton radioClasses = new RadioButton { Text = "Klassen", Checked = true };
        private readonly RadioButton radioTeacher = new RadioButton { Text = "Lehrer" };
        private readonly CheckedListBox listClasses = new CheckedListBox { CheckOnClick = true };
        private readonly CheckedListBox listTeacher = new CheckedListBox { CheckOnClick = true, Visible = false };
        private readonly CheckedListBox listAbsenceReasons = new CheckedListBox { CheckOnClick = true };
        private readonly RadioButton radioCancelation = new RadioButton { Text = "Entfall" };
        /// <summary>
        /// Substitution is the default of the kind group; setSortLesson switches it to lessons.
        /// </summary>
        private readonly RadioButton radioSubstitution = new RadioButton { Text = "Vertretung", Checked = true };
        private readonly RadioButton radioLesson = new RadioButton { Text = "Unterricht" };
        /// <summary>
        /// One combo per grouping level; the constructor fills each with GroupingTexts and sets it
        /// to index 0, which is NONE.
        /// </summary>
        private readonly ComboBox[] comboGrouping = { new ComboBox(), new ComboBox(), new ComboBox() };
        private readonly CheckBox checkVtrStatJeLehrer = new CheckBox { Text = "Vertretungsstatistik je Lehrer" };
        private readonly CheckBox checkExportMitPersonalnummer = new CheckBox { Text = "Export mit Personalnummer" };
        private readonly RadioButton radioDetailDruck = new RadioButton { Text = "Detaildruck", Checked = true };
        private readonly RadioButton radioMatrixDruck = new RadioButton { Text = "Matrixdruck" };

        public ReportSettingsPanel()
        {
            // The content reaches down to about y 494, so AutoScroll lets a short window still
            // reach the print options. The elements, kinds and prints panels exist because radio
            // buttons in one container exclude one another, which keeps the three groups
            // independent.
            Panel settings = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            Panel elements = new Panel(), kinds = new Panel(), prints = new Panel();
            Add(settings, new Label { Text = "Zeitraum" }, 10, 10, 100, 20);
            Add(settings, dateTimePickerVon, 10, 32, 110, 22);
            Add(settings, dateTimePickerBis, 130, 32, 110, 22);
            Add(elements, radioClasses, 0, 0, 100, 22);
            Add(elements, radioTeacher, 110, 0, 100, 22);
            Add(elements, listClasses, 0, 24, 220, 200);
            Add(elements, listTeacher, 0, 24, 220, 200);
            // 226 pixels high: the radio row (22) plus the list at y 24 with height 200, plus a
            // small margin.
            Add(settings, elements, 10, 64, 220, 226);
            Add(settings, new Label { Text = "Absenzgründe" }, 250, 66, 150, 20);
            Add(settings, listAbsenceReasons, 250, 88, 180, 200);
            Add(kinds, radioCancelation, 0, 0, 100, 22);
            Add(kinds, radioSubstitution, 110, 0, 100, 22);
            Add(kinds, radioLesson, 220, 0, 100, 22);
            Add(settings, kinds, 10, 300, 330, 24);
            // Rows are 28 pixels apart, and each label is 2 pixels lower than its combo to line up
            // the text. The third combo, for example, sits at y 332 + 2 * 28 = 388.
            for (int i = 0; i < comboGrouping.Length; i++)
            {
                comboGrouping[i].DropDownStyle = ComboBoxStyle.DropDownList;
                comboGrouping[i].Items.AddRange(GroupingTexts);
                // Set after AddRange, because an empty combo cannot take index 0.
                comboGrouping[i].SelectedIndex = 0;
                Add(settings, new Label { Text = "Gruppierung " + (i + 1) }, 10, 334 + i * 28, 100, 20);
                Add(settings, comboGrouping[i], 120, 332 + i * 28, 150, 22);
            }
            Add(settings, checkVtrStatJeLehrer, 10, 420, 250, 22);
            Add(settings, checkExportMitPersonalnummer, 10, 444, 250, 22);
            Add(prints, radioDetailDruck, 0, 0, 110, 22);
            Add(prints, radioMatrixDruck, 120, 0, 110, 22);
            Add(settings, prints, 10, 470, 240, 24);
            // One handler is enough: checking radioTeacher unchecks radioClasses in the same
            // panel, so this fires for both directions.
            radioClasses.CheckedChanged += (sender, e) => { listClasses.Visible = radioClasses.Checked; listTeacher.Visible = !radioClasses.Checked; };
            // The statistics window's navigation bar lies over the panel's top.
            Padding = new Padding(0, 32, 0, 0);
            // WinForms docks the last-added control first, so the tree takes its 260 pixels on the
            // left before the Fill panel takes the rest.
            Controls.Add(settings);
            Controls.Add(reportTree1);
        }

        private static void Add(Control parent, Control control, int x, int y, int width, int height)
        {
            control.SetBounds(x, y, width, height);
            parent.Controls.Add(control);
        }

        private static void setItems(CheckedListBox list, string[] items)
        {
            // Clearing also drops the checks, so a new list starts with nothing chosen.
            list.Items.Clear();
            list.Items.AddRange(items);
        }

        public void setClasses(string[] classes)
        {
            setItems(listClasses, classes);
        }

        public void setTeacher(string[] teacher)
        {
            setItems(listTeacher, teacher);
        }

        public void setAbsenceReasons(string[] absenceReasons)
        {
            setItems(listAbsenceReasons, absenceReasons);
        }

        public void setTimeRange(DateTime start, DateTime end)
        {
            // Each value must lie within the picker's MinDate and MaxDate, or the picker throws;
            // the limits come from setBarriers.
            dateTimePickerVon.Value = start;
            dateTimePickerBis.Value = end;
        }

        public void setBarriers(DateTime minDate, DateTime maxDate)
        {
            // MinDate is set before MaxDate, so a new minDate must not lie after the current
            // MaxDate.
            dateTimePickerVon.MinDate = minDate;
            dateTimePickerVon.MaxDate = maxDate;
            dateTimePickerBis.MinDate = minDate;
            dateTimePickerBis.MaxDate = maxDate;
        }

        public void setColors(Color backColor)
        {
            // Child controls with no colour of their own show this colour too.
            BackColor = backColor;
        }

        /// <summary>
        /// Chooses the lessons as the kind of substitution the report lists.
        /// </summary>
        public void setSortLesson()
        {
            // Checking it unchecks Entfall and Vertretung, which share the kinds panel.
            radioLesson.Checked = true;
        }

        /// <summary>
        /// Detail print when true, matrix print otherwise.
        /// </summary>
        public void setDetailDruck(bool detailDruck)
        {
            // Both are set explicitly: unchecking one radio button does not check its sibling.
            // With false, detail is unchecked and then matrix is checked.
            radioDetailDruck.Checked = detailDruck;
            radioMatrixDruck.Checked = !detailDruck;
        }

        /// <summary>
        /// A request of the given kind with the panel's settings and the report selected in the
        /// tree. The panel has no subject list, so the selected subjects are empty.
        /// </summary>
        public ReportRequiredEventArgs GetReportRequiredEventArgs(ReportRequiredEventArgs.KindOfRequest kindOfRequest)
        {
            ReportRequiredEventArgs args = new ReportRequiredEventArgs();
            args.kindOfRequest = kindOfRequest;
            // Date drops the time of day, so the request covers whole days.
            args.startDate = dateTimePickerVon.Value.Date;
            args.endDate = dateTimePickerBis.Value.Date;
            // DropDownList plus the initial index 0 keep each index within 0 to 5, inside the
            // enum.
            args.grouping1 = (KindOfGrouping)comboGrouping[0].SelectedIndex;
            args.grouping2 = (KindOfGrouping)comboGrouping[1].SelectedIndex;
            args.grouping3 = (KindOfGrouping)comboGrouping[2].SelectedIndex;
            args.vtrStatJeLehrer = checkVtrStatJeLehrer.Checked;
            args.exportMitPersonalnummer = checkExportMitPersonalnummer.Checked;
            args.matrixdruck = radioMatrixDruck.Checked;
            args.kindOfSelectedElements = radioClasses.Checked ? ReportRequiredEventArgs.KindOfSelectedElements.CLASSES : ReportRequiredEventArgs.KindOfSelectedElements.TEACHER;
            // Checks in the hidden list are kept but ignored.
            CheckedListBox elements = radioClasses.Checked ? listClasses : listTeacher;
            // The Cast holds because setItems fills the lists only with strings.
            args.selectedElements = elements.CheckedItems.Cast<string>().ToArray();
            args.selectedSubjects = new string[0];
            args.selectedAbsenceReasons = listAbsenceReasons.CheckedItems.Cast<string>().ToArray();
            // Cancellation wins first, then lessons; any other state, including Vertretung, gives
            // SUBSTITUTION.
            args.kindOfSubstitution = radioCancelation.Checked ? ReportRequiredEventArgs.KindOfSubstitution.CANCELATION
                : radioLesson.Checked ? ReportRequiredEventArgs.KindOfSubstitution.LESSON : ReportRequiredEventArgs.KindOfSubstitution.SUBSTITUTION;
            args.selectedReportId = reportTree1.getSelectedReportId();
            return args;
        }
    }
}
