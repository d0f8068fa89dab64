/*
 * Shows a field-value drop-down with browse and clear buttons for multi-index editing. The owner
 * fills the list with UpdateList, selects the current value with RefreshEditControl and sets the
 * two button images. The control copies the combo box selection into SelectedListItem and
 * SelectedListEntryValue and turns button clicks into StartBrowsingRequested and
 * ClearItemsRequested. The actual browsing and clearing are left to the subscribers of those
 * events.
 */
using System.Windows.Forms;
using Torderel.PeldeRel.AppComponents.Presentation.Microparts;
using System.Data;
using Torderel.PeldeRel.AppComponents.Interfaces.DomainModel;
using System.Drawing;
using System;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.MultiIndexDialog
{
  public partial class MultiIndexBrowseItemPresenter : UserControl
  {
    public MultiIndexBrowseItemPresenter()
    {
      InitializeComponent();
    }

    #region events

    /// <summary> The start browsing event occurs when the user wants to start browsing. </summary>
    internal event EventHandler StartBrowsingRequested;
    /// <summary> The clear button is pressed.</summary>
    internal event EventHandler ClearItemsRequested;

    #endregion events

    #region own properties
    /// <summary>Holds always the selected DataRow relatet with the data source</summary>
    internal DataRowView SelectedListItem { get; set; }
    /// <summary>Holds always the selected object from list of possible values</summary>
    internal object SelectedListEntryValue { get; set; }
    #endregion own properties

    #region update and refresh
    internal void UpdateList(DataView listOfPossibleValues,
                                                    MultiIndexFieldEditingInfo editingInfo)
    {
      comboBoxBrowsePresenter.SuspendLayout();
      // otherwise exception
      comboBoxBrowsePresenter.DataSource = null;
      comboBoxBrowsePresenter.DataSource = listOfPossibleValues;
      comboBoxBrowsePresenter.DisplayMember = editingInfo.DisplayMember;
      // Both value and display use the display column, so SelectedValue, and the matching in
      // RefreshEditControl, work on that column's value.
      comboBoxBrowsePresenter.ValueMember = editingInfo.DisplayMember;

      // With exactly one entry, that entry is preselected; with one entry or none the box is
      // disabled, so an empty list leaves it empty and disabled.
      if (listOfPossibleValues.Count == 1)
      {
        // is only one item set the selected item
        DataRowView entry = listOfPossibleValues[0];
        comboBoxBrowsePresenter.SelectedItem = entry;
      }

      if (listOfPossibleValues.Count <= 1)
      {
        comboBoxBrowsePresenter.Enabled = false;
      }
      else
      {
        comboBoxBrowsePresenter.Enabled = true;
      }
      comboBoxBrowsePresenter.ResumeLayout();
    }

    /// <summary>
    /// Update view parts final.
    /// </summary>
    /// <param name="field">Field to get possible values from.</param>
    internal void RefreshEditControl(MultiIndexValueField field)
    {
      // Selects the entry whose display-column value equals field.ValueObject, because ValueMember
      // was set to the display column in UpdateList.
      comboBoxBrowsePresenter.SelectedValue = field.ValueObject;
    }

    internal void SetClearButtonImage(Bitmap buttonImage)
    {
      // A null image is rejected with an exception rather than clearing the button image.
      if (buttonImage == null)
      {
        throw new ArgumentNullException("buttonImage", "NO button-image given!");
      }

      buttonClearSelection.Image = buttonImage;
    }

    internal void SetBrowsingButtonImage(Bitmap buttonImage)
    {
      if (buttonImage == null)
      {
        throw new ArgumentNullException("buttonImage", "NO button-image given!");
      }

      buttonCallBrowsing.Image = buttonImage;
    }

    #endregion update and refresh

    #region interne ereignisbehandlung

    private void FireStartBrowsingRequested()
    {
      EventHandler eventHandler = StartBrowsingRequested;

      // The sender is this control; when no one has subscribed, the click has no effect.
      eventHandler?.Invoke(this, EventArgs.Empty);
    }

    private void FireClearItemRequestedEvent()
    {
      EventHandler eventHandler = ClearItemsRequested;

      eventHandler?.Invoke(this, EventArgs.Empty);
    }

    private void OnStartBrowsingClicked(object sender, EventArgs e)
    {
      FireStartBrowsingRequested();
    }

    private void OnButtonClearItemsClicked(object sender, EventArgs e)
    {
      FireClearItemRequestedEvent();
    }

    #endregion interne ereignisbehandlung

    private void comboBoxBrowsePresenter_SelectedItemChanged(object sender, EventArgs e)
    {
      // SelectedListItem becomes null when the selected item is not a DataRowView.
      SelectedListItem = comboBoxBrowsePresenter.SelectedItem as DataRowView;
      SelectedListEntryValue = comboBoxBrowsePresenter.SelectedValue;
    }
  }
}
