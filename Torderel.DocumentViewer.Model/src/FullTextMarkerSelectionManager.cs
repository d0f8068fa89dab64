/*
 * Groups the recognized words of one page into rows and positions within each row. It then tracks
 * a selection over them as two anchor words, a start and an end, plus a focused word that carries
 * a blinking cursor. Construction builds the row order, the row bands and the per-row word lists
 * once. Mouse input through Select and arrow keys through KeyDown move the anchors and the focus,
 * and each change clears the word highlights and rebuilds them from the anchors. A timer swaps the
 * focused word's cursor between its top and bottom form to make it blink, and callers read the
 * result through GetSelectedText and GetSelectedRelativeRectangleList.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using Torderel.DocumentViewer.Contracts.Interfaces;

namespace Torderel.DocumentViewer.Model
{
    using System;
    using System.Windows.Input;

    using Torderel.DocumentViewer.Contracts.Enums;

    /// <summary>
    /// Owns a timer, so Dispose is needed to close it. The marker objects passed in get their Row,
    /// PositionInRow, IsSelected and CursorPosition written here.
    /// </summary>
    public class FullTextMarkerSelectionManager : IDisposable
    {

        /// <summary>
        /// Signature of the callback that receives the newly focused word.
        /// </summary>
        public delegate void SetFocusMarkerHandler(IMarker marker);

        /// <summary>
        /// Raised through CallSetFocus when SetMarkerFocused moves the focus to an anchor word. It
        /// stays silent while the last input came from Select, until the next KeyDown.
        /// </summary>
        public event SetFocusMarkerHandler SetFocusMarkerEvent;

        /// <summary>
        /// Drives the cursor blink. It is started whenever a word gets a cursor and stopped by
        /// ClearSelection(true) or when no word can take the focus.
        /// </summary>
        private readonly Timer _flashTimer = new Timer();

        /// <summary>
        /// The sentinels are inverted so that the first intersecting row replaces both: the minimum
        /// starts at int.MaxValue and the maximum at int.MinValue.
        /// </summary>
        private const int MaxRowDefault = int.MinValue;
        private const int MinRowDefault = int.MaxValue;
        /// <summary>
        /// Blink interval in milliseconds, the unit System.Timers.Timer uses.
        /// </summary>
        private const double FlashTimerPeriodDefault = 500;
        /// <summary>
        /// Maps a row index to a band that spans the full relative width 0 to 1, from the highest
        /// word top to the lowest word bottom in that row. It is built once.
        /// </summary>
        private Dictionary<int, Rect> _rowRectangles;
        /// <summary>
        /// Smallest left edge among the first words of rows; GetLeftestSelectedRows overwrites it.
        /// </summary>
        private double _leftestWord;
        /// <summary>
        /// After Initialize it holds only words that were placed on a row, in row-major order: row
        /// 0 from left to right, then row 1, and so on.
        /// </summary>
        private List<MarkerBase> _fullTextMarkerList = new List<MarkerBase>();
        /// <summary>
        /// Maps a row index to that row's words sorted by PositionInRow, so a word's PositionInRow
        /// equals its list index. Keys run from 0 to Count-1 without gaps.
        /// </summary>
        private readonly Dictionary<int, List<MarkerBase>> _rowWordLines = new Dictionary<int, List<MarkerBase>>();
        /// <summary>
        /// Word that holds the blinking cursor; it is empty when nothing has focus.
        /// </summary>
        private PointRowWord _focusedMarker;
        /// <summary>
        /// Start anchor of the range; SelectMarkerBetweenTopAndBottom highlights every word from
        /// here to _bottomRight in reading order.
        /// </summary>
        private PointRowWord _topLeft;
        /// <summary>
        /// End anchor of the range, inclusive.
        /// </summary>
        private PointRowWord _bottomRight;
        /// <summary>
        /// False after a plain click that barely moved, so a cursor is placed without any
        /// highlight. SelectRows and SelectMarkerBetweenTopAndBottom do nothing while it is false.
        /// </summary>
        private bool _canShowSelect;
        /// <summary>
        /// True after mouse input, which stops CallSetFocus from raising SetFocusMarkerEvent until
        /// KeyDown resets it.
        /// </summary>
        private bool _isMouseSelectEvent;
        /// <summary>
        /// When true, a selection over several rows focuses the start anchor instead of the end
        /// anchor.
        /// </summary>
        private bool _changeStartAndEndPoint;

        public FullTextMarkerSelectionManager(IEnumerable<IMarker> fullTextMarkerList)
        {
            // A null list leaves no rows, and Select then returns at once because _rowWordLines is
            // empty.
            if (fullTextMarkerList != null)
            {
                Initialize(fullTextMarkerList);
            }

            // The timer is set up here but not started; only SetMarkerFocused starts it.
            _flashTimer.Interval = FlashTimerPeriodDefault;
            _flashTimer.Elapsed += FlashTimer_Elapsed;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the lookup tables are cleared; the marker objects themselves are left as
                // they are.
                _rowRectangles?.Clear();
                _rowWordLines?.Clear();
                if (_flashTimer != null)
                {
                    _flashTimer.Close();
                    _flashTimer.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Null when no word has focus, because an empty PointRowWord holds a null Marker.
        /// </summary>
        public IMarker FocusedMarker
        {
            get
            {
                return this._focusedMarker.Marker;
            }
        }

        public bool HasFocusedMarker
        {
            get
            {
                return !this._focusedMarker.IsEmpty;
            }
        }

        public double FlashTimerPeriod
        {
            get
            {
                return this._flashTimer.Interval;
            }
            set
            {
                this._flashTimer.Interval = value;
            }
        }

        /// <summary>
        /// Returns the internal list after row ordering. Words with an empty relative rectangle are
        /// absent, and so is every word when the input spans more than one page.
        /// </summary>
        public IEnumerable<IMarker> FullTextMarkerList
        {
            get
            {
                return this._fullTextMarkerList;
            }
        }

        /// <summary>
        /// Set when a mouse drag touches words or by SelectAll, and reset by ClearSelection;
        /// arrow-key moves do not set it.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// The foreach casts each item to MarkerBase, so an item of any other type throws
        /// InvalidCastException. The steps must run in this order: rows and positions first, then
        /// the row bands, then the row-to-words map that all selection code reads.
        /// </summary>
        private void Initialize(IEnumerable<IMarker> fullTextMarkerList)
        {
            foreach (MarkerBase marker in fullTextMarkerList)
            {
                this._fullTextMarkerList.Add(marker);
            }
            SetRowWordsPerPage();
            SetRowRectangles();
            SetMarkerToRows();
            _leftestWord = SetLeftestWord();
        }
        /// <summary>
        /// Each tick swaps the focused word's cursor between the top and bottom form on the same
        /// side, which makes it blink. A word with no cursor stops the timer, and nothing happens
        /// while no word has focus.
        /// </summary>
        private void FlashTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MarkerBase marker = this._focusedMarker.Marker;
            if (marker != null)
            {
                MarkerCursorPosition current = marker.CursorPosition;
                if (marker != this._focusedMarker.Marker)
                {
                    return;
                }
                switch (current)
                {
                    case MarkerCursorPosition.None:
                        this._flashTimer.Stop();
                        break;
                    case MarkerCursorPosition.TopLeft:
                        marker.CursorPosition = MarkerCursorPosition.BottomLeft;
                        break;
                    case MarkerCursorPosition.BottomLeft:
                        marker.CursorPosition = MarkerCursorPosition.TopLeft; ;
                        break;
                    case MarkerCursorPosition.TopRight:
                        marker.CursorPosition = MarkerCursorPosition.BottomRight;
                        break;
                    case MarkerCursorPosition.BottomRight:
                        marker.CursorPosition = MarkerCursorPosition.TopRight;;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Gives the cursor to one anchor word. With an explicit cursor and an existing focus, the
        /// end anchor gets that cursor and no event is raised. Otherwise, when the mouse row is
        /// known and both anchors exist, an anchor is chosen and SetFocusMarkerEvent may fire; in
        /// every other case the blink stops.
        /// </summary>
        private void SetMarkerFocused(int posMouse, int rowMouse, MarkerCursorPosition setCursor = MarkerCursorPosition.None)
        {
            if (!this._focusedMarker.IsEmpty)
            {
                // The previous focus loses its cursor first, so at most one word shows a cursor.
                this._focusedMarker.Marker.CursorPosition = MarkerCursorPosition.None;
            }

            if (setCursor != MarkerCursorPosition.None && !_focusedMarker.IsEmpty)
            {
                _focusedMarker.Marker = _bottomRight.Marker;
                _focusedMarker.Marker.CursorPosition = setCursor;
                _flashTimer.Start();
            }
            else if (rowMouse > -1 && !_topLeft.IsEmpty && !_bottomRight.IsEmpty)
            {
                if (_topLeft.Row == _bottomRight.Row)
                {
                    // On one row, posMouse picks the anchor: a match with the start anchor's
                    // position focuses the start, and anything else focuses the end word.
                    _focusedMarker.Marker = _topLeft.PositionInRow == posMouse ? _topLeft.Marker : _bottomRight.Marker;
                    // The == operator compares row and position, so the cursor goes on the left
                    // side when the focus is the start anchor, a one-word range included, and on
                    // the right side otherwise.
                    _focusedMarker.Marker.CursorPosition = _focusedMarker == _topLeft ? MarkerCursorPosition.TopLeft : MarkerCursorPosition.TopRight;
                    _flashTimer.Start();
                }
                else
                {
                    // Across rows, the anchor on the mouse row is chosen, and a mouse on any other
                    // row gives the end anchor.
                    _focusedMarker.Marker = _topLeft.Row == rowMouse ? _topLeft.Marker : _bottomRight.Marker;
                    if (_focusedMarker == _topLeft || (_topLeft.Row == _bottomRight.Row && _topLeft.PositionInRow == _bottomRight.PositionInRow))
                    {
                        _focusedMarker.Marker.CursorPosition = MarkerCursorPosition.TopLeft;
                    }
                    else
                    {
                        _focusedMarker.Marker.CursorPosition = MarkerCursorPosition.TopRight;
                    }

                    _flashTimer.Start();
                }

                CallSetFocus(_focusedMarker.Marker);
            }
            else
            {
                // Without anchors or a mouse row no word blinks; the previous focus already lost
                // its cursor above.
                _flashTimer.Stop();
            }
        }

        /// <summary>
        /// Raises the focus event only for keyboard moves; mouse selections set _isMouseSelectEvent
        /// and stay silent.
        /// </summary>
        private void CallSetFocus(MarkerBase marker)
        {
            if (marker != null && !_isMouseSelectEvent)
            {
                SetFocusMarkerEvent?.Invoke(marker);
            }
        }

        /// <summary>
        /// Only single-page input is processed. If the list is empty or any word sits on another
        /// page, the list becomes empty and no rows exist.
        /// </summary>
        private void SetRowWordsPerPage()
        {
            List<MarkerBase> newWordOrderList = new List<MarkerBase>();
            if (_fullTextMarkerList != null && _fullTextMarkerList.Count > 0)
            {
                int page = this._fullTextMarkerList[0].PageNumber;
                if (!this._fullTextMarkerList.Any(marker => marker.PageNumber != page))
                {
                    // Words with an empty relative rectangle are dropped before grouping, because
                    // they have no position to group by.
                    this._fullTextMarkerList.FindAll(f => f.RelativeRectangle.IsEmpty).ForEach(r => this._fullTextMarkerList.Remove(r));

                    List<MarkerBase> newList = this._fullTextMarkerList.OrderBy(x => x.Rectangle.Top).ToList();
                    int numberRow = -1;
                    double rowTop = double.MaxValue;
                    foreach (MarkerBase marker in newList)
                    {
                        // A word joins the current row when its relative top is within 0.006 of
                        // the top of the row's first word. Example: tops 0.100, 0.103 and 0.120
                        // give rows 0, 0 and 1, because 0.103 is 0.003 away and 0.120 is 0.020
                        // away. rowTop starts at double.MaxValue, so the first word always opens
                        // row 0. Later members of a row do not move rowTop, so a row cannot drift
                        // downward.
                        double offsetTop = rowTop - marker.RelativeRectangle.Top;
                        if (Math.Abs(offsetTop) < 0.006)
                        {
                            marker.Row = numberRow;
                        }
                        else
                        {
                            numberRow++;
                            rowTop = marker.RelativeRectangle.Top;
                            marker.Row = numberRow;
                        }
                    }

                    // Within each row, positions are numbered 0, 1, 2 from left to right. Rows are
                    // appended in order, which gives the row-major order of _fullTextMarkerList.
                    for (int r = 0; r <= numberRow; r++)
                    {
                        List<MarkerBase> wordsInRow = newList.FindAll(f => f.Row == r).OrderBy(x => x.Rectangle.Left).ToList();
                        int positionInRow = -1;
                        wordsInRow.ForEach(w => w.PositionInRow = ++positionInRow);
                        newWordOrderList.AddRange(wordsInRow);
                    }
                }
            }

            this._fullTextMarkerList = newWordOrderList;
        }

        /// <summary>
        /// Builds the bands only once; later calls keep the existing ones.
        /// </summary>
        private void SetRowRectangles()
        {
            if (this._rowRectangles == null)
            {
                List<double> topRectPerRow = new List<double>();
                List<double> bottomRectPerRow = new List<double>();
                this._rowRectangles = new Dictionary<int, Rect>();
                foreach (MarkerBase marker in this._fullTextMarkerList)
                {
                    // Grows both lists until the index marker.Row exists, filling new slots with
                    // extreme values that the first real word replaces. Example: with Count 0 and
                    // Row 2, r runs from -1 to 1, which adds three slots.
                    if (topRectPerRow.Count < marker.Row + 1)
                    {
                        for (int r = topRectPerRow.Count - 1; r < marker.Row; r++)
                        {
                            topRectPerRow.Add(double.MaxValue);
                            bottomRectPerRow.Add(double.MinValue);
                        }
                    }

                    if (topRectPerRow[marker.Row] > marker.RelativeRectangle.Top)
                    {
                        topRectPerRow[marker.Row] = marker.RelativeRectangle.Top;
                    }

                    if (bottomRectPerRow[marker.Row] < marker.RelativeRectangle.Bottom)
                    {
                        bottomRectPerRow[marker.Row] = marker.RelativeRectangle.Bottom;
                    }
                }

                this._rowRectangles.Clear();

                for (int r = 0; r < topRectPerRow.Count; r++)
                {
                    // Each band spans the full relative width from 0 to 1, so whether a selection
                    // touches a row depends on its vertical position.
                    this._rowRectangles.Add(r, new Rect(0, topRectPerRow[r], 1, bottomRectPerRow[r] - topRectPerRow[r]));
                }

                bottomRectPerRow.Clear();
                topRectPerRow.Clear();
            }
        }

        private void SetMarkerToRows()
        {
            // The map is filled only once; a second call keeps it as it is.
            if (this._rowWordLines.Count == 0)
            {
                foreach (MarkerBase marker in this._fullTextMarkerList)
                {
                    if (!this._rowWordLines.ContainsKey(marker.Row))
                    {
                        this._rowWordLines.Add(marker.Row, new List<MarkerBase>());
                    }
                    this._rowWordLines[marker.Row].Add(marker);
                }

                // The loop reads keys 0 to Count-1, which depends on the row numbers being
                // consecutive from 0, as SetRowWordsPerPage assigns them.
                for (int i = 0; i < this._rowWordLines.Count; i++)
                {
                    List<MarkerBase> sorted = this._rowWordLines[i].OrderBy(c => c.PositionInRow).ToList();
                    this._rowWordLines[i] = sorted;
                }
            }
        }

        /// <summary>
        /// Returns one rectangle per row in the anchor range, from the top-left corner of the first
        /// selected word to the bottom-right corner of the last. Example: with positions 2 to 4
        /// selected in a row, the box runs from word 2's TopLeft to word 4's BottomRight. A row
        /// without selected words adds nothing.
        /// </summary>
        public List<Rect> GetSelectedRelativeRectangleList()
        {
            List<Rect> rects = new List<Rect>();

            if (this._fullTextMarkerList.Count > 0 && !this._topLeft.IsEmpty && !this._bottomRight.IsEmpty)
            {
                for (int r = this._topLeft.Row; r <= this._bottomRight.Row; r++)
                {
                    int minPosX = -1;
                    int maxPosX = -1;
                    List<MarkerBase> rowMarker = this._rowWordLines[r];
                    for (int w = 0; w < rowMarker.Count; w++)
                    {
                        if (rowMarker[w].IsSelected)
                        {
                            if (minPosX == -1)
                            {
                                minPosX = w;
                            }
                            maxPosX = w;
                        }
                    }

                    if (minPosX > -1)
                    {
                        Rect bounds = new Rect(new Point(rowMarker[minPosX].RelativeRectangle.TopLeft.X, rowMarker[minPosX].RelativeRectangle.TopLeft.Y),
                            new Point(rowMarker[maxPosX].RelativeRectangle.BottomRight.X, rowMarker[maxPosX].RelativeRectangle.BottomRight.Y));

                        rects.Add(bounds);
                    }
                }
            }

            return rects;
        }

        /// <summary>
        /// A single point is handled as a double click, so the word under it gets a right-side
        /// cursor and can be highlighted even without a drag.
        /// </summary>
        public void Select(Point mousePoint)
        {
            Select(mousePoint, mousePoint, true);
        }

        /// <summary>
        /// The start and end points use the same relative coordinates as the word rectangles. Any
        /// earlier selection is cleared first. Then one of four cases applies: no row touched, a
        /// drag that starts left of all rows, a drag within one row, or a drag over several rows.
        /// </summary>
        public void Select(Point startPoint, Point endPoint, bool doubleClick = false)
        {
            if (this._fullTextMarkerList != null && this._rowWordLines.Count > 0)
            {
                // Marks this as mouse input, so SetMarkerFocused does not raise
                // SetFocusMarkerEvent.
                this._isMouseSelectEvent = true;
                // A plain click that moved less than 0.01 on both axes only places a cursor.
                // Example: start (0.300, 0.400) and end (0.305, 0.402) differ by 0.005 and 0.002,
                // so nothing is highlighted unless doubleClick is set.
                this._canShowSelect = doubleClick || !HasPointMaxDistance(startPoint, endPoint, 0.01);
                Rect selectionRect = new Rect(startPoint, endPoint);

                int minRowSel, maxRowSel;
                // Finds the lowest and highest row indexes whose band intersects the drag
                // rectangle.
                GetSelectedRowMinMax(selectionRect, out minRowSel, out maxRowSel);

                // Clears all highlights and every cursor and empties the focus before the new
                // selection is built.
                ClearSelection(true);
                // No band was touched, as when clicking between two rows or below the text, so the
                // cursor is placed in the row below the point instead.
                if (minRowSel == MinRowDefault)
                {
                    MarkerCursorPosition markerCursorPosition = MarkerCursorPosition.TopRight;

                    // Finds the nearest row whose top lies below the end point. A result of -1
                    // means no row is below it, and the last row is used.
                    int rowUnderMouse = GetRowUnderMouse(endPoint);

                    if (rowUnderMouse == -1)
                    {
                        rowUnderMouse = this._rowRectangles.Count - 1;
                    }

                    // Tries the word under the X position, then the word before the gap that X
                    // falls into. If X lies left of the first word or right of the last, neither
                    // matches, and the first word gets a left-side cursor.
                    MarkerBase marker = GetRowMarkerOverMousePos(rowUnderMouse, endPoint.X);

                    if (marker == null)
                    {
                        int markerNumber = GetRowMarkerBetweenMousePos(rowUnderMouse, endPoint.X);
                        if (markerNumber > -1)
                        {
                            marker = this._rowWordLines[rowUnderMouse][markerNumber];
                        }
                    }

                    if (marker == null)
                    {
                        if (rowUnderMouse != -1)
                        {
                            marker = GetRowMarkerLeft(rowUnderMouse);
                        }

                        if (marker != null)
                        {
                            markerCursorPosition = MarkerCursorPosition.TopLeft;
                        }
                    }

                    this._focusedMarker.Marker = marker;
                    this._bottomRight.Marker = this._focusedMarker.Marker;
                    this._topLeft.Marker = this._focusedMarker.Marker;
                    // The explicit cursor makes SetMarkerFocused put it on _bottomRight, which is
                    // the same word here, without raising the focus event. If no word was found,
                    // the focus is empty and the blink stops instead.
                    SetMarkerFocused(this._bottomRight.PositionInRow, rowUnderMouse, markerCursorPosition);
                }
                else
                {
                    // The row that contains the end point if that is the first or last touched
                    // row, otherwise -1.
                    int mouseRow = GetMouseRow(endPoint, minRowSel, maxRowSel);

                    // ClearSelection(true) has just emptied the focus, so this case depends on the
                    // start X alone. A drag that starts left of every first word in the touched
                    // rows selects those rows whole.
                    if (this._focusedMarker.IsEmpty && startPoint.X < GetLeftestSelectedRows(minRowSel, maxRowSel))
                    {
                        // A whole-row selection is always highlighted, even for a short drag.
                        this._canShowSelect = true;
                        SelectRows(minRowSel, maxRowSel);
                        this._topLeft.Marker = this._rowWordLines[minRowSel][0];
                        this._bottomRight.Marker = this._rowWordLines[maxRowSel][this._rowWordLines[maxRowSel].Count - 1];
                        // With no explicit cursor, the focus goes to the anchor on the mouse row,
                        // or to the end word when the mouse is on another row. A mouse row of -1
                        // stops the blink instead.
                        SetMarkerFocused(this._bottomRight.PositionInRow, mouseRow, MarkerCursorPosition.None);
                    }
                    else
                    {
                        // The point with the smaller Y becomes the start, and its X is used to
                        // find the first word.
                        Point topLeft = GetTopLeft(startPoint, endPoint);
                        Point bottomRight = GetBottomRight(startPoint, endPoint);

                        if (minRowSel == maxRowSel)
                        {
                            // Within one row, each word that the drag rectangle touches is
                            // selected.
                            SelectedWorMarkerByIntersects(minRowSel, selectionRect);

                            // The drag touched the row band but no word, as with a click in a gap.
                            // The cursor goes after the word left of the gap, or after the last
                            // word of the row.
                            if (!this.IsSelected)
                            {
                                int markerNumber = GetRowMarkerBetweenMousePos(minRowSel, endPoint.X);

                                if (markerNumber > -1)
                                {
                                    this._focusedMarker.Marker = this._rowWordLines[minRowSel][markerNumber];
                                }
                                else
                                {
                                    this._focusedMarker.Marker = GetRowMarkerRight(minRowSel);
                                }

                                this._bottomRight.Marker = this._focusedMarker.Marker;
                                this._topLeft.Marker = this._focusedMarker.Marker;
                                SetMarkerFocused(this._bottomRight.PositionInRow, mouseRow, MarkerCursorPosition.TopRight);
                            }
                            else
                            {
                                // The anchors become the first and the last selected word of the
                                // row.
                                SetTopLeftBottomRightOneLine(minRowSel);

                                // When one word is selected, a double click keeps it highlighted
                                // with the cursor on its right; otherwise the cursor goes on its
                                // left.
                                if (this._bottomRight == this._topLeft)
                                {
                                    if (doubleClick)
                                    {
                                        this._focusedMarker.Marker = this._bottomRight.Marker;
                                        SetMarkerFocused(this._bottomRight.PositionInRow, mouseRow, MarkerCursorPosition.TopRight);
                                    }
                                    else
                                    {
                                        SetMarkerFocused(this._bottomRight.PositionInRow, mouseRow, MarkerCursorPosition.TopLeft);
                                    }
                                }
                                else
                                {
                                    // Several words are selected: the anchor whose Intersect value
                                    // against the end point is smaller in size gets the focus.
                                    // Example: a start word [0.10, 0.15], an end word [0.40, 0.45]
                                    // and end X 0.43 give 0.28 and 0.02, so the end word is
                                    // focused.
                                    SetMarkerFocused(Math.Abs(this._topLeft.Intersect(endPoint)) < Math.Abs(this._bottomRight.Intersect(endPoint)) ? this._topLeft.PositionInRow : this._bottomRight.PositionInRow, mouseRow);
                                }

                                // A plain click removes the highlight again, but
                                // ClearSelection(false) keeps the focused word's cursor.
                                if (!this._canShowSelect)
                                {
                                    ClearSelection(false);
                                }
                            }
                        }
                        else if (minRowSel != maxRowSel)
                        {
                            // Across rows, the start anchor comes from the upper point on the
                            // first touched row, and the end anchor from the lower point on the
                            // last touched row.
                            this._topLeft = GetTopLeftMarker(minRowSel, topLeft);
                            this._bottomRight = GetBottomRightMarker(maxRowSel, bottomRight);

                            // Highlights from the start anchor to the end of its row, every row in
                            // between, and the end row up to the end anchor.
                            SelectMarkerBetweenTopAndBottom();

                            SetFocusedMarkerMultiLine(this._topLeft, this._bottomRight);
                            // The anchor on the row under the mouse takes the cursor.
                            SetMarkerFocused(mouseRow == this._topLeft.Row ? this._topLeft.PositionInRow : this._bottomRight.PositionInRow, mouseRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the arrow keys are handled; other keys leave the selection as it is. Clearing
        /// _isMouseSelectEvent first lets the following focus change raise SetFocusMarkerEvent.
        /// </summary>
        public void KeyDown(object sender, KeyEventArgs e)
        {
            this._isMouseSelectEvent = false;
            switch (e.Key)
            {
                case Key.Up:
                    SelectNextUp();
                    break;
                case Key.Down:
                    SelectNextDown();
                    break;
                case Key.Left:
                    SelectNextLeft();
                    break;
                case Key.Right:
                    SelectNextRight();
                    break;
            }
        }

        public void KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Moves the focus one word to the right, wrapping to the first word of the next row. On
        /// the last word of the last row the focus stays. The anchor that was at the old focus
        /// follows it, so the range grows or shrinks at that end.
        /// </summary>
        public void SelectNextRight()
        {
            if (!_focusedMarker.IsEmpty)
            {
                MarkerBase oldMarker = this._focusedMarker.Marker;

                if (this._focusedMarker.PositionInRow + 1 < this._rowWordLines[this._focusedMarker.Row].Count)
                {
                    this._focusedMarker.Marker = this._rowWordLines[this._focusedMarker.Row][this._focusedMarker.PositionInRow + 1];
                }
                else if (this._focusedMarker.Row + 1 < this._rowWordLines.Count)
                {
                    this._focusedMarker.Marker = this._rowWordLines[this._focusedMarker.Row + 1][0];
                }

                // There is no range yet, only a cursor. With the cursor after the old word, the
                // next word becomes a one-word range. With the cursor before it, the old word
                // itself is selected and the cursor moves to its right, so the first press covers
                // the word the cursor stood in front of.
                if (!oldMarker.IsSelected)
                {
                    if (oldMarker.IsCursorPositionRight)
                    {
                        this._topLeft.Marker = this._focusedMarker.Marker;
                        this._bottomRight.Marker = this._focusedMarker.Marker;
                        this._focusedMarker.Marker.IsSelected = true;
                    }
                    else
                    {
                        this._topLeft.Marker = oldMarker;
                        this._bottomRight.Marker = oldMarker;
                        this._focusedMarker.Marker = oldMarker;
                        oldMarker.IsSelected = true;
                        oldMarker.CursorPosition = MarkerCursorPosition.TopRight;
                    }
                }
                else if (oldMarker != this._focusedMarker.Marker || !this._canShowSelect)
                {
                    // An existing range changes only when the focus moved or after a plain click.
                    // A one-word range grows to the right; otherwise the anchor at the old focus
                    // moves with it.
                    if (this._topLeft == this._bottomRight)
                    {
                        this._bottomRight.Marker = this._focusedMarker.Marker;
                    }
                    else if (this._topLeft.Marker == oldMarker)
                    {
                        this._topLeft.Marker = this._focusedMarker.Marker;
                    }
                    else
                    {
                        this._bottomRight.Marker = this._focusedMarker.Marker;
                    }
                }

                // The highlights are dropped and rebuilt from the anchors below, and the focused
                // word keeps its cursor.
                ClearSelection(false);

                // After a plain click the cursor just sits to the right of the word. Otherwise
                // SetMarkerFocused picks the anchor for the focus row and restarts the blink.
                if (!this._canShowSelect)
                {
                    this._focusedMarker.Marker.CursorPosition = MarkerCursorPosition.TopRight;
                }
                else
                {
                    SetMarkerFocused(this._focusedMarker.PositionInRow, this._focusedMarker.Row, MarkerCursorPosition.None);
                }

                // Set before the rebuild, because SelectMarkerBetweenTopAndBottom does nothing
                // while it is false.
                this._canShowSelect = true;
                SelectMarkerBetweenTopAndBottom();
            }
        }

        /// <summary>
        /// Moves the focus one word to the left, wrapping to the last word of the previous row. On
        /// the first word of row 0 the focus stays.
        /// </summary>
        public void SelectNextLeft()
        {
            if (!_focusedMarker.IsEmpty)
            {
                MarkerBase oldMarker = this._focusedMarker.Marker;
                // With the cursor after an unselected word, the first press selects that word and
                // moves the cursor to its left without moving the focus.
                if (oldMarker.IsCursorPositionRight && !oldMarker.IsSelected)
                {
                    oldMarker.IsSelected = true;
                    this._topLeft.Marker = oldMarker;
                    this._bottomRight.Marker = oldMarker;
                    oldMarker.CursorPosition = MarkerCursorPosition.TopLeft;
                }
                else
                {
                    if (this._focusedMarker.PositionInRow - 1 > -1)
                    {
                        this._focusedMarker.Marker = this._rowWordLines[this._focusedMarker.Row][this._focusedMarker.PositionInRow - 1];
                    }
                    else if (this._focusedMarker.Row - 1 > -1)
                    {
                        this._focusedMarker.Marker = this._rowWordLines[this._focusedMarker.Row - 1][this._rowWordLines[this._focusedMarker.Row - 1].Count - 1];
                    }

                    // With the cursor before an unselected word, the word to its left becomes a
                    // one-word range with a left-side cursor.
                    if (oldMarker.IsCursorPositionLeft && !oldMarker.IsSelected)
                    {
                        oldMarker.CursorPosition = MarkerCursorPosition.None;
                        this._focusedMarker.Marker.IsSelected = true;
                        this._topLeft.Marker = this._focusedMarker.Marker;
                        this._bottomRight.Marker = this._focusedMarker.Marker;
                        _focusedMarker.Marker.CursorPosition=MarkerCursorPosition.TopLeft;
                    }
                    else if (oldMarker != this._focusedMarker.Marker || !this._canShowSelect)
                    {
                        // With a shown range, the start anchor follows the focus when the range is
                        // one word or the focus was at the start; otherwise the end anchor moves
                        // back.
                        if (this._canShowSelect)
                        {
                            if (this._topLeft == this._bottomRight)
                            {
                                this._topLeft.Marker = this._focusedMarker.Marker;
                            }
                            else if (this._topLeft.Marker == oldMarker)
                            {
                                this._topLeft.Marker = this._focusedMarker.Marker;
                            }
                            else
                            {
                                this._bottomRight.Marker = this._focusedMarker.Marker;
                            }
                        }
                        else
                        {
                            // After a plain click, the start anchor moves to the new word. The end
                            // anchor moves too when that word already had a left-side cursor, or
                            // when the anchors were apart.
                            if (this._bottomRight == this._topLeft)
                            {
                                this._topLeft.Marker = this._focusedMarker.Marker;
                                if (this._focusedMarker.Marker.IsCursorPositionLeft)
                                {
                                    this._bottomRight.Marker = this._focusedMarker.Marker;
                                }
                            }
                            else
                            {
                                this._topLeft.Marker = this._focusedMarker.Marker;
                                this._bottomRight.Marker = this._focusedMarker.Marker;
                            }
                        }

                        ClearSelection(false);
                        if (!this._canShowSelect)
                        {
                            this._focusedMarker.Marker.CursorPosition = MarkerCursorPosition.TopLeft;
                        }
                        else
                        {
                            SetMarkerFocused(this._focusedMarker.PositionInRow, this._focusedMarker.Row, MarkerCursorPosition.None);
                        }
                        this._canShowSelect = true;
                        SelectMarkerBetweenTopAndBottom();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the focus to a word on the row above and stretches the range to it. The target is
        /// the word that overlaps the focused word, else the nearest word ending left of its left
        /// edge, else the nearest word starting right of it. On row 0 nothing happens.
        /// </summary>
        public void SelectNextUp()
        {
            if (!_focusedMarker.IsEmpty)
            {
                // Moving up always shows a highlight, even after a plain click.
                _canShowSelect = true;
                MarkerBase oldMarker = this._focusedMarker.Marker;
                int newRow = this._focusedMarker.Row - 1;
                if (newRow >= 0)
                {
                    MarkerBase nextMarker = GetMarkerIntersect(newRow) ?? GetRowMarkerLeftToMousePos(newRow, this._focusedMarker.Marker.RelativeRectangle.Left);
                    if (nextMarker == null)
                    {
                        nextMarker = GetRowMarkerRightToMousePos(newRow, this._focusedMarker.Marker.RelativeRectangle.Left);
                    }

                    if (nextMarker != null)
                    {
                        this._focusedMarker.Marker = nextMarker;
                        // When the new word lands on the start anchor's row, the anchors are set
                        // so that the one further left stays the start.
                        if (this._topLeft.Row == this._focusedMarker.Row)
                        {
                            if (this._topLeft.PositionInRow < this._focusedMarker.PositionInRow)
                            {
                                this._bottomRight.Marker = this._focusedMarker.Marker;
                            }
                            else
                            {
                                this._bottomRight.Marker = _topLeft.Marker;
                                this._topLeft.Marker = this._focusedMarker.Marker;
                            }
                        }
                        else if (this._topLeft.Marker == oldMarker)
                        {
                            // A focus that was the start anchor carries it upward.
                            this._topLeft.Marker = this._focusedMarker.Marker;
                        }
                        else if (this._bottomRight.PositionInRow > this._topLeft.Row)
                        {
                            this._bottomRight.Marker = this._topLeft.Marker;
                            this._topLeft.Marker = this._focusedMarker.Marker;
                        }
                        else
                        {
                            this._bottomRight.Marker = this._focusedMarker.Marker;
                        }

                        // Rebuild order: clear the highlights, move the cursor to the new focus
                        // row, then highlight the anchor range. SelectMarkerBetweenTopAndBottom
                        // also swaps the anchors if the start ended up on a lower row.
                        ClearSelection(false);
                        SetMarkerFocused(this._focusedMarker.PositionInRow, this._focusedMarker.Row);
                        SelectMarkerBetweenTopAndBottom();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the focus to a word on the row below. It prefers the overlapping word, then the
        /// nearest word starting right of the focused word's left edge, then the nearest word
        /// ending left of it. On the last row nothing happens.
        /// </summary>
        public void SelectNextDown()
        {
            if (!_focusedMarker.IsEmpty)
            {
                _canShowSelect = true;
                MarkerBase oldMarker = this._focusedMarker.Marker;
                int newRow = this._focusedMarker.Row + 1;
                if (newRow < this._rowWordLines.Count)
                {
                    MarkerBase nextMarker = GetMarkerIntersect(newRow) ?? GetRowMarkerRightToMousePos(newRow, this._focusedMarker.Marker.RelativeRectangle.Left);
                    if (nextMarker == null)
                    {
                        nextMarker = GetRowMarkerLeftToMousePos(newRow, this._focusedMarker.Marker.RelativeRectangle.Left);
                    }

                    if (nextMarker != null)
                    {
                        this._focusedMarker.Marker = nextMarker;
                        // From a bare cursor after a word, the range runs from the first word of
                        // the new row to the new focus.
                        if (oldMarker.IsCursorPositionRight && !oldMarker.IsSelected)
                        {
                            this._topLeft.Marker = GetRowMarkerLeft(newRow);
                            this._bottomRight.Marker = nextMarker;
                        }
                        else if (this._bottomRight.Marker == oldMarker)
                        {
                            // The focus was the end anchor, so the end follows it down.
                            if (this._bottomRight.Row < this._focusedMarker.Row)
                            {
                                this._bottomRight.Marker = this._focusedMarker.Marker;
                            }
                            else
                            {
                                this._bottomRight.Marker = this._focusedMarker.Marker;
                            }
                        }
                        else if (this._bottomRight.Row > this._focusedMarker.Row)
                        {
                            // The focus was the start anchor. While it stays above the end
                            // anchor's row, or left of the end anchor on the same row, only the
                            // start moves.
                            this._topLeft.Marker = this._focusedMarker.Marker;
                        }
                        else if (this._bottomRight.PositionInRow > this._focusedMarker.PositionInRow)
                        {
                            this._topLeft.Marker = this._focusedMarker.Marker;
                        }
                        else
                        {
                            // The focus has passed the end anchor, so the old end becomes the
                            // start and the new word becomes the end.
                            _topLeft.Marker = _bottomRight.Marker;
                            this._bottomRight.Marker = this._focusedMarker.Marker;
                        }

                        ClearSelection(false);
                        SetMarkerFocused(this._focusedMarker.PositionInRow, this._focusedMarker.Row);
                        SelectMarkerBetweenTopAndBottom();
                    }
                }
            }
        }

        /// <summary>
        /// Scans the row for words whose Intersect value against the focused word is positive and
        /// keeps the smallest such value below 1. Example: focus [0.20, 0.30] and words [0.15,
        /// 0.22] and [0.25, 0.40] give 0.02 and 0.05, so the first word is chosen. Returns null
        /// when no value is positive.
        /// </summary>
        private MarkerBase GetMarkerIntersect(int nextRow)
        {
            double lastIntersection = 1;
            MarkerBase mBase = null;
            foreach (MarkerBase curMarker in this._rowWordLines[nextRow])
            {
                double currIntersection = this._focusedMarker.Intersect(curMarker.RelativeRectangle);
                if (currIntersection > 0 && lastIntersection > currIntersection)
                {
                    lastIntersection = currIntersection;
                    mBase = curMarker;
                }
            }

            return mBase;
        }

        /// <summary>
        /// Joins the selected words of the anchor rows in reading order with single spaces. Each
        /// word is appended with a trailing space that the Substring then drops: "alpha " and then
        /// "alpha beta " returns "alpha beta". Selected words outside the anchor rows are not read,
        /// and an empty result or missing anchors give an empty string.
        /// </summary>
        public string GetSelectedText()
        {
            string text = string.Empty;
            if (!this._topLeft.IsEmpty && !this._bottomRight.IsEmpty)
            {
                for (int r = this._topLeft.Row; r <= this._bottomRight.Row; r++)
                {
                    List<MarkerBase> rowMarker = this._rowWordLines[r];
                    for (int w = 0; w < rowMarker.Count; w++)
                    {
                        if (rowMarker[w].IsSelected)
                        {
                            text = $"{text}{rowMarker[w].MarkerValue} ";
                        }
                    }
                }

                if (string.IsNullOrEmpty(text))
                {
                    return string.Empty;
                }
                return text.Substring(0, text.Length - 1);
            }
            return text;
        }

        /// <summary>
        /// Always drops every highlight. With clearAll, every cursor goes, the focus is emptied and
        /// the blink stops. Without it, the focused word keeps its cursor, so keyboard and click
        /// handling can go on from there; when there is no focus, existing cursors are left as they
        /// are.
        /// </summary>
        public void ClearSelection(bool clearAll)
        {
            if (this._fullTextMarkerList != null)
            {
                foreach (MarkerBase marker in this._fullTextMarkerList)
                {
                    marker.IsSelected = false;
                    if (clearAll || (!_focusedMarker.IsEmpty && marker != this._focusedMarker.Marker))
                    {
                        marker.CursorPosition = MarkerCursorPosition.None;
                    }
                }

                this.IsSelected = false;
            }

            if (clearAll)
            {
                this._focusedMarker.SetEmpty();
                this._flashTimer.Stop();
            }
        }

        /// <summary>
        /// Highlights every word and empties the focus, so the arrow keys do nothing until the next
        /// Select. The anchors are not changed.
        /// </summary>
        public void SelectAll()
        {
            if (!this._focusedMarker.IsEmpty)
            {
                this._focusedMarker.Marker.CursorPosition = MarkerCursorPosition.None;
            }
            this._flashTimer.Stop();
            this._focusedMarker.SetEmpty();
            if (this._fullTextMarkerList != null)
            {
                foreach (MarkerBase marker in this._fullTextMarkerList)
                {
                    marker.IsSelected = true;
                }
            }

            this.IsSelected = true;
        }

        /// <summary>
        /// Returns the row whose band top lies the smallest positive distance below the point,
        /// within one page height. Example: point Y 0.50 with row tops 0.48, 0.52 and 0.60 gives
        /// the row at 0.52. Returns -1 when no top lies below.
        /// </summary>
        private int GetRowUnderMouse(Point mousePoint)
        {
            int topY = -1;
            var lowestDistance = 1.0;
            foreach (KeyValuePair<int, Rect> x in this._rowRectangles)
            {
                var distance = x.Value.Y - mousePoint.Y;
                if (distance > 0 && distance < lowestDistance)
                {
                    topY = x.Key;
                    lowestDistance = distance;
                }
            }

            return topY;
        }

        /// <summary>
        /// Sets each word of the row according to whether it touches the drag rectangle, and sets
        /// IsSelected once any word does. It never resets IsSelected; ClearSelection has already
        /// done that.
        /// </summary>
        private void SelectedWorMarkerByIntersects(int topRow, Rect selectionRect)
        {
            foreach (MarkerBase marker in this._rowWordLines[topRow])
            {
                marker.IsSelected = marker.RelativeRectangle.IntersectsWith(selectionRect);
                if (marker.IsSelected)
                {
                    this.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Runs only with both anchors and a shown selection. It adds highlights and never removes
        /// them, so callers clear first.
        /// </summary>
        private void SelectMarkerBetweenTopAndBottom()
        {
            if (_topLeft.IsEmpty || this._bottomRight.IsEmpty || !_canShowSelect)
            {
                return;
            }
            // select rows betwen top to bottom
            if (_topLeft.Row == _bottomRight.Row)
            {
                // select marker betwen left and right per Row
                foreach (MarkerBase marker in this._rowWordLines[this._topLeft.Row])
                {
                    if (_topLeft.PositionInRow <= marker.PositionInRow && this._bottomRight.PositionInRow >= marker.PositionInRow)
                    {
                        marker.IsSelected = true;
                    }
                }
            }
            else
            {
                // The anchors are swapped so the start lies on the upper row; the fields change,
                // not just the loop.
                if (_topLeft.Row > this._bottomRight.Row)
                {
                    PointRowWord tempTopLeft = _topLeft;
                    _topLeft = _bottomRight;
                    this._bottomRight = tempTopLeft;
                }

                // select from top left pos to the end of row 
                foreach (MarkerBase marker in this._rowWordLines[this._topLeft.Row])
                {
                    if (_topLeft.PositionInRow <= marker.PositionInRow)
                    {
                        marker.IsSelected = true;
                    }
                }

                // select all from top to bottom
                if (this._bottomRight.Row - _topLeft.Row > 1)
                {
                    // Rows strictly between the anchor rows are selected whole; adjacent anchor
                    // rows have none in between.
                    SelectRows(_topLeft.Row + 1, this._bottomRight.Row - 1);
                }

                // select from bottom start til position right.
                foreach (MarkerBase marker in this._rowWordLines[this._bottomRight.Row])
                {
                    if (this._bottomRight.PositionInRow >= marker.PositionInRow)
                    {
                        marker.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// True when both coordinates differ by less than maxDistance, so the two points are
        /// practically the same.
        /// </summary>
        private bool HasPointMaxDistance(Point startPoint, Point endPoint, double maxDistance)
        {
            return Math.Abs(startPoint.X - endPoint.X) < maxDistance && Math.Abs(startPoint.Y - endPoint.Y) < maxDistance;
        }

        /// <summary>
        /// _topLeft is emptied first so that the first selected word from the left is captured, and
        /// _bottomRight ends at the last selected word. Callers run this only when the row has a
        /// selected word.
        /// </summary>
        private void SetTopLeftBottomRightOneLine(int row)
        {
            this._topLeft.SetEmpty();
            foreach (MarkerBase marker in this._rowWordLines[row])
            {
                if (marker.IsSelected)
                {
                    if (this._topLeft.IsEmpty)
                    {
                        this._topLeft.Marker = marker;
                    }
                    this._bottomRight.Marker = marker;
                }
            }
        }

        /// <summary>
        /// Copies the chosen anchor struct into _focusedMarker. Focus and anchor then name the same
        /// word but are separate values.
        /// </summary>
        private void SetFocusedMarkerMultiLine(PointRowWord topLeft, PointRowWord bottomRight)
        {
            this._focusedMarker = this._changeStartAndEndPoint ? topLeft : bottomRight;
        }

        /// <summary>
        /// Finds the end word on the bottom row for an X position: the word under it, else the word
        /// before the gap it falls in, else the nearest word ending left of it. If X lies left of
        /// every word, the range ends at the last word of the row above.
        /// </summary>
        private PointRowWord GetBottomRightMarker(int bottomRow, Point bottomRightPos)
        {
            PointRowWord bottomRight = new PointRowWord
            {
                Marker = GetRowMarkerOverMousePos(bottomRow, bottomRightPos.X)
            };

            if (bottomRight.IsEmpty)
            {
                int markerNumber = GetRowMarkerBetweenMousePos(bottomRow, bottomRightPos.X);
                if (markerNumber > -1)
                {
                    bottomRight.Marker = this._rowWordLines[bottomRow][markerNumber];
                }

                if (bottomRight.IsEmpty)
                {
                    bottomRight.Marker = GetRowMarkerLeftToMousePos(bottomRow, bottomRightPos.X);
                    if (bottomRight.IsEmpty)
                    {
                        bottomRight.Marker = GetRowMarkerRight(bottomRow - 1);
                    }
                }
            }

            return bottomRight;
        }

        /// <summary>
        /// Finds the start word the same way from the other side: the word under X, else the word
        /// after the gap (index m + 1, since the gap lies between words m and m + 1), else the
        /// nearest word starting right of X. If X lies right of every word, the range starts at the
        /// first word of the next row.
        /// </summary>
        private PointRowWord GetTopLeftMarker(int topRow, Point topLeftPos)
        {
            PointRowWord topleft = new PointRowWord
            {
                Marker = GetRowMarkerOverMousePos(topRow, topLeftPos.X)
            };

            if (topleft.IsEmpty)
            {
                int markerNumber = GetRowMarkerBetweenMousePos(topRow, topLeftPos.X);

                if (markerNumber > -1)
                {
                    topleft.Marker = this._rowWordLines[topRow][markerNumber + 1];
                }

                if (topleft.IsEmpty)
                {
                    topleft.Marker = GetRowMarkerRightToMousePos(topRow, topLeftPos.X);
                    if (topleft.IsEmpty)
                    {
                        topleft.Marker = GetRowMarkerLeft(topRow + 1);
                    }
                }
            }
            return topleft;
        }

        /// <summary>
        /// Chooses by Y only, so the X of the upper point comes with it. With equal Y, the start
        /// stays the upper point.
        /// </summary>
        private static Point GetTopLeft(Point startPoint, Point endPoint)
        {
            return endPoint.Y < startPoint.Y ? endPoint : startPoint;
        }

        private static Point GetBottomRight(Point startPoint, Point endPoint)
        {
            return endPoint.Y >= startPoint.Y ? endPoint : startPoint;
        }

        /// <summary>
        /// Value wrapper around one word that reads row and position from it. Row and PositionInRow
        /// are -1 when it is empty, so two empty values compare equal.
        /// </summary>
        public struct PointRowWord
        {
            public int Row
            {
                get
                {
                    return Marker?.Row ?? -1;
                }
            }

            public int PositionInRow
            {
                get
                {
                    return Marker?.PositionInRow ?? -1;
                }
            }

            public bool HasFocus
            {
                get
                {
                    return Marker?.HasFocus ?? false;
                }
            }

            public MarkerBase Marker { get; set; }

            /// <summary>
            /// A point becomes a zero-size rectangle, which WPF does not treat as Empty, so the
            /// check below lets it through.
            /// </summary>
            public double Intersect(Point point)
            {
                return Intersect(new Rect(point, point));
            }

            /// <summary>
            /// Measures the X overlap between the wrapped word and another rectangle, from
            /// whichever left edge comes first. It is positive when they overlap and negative when
            /// the other rectangle lies wholly to one side; it returns -1 for an empty operand.
            /// Example: word [0.20, 0.30] and point 0.43 give 0.30 - 0.43 = -0.13.
            /// </summary>
            public double Intersect(Rect otherRect)
            {
                double result = -1;

                if (IsEmpty || otherRect.IsEmpty)
                {
                    return result;
                }

                Rect subRect = otherRect;
                Rect currentRect = Marker.RelativeRectangle;

                if (subRect.Left < currentRect.Left)
                {
                    result = subRect.Right - currentRect.Left;
                }
                else
                {
                    result = currentRect.Right - subRect.Left;
                }

                return result;
            }

            public bool IsEmpty
            {
                get
                {
                    return Marker == null;
                }
            }

            internal void SetEmpty()
            {
                Marker = null;
            }

            /// <summary>
            /// Two values are equal when they name the same row and position; the marker reference
            /// itself is not compared.
            /// </summary>
            public static bool operator ==(PointRowWord p1, PointRowWord p2)
            {
                return (p1.Row == p2.Row && p1.PositionInRow == p2.PositionInRow);
            }

            public static bool operator !=(PointRowWord p1, PointRowWord p2)
            {
                return !(p1 == p2);
            }

            public override bool Equals(object obj)
            {
                if (obj is PointRowWord)
                {
                    PointRowWord obj1 = (PointRowWord)obj;
                    return this == obj1;
                }
                return false;
            }

            /// <summary>
            /// Hashes the same pair that equality compares, which keeps Equals and GetHashCode
            /// consistent.
            /// </summary>
            public override int GetHashCode()
            {
                return new { Row, PositionInRow }.GetHashCode();
            }
        }

        /// <summary>
        /// Returns the smallest left edge among the first words of the given rows, starting from 1,
        /// and stores it in _leftestWord. Example: first words starting at 0.12 and 0.08 give 0.08.
        /// Rows outside the map give 0, so no start X can lie left of that.
        /// </summary>
        private double GetLeftestSelectedRows(int minRowSel, int maxRowSel)
        {
            if (minRowSel >= this._rowWordLines.Count || minRowSel < 0 || maxRowSel >= this._rowWordLines.Count || maxRowSel < 0)
            {
                return 0;
            }
            this._leftestWord = 1;
            for (int r = minRowSel; r <= maxRowSel; r++)
            {
                if (this._rowWordLines[r][0].RelativeRectangle.Left < this._leftestWord)
                {
                    this._leftestWord = this._rowWordLines[r][0].RelativeRectangle.Left;
                }
            }

            return this._leftestWord;
        }

        /// <summary>
        /// When the row bands exist, the stored _leftestWord is returned as it is. Otherwise the
        /// first word of every row is scanned for the smallest left edge, starting from 1.
        /// </summary>
        private double SetLeftestWord()
        {
            double res = 1;
            if (this._rowRectangles != null)
            {
                return this._leftestWord;
            }

            if (this._rowWordLines != null)
            {
                for (int r = 0; r < this._rowWordLines.Count; r++)
                {
                    if (this._rowWordLines[r][0].RelativeRectangle.Left < res)
                    {
                        res = this._rowWordLines[r][0].RelativeRectangle.Left;
                    }
                }
            }

            return res;
        }

        #region Helper

        /// <summary>
        /// Returns the first word whose left and right edges enclose the X position, edges
        /// included. Returns null for a gap or a position outside the row's words.
        /// </summary>
        private MarkerBase GetRowMarkerOverMousePos(int row, double mousePos)
        {
            foreach (MarkerBase marker in this._rowWordLines[row])
            {
                if (mousePos <= marker.RelativeRectangle.Right)
                {
                    if (mousePos >= marker.RelativeRectangle.Left)
                    {
                        return marker;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the word whose left edge lies nearest to the right of the X position, strictly
        /// right of it. Returns null for a row index outside the map or when no word qualifies.
        /// </summary>
        private MarkerBase GetRowMarkerRightToMousePos(int row, double mousePos)
        {
            if (row >= 0 && row < this._rowWordLines.Count)
            {
                double res = 1;
                MarkerBase onRight = null;
                foreach (MarkerBase marker in this._rowWordLines[row])
                {
                    if (marker.RelativeRectangle.Left > mousePos)
                    {
                        if (res > (marker.RelativeRectangle.Left - mousePos))
                        {
                            res = Math.Abs(marker.RelativeRectangle.Left - mousePos);
                            onRight = marker;
                        }
                    }
                }
                return onRight;
            }

            return null;
        }

        /// <summary>
        /// Returns the word whose right edge lies nearest to the left of the X position, strictly
        /// left of it. Returns null when there is no such word or the row does not exist.
        /// </summary>
        private MarkerBase GetRowMarkerLeftToMousePos(int row, double mousePos)
        {
            if (row >= 0 && row < this._rowWordLines.Count)
            {
                double res = 1;
                MarkerBase onLeft = null;
                foreach (MarkerBase marker in this._rowWordLines[row])
                {
                    if (marker.RelativeRectangle.Right < mousePos)
                    {
                        if (res > (mousePos - marker.RelativeRectangle.Right))
                        {
                            res = (mousePos - marker.RelativeRectangle.Right);
                            onLeft = marker;
                        }
                    }
                }

                return onLeft;
            }
            return null;
        }

        /// <summary>
        /// Last word of the row, or null for an index outside the map.
        /// </summary>
        private MarkerBase GetRowMarkerRight(int row)
        {
            if (row >= 0 && row < this._rowWordLines.Count)
            {
                return this._rowWordLines[row][this._rowWordLines[row].Count - 1];
            }
            return null;
        }

        /// <summary>
        /// First word of the row, or null for an index outside the map.
        /// </summary>
        private MarkerBase GetRowMarkerLeft(int row)
        {
            if (row >= 0 && row < this._rowWordLines.Count)
            {
                return this._rowWordLines[row][0];
            }
            return null;
        }

        /// <summary>
        /// Returns the index m when the X position lies strictly between word m's right edge and
        /// word m + 1's left edge. Example: words [0.10, 0.20] and [0.25, 0.35] with X 0.22 give 0.
        /// An X on an edge gives -1, because GetRowMarkerOverMousePos already counts edges as
        /// inside.
        /// </summary>
        private int GetRowMarkerBetweenMousePos(int row, double mousePos)
        {
            var markerPos = -1;
            if (row >= 0 && row < this._rowWordLines.Count)
            {
                List<MarkerBase> markerRow = this._rowWordLines[row];
                for (int m = 0; m < markerRow.Count - 1; m++)
                {
                    MarkerBase marker = markerRow[m];
                    MarkerBase nextMarker = markerRow[m + 1];
                    if (marker.RelativeRectangle.Right < mousePos)
                    {
                        if (nextMarker.RelativeRectangle.Left > mousePos)
                        {
                            return m;
                        }
                    }
                }
            }

            return markerPos;
        }

        /// <summary>
        /// Highlights whole rows in the inclusive range. It does nothing for indexes outside the
        /// map, such as the MinRowDefault sentinel, or while the selection is hidden.
        /// </summary>
        private void SelectRows(int minRowSel, int maxRowSel)
        {
            if (minRowSel >= this._rowWordLines.Count || minRowSel < 0 || maxRowSel >= this._rowWordLines.Count || maxRowSel < 0)
            {
                return;
            }

            if (!this._canShowSelect)
            {
                return;
            }
            for (int r = minRowSel; r <= maxRowSel; r++)
            {
                this._rowWordLines[r].ForEach(marker => marker.IsSelected = true);
            }
        }

        /// <summary>
        /// The first row is tested with its edges included and the last with its edges excluded.
        /// Returns -1 when the point is in neither, even if it lies in a row between them.
        /// </summary>
        private int GetMouseRow(Point mousePoint, int minRowSel, int maxRowSel)
        {
            if (this._rowRectangles[minRowSel].Top <= mousePoint.Y && this._rowRectangles[minRowSel].Bottom >= mousePoint.Y)
            {
                return minRowSel;
            }
            if (this._rowRectangles[maxRowSel].Top < mousePoint.Y && this._rowRectangles[maxRowSel].Bottom > mousePoint.Y)
            {
                return maxRowSel;
            }

            return -1;
        }

        /// <summary>
        /// Walks all row bands and keeps the smallest and the largest key whose band intersects. If
        /// none intersects, minRowSel stays MinRowDefault, which Select checks.
        /// </summary>
        private void GetSelectedRowMinMax(Rect selectionRect, out int minRowSel, out int maxRowSel)
        {
            minRowSel = MinRowDefault;
            maxRowSel = MaxRowDefault;
            foreach (KeyValuePair<int, Rect> x in this._rowRectangles)
            {
                if (x.Value.IntersectsWith(selectionRect))
                {
                    if (x.Key < minRowSel)
                    {
                        minRowSel = x.Key;
                    }
                    if (x.Key > maxRowSel)
                    {
                        maxRowSel = x.Key;
                    }
                }
            }
        }
        #endregion
    }
}
