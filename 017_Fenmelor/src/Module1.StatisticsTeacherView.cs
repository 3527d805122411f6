internal partial class Module1
{
  /// <summary>
  /// Resolves the managed statistics window hosted by a native view. It reads the 32-bit value at
  /// byte offset 1764 of the view and treats it as a CWinFormsControlSite pointer. A null site
  /// yields null, so callers that dereference the result throw NullReferenceException. Otherwise
  /// the control that wmc returns is cast, which throws InvalidCastException if it is not a
  /// VtrStatistikTotalWindow.
  /// </summary>
  private static unsafe Fenmelor.VtrStatistik.VtrStatistikTotalWindow GetStatisticsTotalWindow(CVtrStatistikMainWinFormView* view)
  {
    Microsoft.VisualC.MFC.CWinFormsControlSite* site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)*(int*)((nint)view + 1764);
    System.Windows.Forms.Control control = null;
    // wmc is only reached with a non-null site; the null case keeps control as null.
    if (site != null)
      control = wmc(site);
    return (Fenmelor.VtrStatistik.VtrStatistikTotalWindow)control;
  }

  /// <summary>
  /// Pushes localized captions into the teacher statistics view: button labels, time chart labels,
  /// context menu items, grid column headers and pie chart headers. Each statement resolves the
  /// window again through GetStatisticsTotalWindow, so the window must already exist before this
  /// runs.
  /// </summary>
  internal static unsafe void ApplyLocalizedTexts(CVtrStatistikMainWinFormView* a)
  {
    // Most captions come from LingNet.Instance.Txt with a numeric text id, some with a second
    // index argument. The ids are passed through unchanged.
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setComboBoxLabelText(Fenmelor.Lingua.LingNet.Instance.Txt(6021));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setLinkLabelText(Fenmelor.Lingua.LingNet.Instance.Txt(19940));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setTimeChartButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(22125, 6));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.timeChart1.setVonDatumText(Fenmelor.Lingua.LingNet.Instance.Txt(6054, 1));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.timeChart1.setBisDatumText(Fenmelor.Lingua.LingNet.Instance.Txt(6054, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.timeChart1.setMenuItem1Text(Fenmelor.Lingua.LingNet.Instance.Txt(22284));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.timeChart1.setMenuItem2Text(Fenmelor.Lingua.LingNet.Instance.Txt(22270, 4));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.timeChart1.setMenuItem3Text(Fenmelor.Lingua.LingNet.Instance.Txt(22272, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.timeChart1.setMenuItem4Text(Fenmelor.Lingua.LingNet.Instance.Txt(70100));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setFachvertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19934));
    // The column index comes first. The calls here set columns 1, 0, 2 in that order, and each
    // call names one column, so the order does not matter.
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setFachvertretungenGridColumnName(1, Fenmelor.Lingua.LingNet.Instance.Txt(1053, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setFachvertretungenGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(6020));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setFachvertretungenGridColumnName(2, Fenmelor.Lingua.LingNet.Instance.Txt(19934));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setWochentagsverteilungButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19935));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setWochentagsverteilungGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(9035, 2));
    // The same Txt(19939, 3) caption is used by UpdateButtonTexts. That method later rewrites this
    // button with or without a count suffix.
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 3));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setTabControlTab1Text(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 1));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setTabControlTab2Text(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setPieChartButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(22102, 2));
    // Pie chart columns 1, 2, 3 and 5 get literal headers ("#", "%" and two empty strings). Only
    // columns 4, 6 and 7 are localized.
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn1Header("#");
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn2Header("%");
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn3Header("");
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn4Header(Fenmelor.Lingua.LingNet.Instance.Txt(22102, 1));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn5Header("");
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn6Header(Fenmelor.Lingua.LingNet.Instance.Txt(21066, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.pieChart1.setColumn7Header(Fenmelor.Lingua.LingNet.Instance.Txt(21069, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(6056, 1));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(1, Fenmelor.Lingua.LingNet.Instance.Txt(9035, 2));
    // Column 2 joins two localized texts with a slash, for example "A/B" when the texts are A and
    // B. The matching column in the other grid, set further down, uses only the second text.
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(2, Fenmelor.Lingua.LingNet.Instance.Txt(26103, 1) + "/" + Fenmelor.Lingua.LingNet.Instance.Txt(6504));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(3, Fenmelor.Lingua.LingNet.Instance.Txt(1003, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(4, Fenmelor.Lingua.LingNet.Instance.Txt(1052, 3));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(5, Fenmelor.Lingua.LingNet.Instance.Txt(6030));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(6, Fenmelor.Lingua.LingNet.Instance.Txt(1053, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(7, Fenmelor.Lingua.LingNet.Instance.Txt(1054, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVerursachteVertretungenGridColumnName(8, Fenmelor.Lingua.LingNet.Instance.Txt(22138, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(0, Fenmelor.Lingua.LingNet.Instance.Txt(6056, 1));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(1, Fenmelor.Lingua.LingNet.Instance.Txt(9035, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(2, Fenmelor.Lingua.LingNet.Instance.Txt(6504));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(3, Fenmelor.Lingua.LingNet.Instance.Txt(1003, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(4, Fenmelor.Lingua.LingNet.Instance.Txt(19250, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(5, Fenmelor.Lingua.LingNet.Instance.Txt(6030));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(6, Fenmelor.Lingua.LingNet.Instance.Txt(1053, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(7, Fenmelor.Lingua.LingNet.Instance.Txt(1054, 2));
    GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setGehalteneVertretungenGridColumnName(8, Fenmelor.Lingua.LingNet.Instance.Txt(22138, 2));
    // Both colors are Brown, so SetToolStripMenuItemColor receives the same value twice.
    System.Drawing.Color firstColor;
    System.Drawing.Color secondColor = System.Drawing.Color.Brown;
    firstColor = System.Drawing.Color.Brown;
    GetStatisticsTotalWindow(a).SetToolStripMenuItemColor(firstColor, secondColor);
    // These are the same two texts given to timeChart1 menu items 3 and 2 above. The window's own
    // tool strip items therefore show the same captions as the chart menu.
    GetStatisticsTotalWindow(a).SetToolStripMenuItemNames(Fenmelor.Lingua.LingNet.Instance.Txt(22272, 2), Fenmelor.Lingua.LingNet.Instance.Txt(22270, 4));
  }

  /// <summary>
  /// Refreshes the Vertretungen and Wochentagsverteilung button captions. They show a count suffix
  /// or not, depending on the int at offset 1584 of the view.
  /// </summary>
  internal static unsafe void UpdateButtonTexts(CVtrStatistikMainWinFormView* a)
  {
    // The suffix is built on every call, even when the zero branch below discards it. If asdg
    // returns R, the suffix is " (R)".
    string suffix = " (" + asdg(a, (CPtrArray*)((nint)a + 1576)) + ")";
    // A zero value restores the plain captions. This undoes a suffix left by an earlier call with
    // a non-zero value.
    if (*(int*)((nint)a + 1584) == 0)
    {
      GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 3));
      GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setWochentagsverteilungButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19935));
    }
    else
    {
      // Non-zero case: the caption becomes, for example, "<text> (R)". The same suffix is appended
      // to both buttons, so they stay consistent.
      GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setVertretungenButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19939, 3) + suffix);
      GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.setWochentagsverteilungButtonText(Fenmelor.Lingua.LingNet.Instance.Txt(19935) + suffix);
    }
  }

  /// <summary>
  /// Fills the weekday distribution grid for one teacher and date range. It then syncs the window's
  /// two tool strip checkmarks with the flags that fed the calculation.
  /// </summary>
  internal static unsafe void UpdateWeekdayDistribution(CVtrStatistikMainWinFormView* a, NativeTeacher* pLe, System.DateTime DateVon, System.DateTime DateBis)
  {
    // The ints at offsets 1600 and 1596 of the view are read as booleans (any non-zero value is
    // true). They are passed to the engine as its last two arguments, vtr first.
    bool entfallFlag = *(int*)((nint)a + 1600) != 0;
    bool vtrFlag = *(int*)((nint)a + 1596) != 0;
    // The returned array is indexed [row, col]. It must be at least as large as the loop bounds
    // taken from pZeiten below, otherwise the indexing throws IndexOutOfRangeException.
    Fenmelor.Forms.UntisGrid.Percentage[,] distribution = Fenmelor.Engine.VtrStatistikCalcEngine.CalculateWochenVtrVerteilung((StepElement*)pLe, DateVon, DateBis, (CPtrArray*)((nint)a + 1576), vtrFlag, entfallFlag);
    // The row count comes from the int at offset 100 of pZeiten, and the column count from offset
    // 92. A count of zero leaves the grid unchanged.
    for (int row = 0; row < *(int*)((nint)pZeiten + 100); ++row)
    {
      // Each value is written at [row + 1, col + 2]. For example, distribution[0, 0] lands in grid
      // row 1, column 2, and grid row 0 and columns 0 and 1 are never written here.
      for (int col = 0; col < *(int*)((nint)pZeiten + 92); ++col)
      {
        ((C1.Win.C1FlexGrid.C1FlexGridBase)GetStatisticsTotalWindow(a).vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1)[row + 1, col + 2] = (object)distribution[row, col];
      }
    }
    // The same two fields used for the calculation are read again. This way the checkmarks show
    // exactly the settings the grid values were computed with.
    bool vtrChecked = *(int*)((nint)a + 1596) != 0;
    GetStatisticsTotalWindow(a).setToolStripMenuItemCheckmarkVtr(vtrChecked);
    bool entfallChecked = *(int*)((nint)a + 1600) != 0;
    GetStatisticsTotalWindow(a).setToolStripMenuItemCheckmarkEntfall(entfallChecked);
  }

  /// <summary>
  /// Clears initDone on the class view and calls asec. It then merges the width of Fachvertretungen
  /// column 1 into its neighbors before updating the view texts. DateVon and DateBis are not read
  /// here.
  /// </summary>
  internal static unsafe void ResizeFachvertretungenColumns(CVtrStatistikMainWinFormView* a, System.DateTime DateVon, System.DateTime DateBis)
  {
    GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.initDone = false;
    asec(a);
    // The width adjustment only runs when the grid reports more than zero columns. Otherwise the
    // method goes straight to SetStatisticsViewTexts.
    if (((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).Cols > 0)
    {
      // The width of column 1 is read before the column is hidden, so the freed space can be
      // handed to columns 0 and 2.
      int hiddenWidth = ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).get_ColWidth(1);
      ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).set_ColHidden(1, true);
      int firstWidth = ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).get_ColWidth(0);
      // Integer division splits the hidden width. With widths 100, 80 and 60 for columns 1, 0 and
      // 2, column 0 becomes 130 and column 2 becomes 110. With an odd hidden width such as 101,
      // each neighbor gains 50 and the remaining pixel is dropped.
      int halfWidth = hiddenWidth / 2;
      ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).set_ColWidth(0, halfWidth + firstWidth);
      int thirdWidth = ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).get_ColWidth(2);
      ((C1.Win.C1FlexGrid.Classic.C1FlexGridClassic)GetStatisticsTotalWindow(a).vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1).set_ColWidth(2, halfWidth + thirdWidth);
    }
    // SetStatisticsViewTexts runs whether or not the column widths were adjusted.
    SetStatisticsViewTexts(a);
  }
}
