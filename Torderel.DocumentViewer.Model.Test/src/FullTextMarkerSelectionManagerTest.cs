/*
 * Drives a FullTextMarkerSelectionManager built from the recognised words of one page and checks
 * its selection state after simulated pointer and arrow-key input. Each test gets the manager from
 * GetFullTextMarkerSelectionManager and first confirms that 312 markers were loaded. It then calls
 * Select with two page points for a drag or click, or with one point for a double-click, and may
 * follow with SelectNextLeft, SelectNextRight, SelectNextUp or SelectNextDown. Results are read
 * back through GetSelectedText, FocusedMarker.MarkerValue and FocusedMarker.CursorPosition. Across
 * the tests the focused marker sits where a drag ends, and arrow keys move only that end while the
 * start stays fixed, so they either grow or shrink the selection.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Model.Test.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Linq;
using System.Threading;
using System.Windows;

namespace Torderel.DocumentViewer.Model.Test
{
  /// <summary>
  /// MSTest creates a new instance of this class for each test method, so _markerManager starts
  /// null in every test and no selection carries over between tests. Tests that expect an empty
  /// selection after their first Select rely on that fresh state.
  /// </summary>
  [TestClass]
  public class FullTextMarkerSelectionManagerTest
  {
    /// <summary>
    /// Filled lazily by GetFullTextMarkerSelectionManager. Inside one test, every call returns this
    /// same object, so selection, focus and cursor state are shared by all the steps of that test.
    /// </summary>
    private FullTextMarkerSelectionManager _markerManager;

    /// <summary>
    /// Returns the cached manager and builds it on the first call only. A second call within the
    /// same test does not reset the selection; it returns the manager in whatever state earlier
    /// steps left it.
    /// </summary>
    private FullTextMarkerSelectionManager GetFullTextMarkerSelectionManager()
    {
      if (_markerManager == null)
      {
        // Every coordinate and expected string in this class is tied to the word layout of this
        // embedded resource, so a different resource means re-deriving all of them. LoadMarker
        // expects every resulting marker to carry PageNumber 2, the same value as the second
        // argument.
        var list = MarkerUtils.LoadFullTextMarker(Properties.Resources.Bescheid_ESt1_2007_MP, 2);
        // The manager gets the whole marker list at construction; the tests read it back through
        // FullTextMarkerList rather than keeping their own reference.
        _markerManager = new FullTextMarkerSelectionManager(list);
      }

      return _markerManager;
    }

    /// <summary>
    /// Checks the loaded data before any selection happens: the marker count, plus a row, a
    /// position in the row, a page number, non-empty text and a non-empty rectangle on each marker.
    /// The selection tests below read the selection's text and the focused marker's text and cursor
    /// position, so incomplete markers would surface there as confusing text mismatches.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void LoadMarker()
    {
      // Same entry point as every other test; the manager is new here because the class instance
      // is new.
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      // The count 312 is asserted first in every test as a guard: if the resource or the loader
      // changes, this check fails before any of the text comparisons further down do.
      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // Each marker is checked separately, so a single marker with a missing field fails the whole
      // test.
      foreach (MarkerBase marker in fullTextMarkerSelectionManager.FullTextMarkerList)
      {
        // -1 is treated as the unassigned value for Row and PositionInRow; any other value passes.
        Assert.AreNotEqual(-1, marker.Row, "marker.Row faild");
        Assert.AreNotEqual(-1, marker.PositionInRow, "marker.PositionInRow faild");
        // The page number comes from the second argument passed to LoadFullTextMarker.
        Assert.AreEqual(2, marker.PageNumber, "marker.PositionInRow faild");
        // Only the empty string is rejected here; text made of blanks would pass.
        Assert.AreNotEqual(string.Empty, marker.MarkerValue, "marker.MarkerValue faild");
        Assert.IsNotNull(marker.RelativeRectangle, "marker.RelativeRectangle faild");
        // Rect is a value type, so an unset rectangle shows up as Rect.Empty and not as null; this
        // comparison is the check that catches it.
        Assert.AreNotEqual(Rect.Empty, marker.RelativeRectangle, "marker.RelativeRectangle faild - empty");
      }
    }

    /// <summary>
    /// A zero-length drag at the left edge of the page (x ≈ 0.025) is expected to select a whole
    /// run of words, from 'einzulegen' to 'sollten'. By contrast, the zero-length drags on a word
    /// in SetMouseDirectMarker and MouseClickLeftButton select nothing.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select1LineLeft()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // All points in this class lie between 0 and 1 on both axes, the same relative space as the
      // markers' RelativeRectangle; here start and end are identical.
      fullTextMarkerSelectionManager.Select(new Point(0.0247524752475248, 0.1155), new Point(0.0247524752475248, 0.1155));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      // Expected strings are marker values in reading order joined by single spaces, so
      // punctuation such as the trailing comma belongs to the marker it follows.
      Assert.AreEqual("einzulegen Antrag schlichte Änderung stellen, sollten", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Drags from one row down to the next (y 0.1235 to 0.1305) with the end further right than the
    /// start; the result starts at 'Steuererklärung,' and ends at 'Rechtsbehelfs-'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select2LinesInRow()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.352899575671853, 0.1235), new Point(0.378359264497878, 0.1305));
      // Read straight after Select; nothing else runs in between that could change the selection.
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      // SelectLeftToRight2Lines expects exactly this string from different start and end points,
      // so a change to how drag points snap to words has to keep both tests in step.
      Assert.AreEqual("Steuererklärung, dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs-", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Whatever the exact x and y of the two points, the expected text holds only whole marker
    /// values, never part of a word.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select2LinesInRowBetween()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // Both points are about 0.01 lower on the page than in Select2LinesInRow, and the selection
      // starts at 'Rechtsbehelfs-', the word that ended that selection.
      fullTextMarkerSelectionManager.Select(new Point(0.308345120226308, 0.1340), new Point(0.416548797736917, 0.1435));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("Rechtsbehelfs- bzw. Änderungsverfahrens aufbewahren. Steht diese Steuerfestsetzung unter", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// A drag within one row whose end y (0.1230) is slightly above its start y (0.1235). That
    /// small vertical difference must not count as a move to another row, so only the two words
    /// between the points are expected.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select2Words1Line()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // Start x 0.601 and end x 0.779 bracket 'Steuerfestsetzung' and 'geführt'; if the y
      // difference of 0.0005 were treated as a row change, extra words from the row above would
      // appear.
      fullTextMarkerSelectionManager.Select(new Point(0.601131541725601, 0.1235), new Point(0.778642149929279, 0.1230));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("Steuerfestsetzung geführt", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Again the end y (0.1825) is slightly above the start y (0.1840) on the same row; the
    /// expected result is just the two markers '147' and 'AO' between the points.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select2Words1LineBetween()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.377652050919378, 0.1840), new Point(0.487977369165488, 0.1825));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      // The expected text has no paragraph sign before '147'; only markers whose area the drag
      // spans are included.
      Assert.AreEqual("147 AO", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// A downward drag from y 0.2530 to 0.2725 spans three rows. The result includes the whole
    /// middle row and runs from 'abziehbare' to 'Verarbeitung'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select3LinesInRow()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");
    
      fullTextMarkerSelectionManager.Select(new Point(0.311881188118812, 0.2530), new Point(0.364214992927864, 0.2725));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("abziehbare Entfernungspauschale. Arbeitslohn wurde deshalb übersteigenden Betrag Höhe 394 erhöht. MZUM Ergebnisse Verarbeitung", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Both points lie near the left edge (x 0.030 and 0.008), and the end is further left than the
    /// start. The selection still runs downward in reading order, from 'diese' to 'Bedeutung'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void Select3LinesLeft()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.0297029702970297, 0.142), new Point(0.00777934936350778, 0.1655));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("diese Steuerfestsetzung unter Vorbehalt Nachprüfung (§ 164 AO), sollten Belege Aufhebung bzw. Entfallen Vorbehalts Nachprüfung aufbewahrt werden. Belege, mehrere Jahre Bedeutung", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// The drag starts lower on the page (y 0.2225) and ends higher (y 0.1570). The text still
    /// comes back in reading order from the upper end, 'Entfallen', to the lower end, 'erklärten',
    /// so the order of GetSelectedText does not follow the drag direction.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottomLeftToTopRight()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.258132956152758, 0.2225), new Point(0.535360678925035, 0.1570));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("Entfallen Vorbehalts Nachprüfung aufbewahrt werden. Belege, mehrere Jahre Bedeutung (z.B. ärztliche Atteste), sollten entsprechend länger aufbewahrt werden. Aufbewahrungspflichten 147 AO anderen gesetzlichen Vorschriften bleiben unberührt. wurde keine Entfernungspauschale berücksichtigt, weil einfache Wegstrecke weniger 21 km beträgt. Anstelle erklärten", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// The same upward direction as the previous test, mirrored horizontally: the start is lower
    /// right (0.584, 0.2230) and the end upper left (0.419, 0.1645). The expected text begins at
    /// 'Belege,' near the end point and stops at 'höhere' near the start point.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottomRightToTopLeft()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.584158415841584, 0.2230), new Point(0.419377652050919, 0.1645));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("Belege, mehrere Jahre Bedeutung (z.B. ärztliche Atteste), sollten entsprechend länger aufbewahrt werden. Aufbewahrungspflichten 147 AO anderen gesetzlichen Vorschriften bleiben unberührt. wurde keine Entfernungspauschale berücksichtigt, weil einfache Wegstrecke weniger 21 km beträgt. Anstelle erklärten Werbungskosten höhere", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Starts further left (x 0.212) than Select2LinesInRow (x 0.353) on about the same row and
    /// ends further right (x 0.444 against 0.378), yet expects identical text. So a start point
    /// left of 'Steuererklärung,' must still begin the selection at that word.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectLeftToRight2Lines()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.212164073550212, 0.1220), new Point(0.444130127298444, 0.1335));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("Steuererklärung, dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs-", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Start at y 0.1100 and end at y 0.133 cover three rows. The result begins with 'Antrag' and
    /// reaches 'Rechtsbehelfs-', the same last word as the two-row drags above.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectLeftToRight3Lines()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.357142857142857, 0.1100), new Point(0.422206506364922, 0.133));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("Antrag schlichte Änderung stellen, sollten Belege Steuererklärung, dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs-", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// A downward drag over about 0.095 of the page height, ending far right at x 0.598. The
    /// expected text starts at 'ärztliche' and ends with 'erhöht.', spanning several whole rows in
    /// between.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTopLeftToBottomRight()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.229137199434229, 0.1695), new Point(0.597595473833098, 0.2640));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("ärztliche Atteste), sollten entsprechend länger aufbewahrt werden. Aufbewahrungspflichten 147 AO anderen gesetzlichen Vorschriften bleiben unberührt. wurde keine Entfernungspauschale berücksichtigt, weil einfache Wegstrecke weniger 21 km beträgt. Anstelle erklärten Werbungskosten höhere Arbeitnehmer-Pauschbetrag abgezogen worden. Arbeitgeber ersetzten Kosten Wege zwischen Wohnung Arbeitsstätte übersteigen abziehbare Entfernungspauschale. Arbeitslohn wurde deshalb übersteigenden Betrag Höhe 394 erhöht.", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Starts on the right of an upper row (x 0.752) and ends on the left of a lower row (x 0.292).
    /// Although the end x is smaller than the start x, the result follows reading order from
    /// 'aufbewahren.' to 'Aufbewahrungspflichten' and is not limited to a rectangle between the two
    /// x values.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTopRightToBottomLeft()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");
  
      fullTextMarkerSelectionManager.Select(new Point(0.751768033946252, 0.1335), new Point(0.292079207920792, 0.1830));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("aufbewahren. Steht diese Steuerfestsetzung unter Vorbehalt Nachprüfung (§ 164 AO), sollten Belege Aufhebung bzw. Entfallen Vorbehalts Nachprüfung aufbewahrt werden. Belege, mehrere Jahre Bedeutung (z.B. ärztliche Atteste), sollten entsprechend länger aufbewahrt werden. Aufbewahrungspflichten", result, "FullTextMarkerList text faild");
    }
    
    /// <summary>
    /// The end x of 0.0035 is at the very left edge of the page, five rows below the start. The
    /// expected text runs from 'gegen' and stops at 'sollten'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTopRightToBottomTotalLeft()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.378359264497878, 0.1035), new Point(0.0035261669024045, 0.1550));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      Assert.AreEqual("gegen diesen Einkommensteuerbescheid Einspruch einzulegen Antrag schlichte Änderung stellen, sollten Belege Steuererklärung, dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs- bzw. Änderungsverfahrens aufbewahren. Steht diese Steuerfestsetzung unter Vorbehalt Nachprüfung (§ 164 AO), sollten", result, "FullTextMarkerList text faild");
    }

    /// <summary>
    /// Start and end differ by only 0.0007 in x on the same row. A drag this short selects nothing,
    /// but it still sets a focused marker.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SetMouseBetweenMarker()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.407355021216407, 0.1035), new Point(0.406647807637907, 0.1035));
      var result = fullTextMarkerSelectionManager.GetSelectedText();

      // The empty string, not null, is what GetSelectedText is expected to return when nothing is
      // selected.
      Assert.AreEqual("", result, "FullTextMarkerList text faild");

      // FocusedMarker is dereferenced directly, so every test here expects a focused marker to
      // exist after Select, even when no text is selected.
      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;

      Assert.AreEqual("gegen", result, "FullTextMarkerList FocusedMarker text faild");
      // At this point the focus is 'gegen' with cursor Focused, whereas a click on a word in
      // SetMouseDirectMarker yields cursor Left.
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker text faild");
    }

    /// <summary>
    /// A zero-length two-point drag on a word selects nothing but focuses that word with the cursor
    /// Left. DoubleClickedMarker uses the same point with the one-argument Select and gets a
    /// different result.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SetMouseDirectMarker()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.589108910891089, 0.1030), new Point(0.589108910891089, 0.1030));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Einkommensteuerbescheid", result, "FullTextMarkerList FocusedMarker text faild");
      // Cursor Left is the starting state for the arrow-key tests that follow;
      // MouseClickLeftButton and MouseClickRightButton show how Left and Right behave from it.
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker text faild");
    }

    /// <summary>
    /// Select with a single point selects the whole marker under it: same point as
    /// SetMouseDirectMarker, but the selection holds one word instead of none.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void DoubleClickedMarker()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.589108910891089, 0.1030));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Einkommensteuerbescheid", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Einkommensteuerbescheid", result, "FullTextMarkerList FocusedMarker text faild");
      // After the single-point Select the cursor is Focused, not Left as after a click at the same
      // spot, so a following arrow key starts from the other side of the word.
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker text faild");
    }

    /// <summary>
    /// A click on 'Änderungsverfahrens' leaves the focus there with cursor Left and nothing
    /// selected. SelectNextLeft then selects only the preceding word 'bzw.', not
    /// 'Änderungsverfahrens'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void MouseClickLeftButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // This click point is reused by MouseClickRightButton, MouseClickUpButton,
      // MouseClickDownButtonDownButton and SelectMiddelDownUpUpUp, which all start from the same
      // focused 'Änderungsverfahrens'.
      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.135737009544008), new Point(0.5335, 0.135737009544008));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");
      
      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      // Trace: focus 'Änderungsverfahrens' with cursor Left, then Left, gives selection 'bzw.',
      // focus 'bzw.', cursor still Left; the step covers the marker before the cursor.
      fullTextMarkerSelectionManager.SelectNextLeft();
      
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("bzw.", result, "FullTextMarkerList SelectedText faild");
      
      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("bzw.", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// From the same click, SelectNextRight selects the focused word itself and switches its cursor
    /// to Focused: from cursor Left, Right covers the word to the right of the cursor.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void MouseClickRightButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.135737009544008), new Point(0.5335, 0.135737009544008));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");
     
      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      // Trace: nothing selected, focus 'Änderungsverfahrens' with cursor Left, then Right, gives
      // selection 'Änderungsverfahrens' with the focus unchanged and cursor Focused.
      fullTextMarkerSelectionManager.SelectNextRight();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// From the click, SelectNextUp reaches back into the row above. The selection keeps
    /// 'Änderungsverfahrens' as its lower end and extends to 'dieser', which becomes the focus with
    /// cursor Left.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void MouseClickUpButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.135737009544008), new Point(0.5335, 0.135737009544008));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");
     
      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      // The clicked word is now part of the selection even though the click itself selected
      // nothing; the cursor was on its left side, so the word lies between the old and the new
      // position.
      Assert.AreEqual("dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs- bzw. Änderungsverfahrens", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("dieser", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Calls SelectNextDown once. From the click it selects forward to '(§' on the next row,
    /// including 'Änderungsverfahrens', and leaves the cursor Focused on '(§'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void MouseClickDownButtonDownButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.135737009544008), new Point(0.5335, 0.135737009544008));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextDown();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      // The selection ends at '(§' and not at the following '164'; each marker is a unit, so '(§'
      // is one word here.
      Assert.AreEqual("Änderungsverfahrens aufbewahren. Steht diese Steuerfestsetzung unter Vorbehalt Nachprüfung (§", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("(§", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// The drag runs from a lower-right point to an upper-left one, so it ends on the first
    /// selected word: the focus is 'Vollziehung' with cursor Left. No arrow key is pressed;
    /// SelectTop_UpButton, SelectTop_LeftButton and SelectTop_RightButton start from this same
    /// state.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTop_DownButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // Start y 0.6228 is below end y 0.6098, making 'Vollziehung' the moving end of the
      // selection.
      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.622834924001414), new Point(0.4345, 0.609756097560976));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Vollziehung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// The same words dragged the other way, from upper left to lower right. The focus is the last
    /// word 'Fahrten' with cursor Focused, and SelectNextDown moves that end one row down while
    /// 'Vollziehung' stays the start.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottom_DownButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.363, 0.611523506539413), new Point(0.542, 0.625662778366914));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Fahrten", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextDown();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      // Trace: the end moves from 'Fahrten' to 'Entfernungskilometer', so everything from
      // 'zwischen' onward is appended and the front of the selection is unchanged.
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten zwischen Wohnung Arbeits- bzw. Betriebsstätte ab ersten Entfernungskilometer", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Entfernungskilometer", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// With the focus at the top end, SelectNextUp moves that end one row up to 'verfassungswidrig'
    /// and the selection grows upward; the bottom end 'Fahrten' stays.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTop_UpButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.622834924001414), new Point(0.4345, 0.609756097560976));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Vollziehung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("verfassungswidrig ansehen sollte. Nur Antrag Aussetzung Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("verfassungswidrig", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// With the focus at the bottom end, SelectNextUp moves that end up instead, so the selection
    /// shrinks. Trace: focus 'Fahrten' then Up gives 'Vollziehung stellen' with focus 'stellen'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottom_UpButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.363, 0.611523506539413), new Point(0.542, 0.625662778366914));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Fahrten", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("stellen", result, "FullTextMarkerList FocusedMarker text faild");
      // The cursor stays Focused because the moving end is still the bottom end of the selection.
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Focus at the top end with cursor Left: SelectNextLeft adds the preceding word 'Aussetzung'
    /// to the front of the selection.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTop_LeftButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.622834924001414), new Point(0.4345, 0.609756097560976));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Vollziehung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextLeft();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Aussetzung Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Aussetzung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Focus at the bottom end: SelectNextLeft drops the last word 'Fahrten', shrinking the
    /// selection, and the focus moves back to 'Aufwendungen'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottom_LeftButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.363, 0.611523506539413), new Point(0.542, 0.625662778366914));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Fahrten", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextLeft();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Aufwendungen", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Focus at the top end: SelectNextRight drops 'Vollziehung' from the front, and the focus
    /// moves to 'stellen' with the cursor still Left.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTop_RightButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.622834924001414), new Point(0.4345, 0.609756097560976));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Vollziehung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextRight();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("stellen", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Focus at the bottom end: SelectNextRight appends the next word 'zwischen' and moves the
    /// focus onto it.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottom_RightButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.363, 0.611523506539413), new Point(0.542, 0.625662778366914));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Fahrten", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextRight();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Vollziehung stellen wollen, weil durch Berücksichtigung Aufwendungen Fahrten zwischen", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("zwischen", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A drag over 'Fortsetzung nächste Seite' with the focus on 'Seite'. SelectNextDown is
    /// expected to change nothing (selection, focus and cursor stay as they were), as at the bottom
    /// edge of the text.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void End_SelectBottom_DownButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.501, 0.866030399434429), new Point(0.69, 0.869565217391304));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Fortsetzung nächste Seite", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Seite", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      // No wrap-around and no exception is expected; the asserts below repeat the state from
      // before the call.
      fullTextMarkerSelectionManager.SelectNextDown();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Fortsetzung nächste Seite", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Seite", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A left-to-right drag over the two markers of the top row (y ≈ 0.021). SelectNextUp finds no
    /// row above and must leave selection, focus and cursor unchanged.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void End_SelectBottom_UpButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.154, 0.0215623895369388), new Point(0.289, 0.0212089077412513));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Finanzamt Nürnberg-Süd", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Nürnberg-Süd", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Finanzamt Nürnberg-Süd", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Nürnberg-Süd", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// The same top-row markers dragged right to left, so the focus is the first marker with cursor
    /// Left. SelectNextLeft has nothing before it and changes nothing.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void End_SelectTop_LeftButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.336, 0.0219158713326264), new Point(0.1065, 0.0254506892895016));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Finanzamt Nürnberg-Süd", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Finanzamt", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextLeft();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Finanzamt Nürnberg-Süd", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Finanzamt", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// The drag ends far right at x 0.9785 on the marker '2007', which is expected to have no
    /// following marker, so SelectNextRight leaves everything as it was.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void End_SelectBottom_RightButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.755, 0.870979144574054), new Point(0.9785, 0.872039589961117));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Rt. 4.03.2008 ESt 2007", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("2007", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextRight();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Rt. 4.03.2008 ESt 2007", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("2007", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }
    
    /// <summary>
    /// A right-to-left drag over two words on one row, so the focus is 'Neuregelung' with cursor
    /// Left. SelectNextLeft extends the front to the preceding marker 'Anwendung'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void NextLine_SelectTop_ButtonLeftButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.385, 0.573347472605161), new Point(0.1775, 0.572993990809473));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Neuregelung Entfernungspauschale.", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Neuregelung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextLeft();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Anwendung Neuregelung Entfernungspauschale.", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Anwendung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A left-to-right drag whose end y (0.5893) is a little above its start y (0.5928). The focus
    /// is the end word 'Neuregelung', and SelectNextRight appends 'Entfernungspauschale'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void NextLine_SelectBottom_RightButton()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.3165, 0.592788971367974), new Point(0.791, 0.589254153411099));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Bundesverfassungsgericht Neuregelung", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Neuregelung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextRight();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Bundesverfassungsgericht Neuregelung Entfernungspauschale", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Entfernungspauschale", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Marked Ignore, so MSTest does not run it. It sets FlashTimerPeriod to 100, then waits with
    /// Thread.Sleep and expects FocusedMarker.CursorPosition to change while the test thread only
    /// sleeps.
    /// </summary>
    [TestMethod]
    [Ignore]
    public void CheckFlash_SelectBottom()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // Set before Select so the selection starts with this period.
      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      
      fullTextMarkerSelectionManager.Select(new Point(0.3165, 0.592788971367974), new Point(0.791, 0.589254153411099));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Bundesverfassungsgericht Neuregelung", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Neuregelung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      string log = string.Empty;
      // Three steps of 100 ms each, reading the cursor position at every step; together with the
      // waits below, the two asserts come at about 400 ms and 500 ms after Select.
      for (int i = 100; i <= 300; i += 100)
      {
        Thread.Sleep(100);
        log += string.Format("{0} {1} /r/n", i, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition);
      }

      Thread.Sleep(100);
      // For a focus whose cursor starts as Focused, the position is expected to be Right at about
      // 400 ms and back to Focused 100 ms later.
      Assert.AreEqual(MarkerCursorPosition.Right, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
      Thread.Sleep(100);
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }
    
    /// <summary>
    /// Marked Ignore like CheckFlash_SelectBottom. This is the counterpart for a focus whose cursor
    /// starts as Left, after a right-to-left drag.
    /// </summary>
    [TestMethod]
    [Ignore]
    public void CheckFlash_SelectTop()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;

      fullTextMarkerSelectionManager.Select(new Point(0.385, 0.573347472605161), new Point(0.1775, 0.572993990809473));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Neuregelung Entfernungspauschale.", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Neuregelung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      string log = string.Empty;
      for (int i = 100; i <= 300; i += 100)
      {
        Thread.Sleep(100);
        log += string.Format("{0} {1} /r/n", i, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition);
      }

      Thread.Sleep(100);
      // For a focus that starts with cursor Left, the position is expected to be Middle at about
      // 400 ms and Left again 100 ms later.
      Assert.AreEqual(MarkerCursorPosition.Middle, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
      Thread.Sleep(100);
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A click at x 0.874 focuses 'keine' with cursor Focused, not Left. Later steps show that
    /// 'keine' ends its row: the next marker is 'amtlichen', where the row below begins.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectRightButtomDownDown()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      // FlashTimerPeriod is set here too, but the asserts follow at once without waiting.
      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.874, 0.304347826086956), new Point(0.874, 0.304347826086956));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("keine", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      // First Down, starting from the cursor after 'keine': the selection covers the next row
      // through 'zugesandt.' and leaves 'keine' out.
      fullTextMarkerSelectionManager.SelectNextDown();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("amtlichen Einkommensteuer-Vordrucke mehr zugesandt.", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("zugesandt.", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      // Second Down moves the focused end one more row to 'gem.'; the start stays at 'amtlichen'.
      fullTextMarkerSelectionManager.SelectNextDown();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("amtlichen Einkommensteuer-Vordrucke mehr zugesandt. Festsetzung Einkommensteuer gem.", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("gem.", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Up from the same cursor after 'keine' does include 'keine' and reaches back to 'bzw.' on the
    /// row above, with cursor Left. The second Up extends the front one row further, to
    /// 'bereitgestellt.'.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectRightButtomUpUp()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.874, 0.304347826086956), new Point(0.874, 0.304347826086956));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("keine", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextUp();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      // Unlike the Down case, the clicked word is part of the result here, because the cursor lies
      // after it and the selection runs backward from that point.
      Assert.AreEqual("bzw. Ln Steuererklärung elektronisch übermitteln, weiteres keine", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("bzw.", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextUp();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("bereitgestellt. Da Einkommensteuererklärung private Vordrucke verwenden bzw. Ln Steuererklärung elektronisch übermitteln, weiteres keine", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("bereitgestellt.", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// The first Left from the cursor after 'keine' selects 'keine' itself and switches the cursor
    /// to Left; the second Left adds 'weiteres' in front.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectRightButtomLeftLeft()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.874, 0.304347826086956), new Point(0.874, 0.304347826086956));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("keine", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextLeft();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("keine", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("keine", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextLeft();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("weiteres keine", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("weiteres", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// The first Right selects 'amtlichen', the marker after 'keine', so 'keine' is not included;
    /// the second Right appends 'Einkommensteuer-Vordrucke'. This mirrors MouseClickLeftButton,
    /// where Left from a cursor before a word selects only the previous word.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectRightButtomRightRight()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.874, 0.304347826086956), new Point(0.874, 0.304347826086956));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("keine", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextRight();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("amtlichen", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("amtlichen", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextRight();
      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("amtlichen Einkommensteuer-Vordrucke", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Einkommensteuer-Vordrucke", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A zero-length drag at y 0.323 selects nothing and focuses 'Einkommensteuer' with cursor
    /// Focused.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBetweenRows()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.477369165487977, 0.323), new Point(0.477369165487977, 0.323));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Einkommensteuer", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A click at y 0.0106, above the top-row drags used elsewhere (y ≈ 0.021), still focuses a
    /// marker of the top row, with cursor Focused.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectTop()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.236, 0.0106044538706257), new Point(0.236, 0.0106044538706257));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Nürnberg-Süd", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// A click at y 0.8805, lower than the rows used in the End_ tests (y ≈ 0.866 to 0.872),
    /// focuses 'Fortsetzung' with cursor Focused.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectBottom()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.FlashTimerPeriod = 100;
      fullTextMarkerSelectionManager.Select(new Point(0.511, 0.880523153057618), new Point(0.511, 0.880523153057618));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Fortsetzung", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }

    /// <summary>
    /// Runs Down, then Up three times, from the shared click on 'Änderungsverfahrens'. Down then Up
    /// does not return to the empty selection seen right after the click: it leaves
    /// 'Änderungsverfahrens' selected with cursor Left.
    /// </summary>
    [TestMethod]
    [TestCategory("GatedCheckin")]
    public void SelectMiddelDownUpUpUp()
    {
      FullTextMarkerSelectionManager fullTextMarkerSelectionManager = GetFullTextMarkerSelectionManager();

      Assert.AreEqual(312, fullTextMarkerSelectionManager.FullTextMarkerList.Count(), "FullTextMarkerList.Count faild");

      fullTextMarkerSelectionManager.Select(new Point(0.5335, 0.135737009544008), new Point(0.5335, 0.135737009544008));
      var result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual(string.Empty, result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      fullTextMarkerSelectionManager.SelectNextDown();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Änderungsverfahrens aufbewahren. Steht diese Steuerfestsetzung unter Vorbehalt Nachprüfung (§", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("(§", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Focused, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");

      // Up after Down moves the focused end back from '(§' to the clicked word. The text equals
      // what SelectNextRight gives from the click, but the cursor is Left instead of Focused.
      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("Änderungsverfahrens", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    
      // The second Up now yields exactly the state that MouseClickUpButton reaches with one Up
      // from the click.
      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs- bzw. Änderungsverfahrens", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("dieser", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    
      // The third Up extends the front one more row, to 'schlichte', while 'Änderungsverfahrens'
      // stays the fixed end of the selection.
      fullTextMarkerSelectionManager.SelectNextUp();

      result = fullTextMarkerSelectionManager.GetSelectedText();
      Assert.AreEqual("schlichte Änderung stellen, sollten Belege Steuererklärung, dieser Steuerfestsetzung geführt hat, Abschluss Rechtsbehelfs- bzw. Änderungsverfahrens", result, "FullTextMarkerList SelectedText faild");

      result = fullTextMarkerSelectionManager.FocusedMarker.MarkerValue;
      Assert.AreEqual("schlichte", result, "FullTextMarkerList FocusedMarker text faild");
      Assert.AreEqual(MarkerCursorPosition.Left, fullTextMarkerSelectionManager.FocusedMarker.CursorPosition, "FullTextMarkerList FocusedMarker cursor faild");
    }
  }
}
