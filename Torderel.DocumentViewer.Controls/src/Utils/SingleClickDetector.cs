/*
 * Reports a click on a UI element when the left button is pressed and released at almost the same
 * point, which tells a click apart from a drag. Tunnelling preview events are used, so detection
 * still runs when a child handles the ordinary mouse events. Each AttachToEvents call adds another
 * subscription, so it should be paired with DetachFromEvents.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public class SingleClickDetector
    {
        /// <summary>
        /// Movement must stay below 2 units on each axis. Down at (10,10) and up at (11.5,9) counts
        /// as a click; up at (12,10) does not, since 2 is not less than 2.
        /// </summary>
        private const int DetectionSquareWidth = 2;

        private readonly UIElement _element;
        private readonly Action _onSingleClickDetected;

        private Point _lastMousePositionOnClick;
        private bool _isLeftButtonPressed;

        public SingleClickDetector(UIElement element, Action onSingleClickDetected)
        {
            _element = element;
            _onSingleClickDetected = onSingleClickDetected;
        }

        public void AttachToEvents()
        {
            _element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            _element.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
        }

        public void DetachFromEvents()
        {
            _element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            _element.PreviewMouseLeftButtonUp -= OnPreviewMouseLeftButtonUp;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _lastMousePositionOnClick = e.GetPosition(_element);
            _isLeftButtonPressed = true;
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var currentClickedMousePosition = e.GetPosition(_element);
            var wasPressed = _isLeftButtonPressed;
            _isLeftButtonPressed = false;
            if (wasPressed && IsSingleClick(currentClickedMousePosition))
            {
                _onSingleClickDetected();
            }
        }

        private bool IsSingleClick(Point currentClickedMousePosition)
        {
            return Math.Abs(currentClickedMousePosition.X - _lastMousePositionOnClick.X) < DetectionSquareWidth
                && Math.Abs(currentClickedMousePosition.Y - _lastMousePositionOnClick.Y) < DetectionSquareWidth;
        }
    }
}
