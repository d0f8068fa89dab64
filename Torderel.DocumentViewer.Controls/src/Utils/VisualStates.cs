/*
 * String names of visual states and state groups, plus a helper that moves a control to the first
 * of several states that its template defines.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Torderel.DocumentViewer.Controls.Utils
{
    /// <summary>
    /// Defines the avaliable visual states of a ComboBox
    /// </summary>
    static class VisualStates
    {

        #region CommonStates

        /// <summary>
        /// These strings must match the x:Name of VisualState entries in a control template,
        /// because VisualStateManager finds states only by name.
        /// </summary>
        public const string StateNormal = "Normal";

        public const string StateMouseOver = "MouseOver";

        public const string StatePressed = "Pressed";

        public const string StateDisabled = "Disabled";

        public const string StateReadOnly = "ReadOnly";

        /// <summary>
        /// Group names match VisualStateGroup names in the template.
        /// </summary>
        public const string GroupCommon = "CommonStates";

        #endregion

        #region FocusStates

        public const string StateUnfocused = "Unfocused";

        public const string StateFocused = "Focused";

        public const string StateFocusedDropDown = "FocusedDropDown";

        public const string GroupFocus = "FocusStates";

        #endregion

        #region SelectionStates

        public const string StateSelected = "Selected";

        public const string StateSelectedUnfocused = "SelectedUnfocused";

        public const string StateUnselected = "Unselected";

        public const string GroupSelection = "SelectionStates";

        #endregion

        #region ActiveStates

        /// <summary>
        /// A state that represents that Window control is active (top level window)
        /// </summary>
        public const string StateActive = "Active";

        /// <summary>
        /// A state that represents that Window control is inactive
        /// </summary>
        public const string StateInactive = "Inactive";

        /// <summary>
        /// A group of state that represents the activation of control
        /// </summary>
        public const string GroupActive = "ActiveStates";

        #endregion


        /// <summary>
        /// Sets the state for a specific control by name.
        /// An ArgumentNullException will be thrown if the control is null
        /// </summary>
        /// <param name="control">Control to transitiom</param>
        /// <param name="useTransitions">true to use transitions; otherwise, false</param>
        /// <param name="stateNames">Name fo state to transition to</param>
        public static void GoToState(Control control, bool useTransitions, params string[] stateNames)
        {
            // The control is checked before the state list, so a null control throws even when no
            // state names are given.
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (stateNames == null)
            {
                return;
            }
            
            // Any stops at the first name for which VisualStateManager.GoToState returns true, so
            // callers list names in order of preference as fallbacks. For ("FocusedDropDown",
            // "Focused"), the second name is tried only if the template lacks the first.
            stateNames.Any(name => VisualStateManager.GoToState(control, name, useTransitions));
        }
    }
}
