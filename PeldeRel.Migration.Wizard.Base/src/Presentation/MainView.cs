/*
 * Hosts a deck workspace that shows one SmartPart at a time. Once the control has loaded, its
 * ActiveSmartPart is data-bound to the controller's MainViewModel, so a part assigned on the model
 * passes through the setter here, which shows and focuses it. Errors raised while showing a part
 * are reported to the user, or passed on, depending on IsSystemException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Interface;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Presentation;

/// <summary>
/// Main view for migration wizard host application.
/// </summary>
[SmartPart("PeldeRel.Migration.Wizard.Base.Presentation.MainView")]
public partial class MainView : UserControl
{
    /// <summary>
    /// Starts as null. Only the ActiveSmartPart setter writes it, and only with non-null values, so
    /// a shown part stays until another one replaces it.
    /// </summary>
    private ISmartPart _activeSmartPart = null;

    /// <summary>
    /// The controller relative to the view.
    /// </summary>
    [CreateNew]
    public MainViewController Controller { get; set; }

    /// <summary>
    /// Gets or sets the DeckWorkspace's active SmartPart.
    /// </summary>
    /// <value>The DeckWorkspace's active SmartPart.</value>
    public ISmartPart ActiveSmartPart
    {
        get => _activeSmartPart;
        set
        {
            // Null and the part already shown are ignored, so a repeated notification from the
            // view model neither reshows nor refocuses the part, and setting null keeps the
            // current part visible.
            if (_activeSmartPart != value && value != null)
            {
                _activeSmartPart = value;
                ShowSmartPartInWorkspace();
            }
        }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public MainView()
    {
        InitializeComponent();
        SetStyle(
            ControlStyles.UserPaint |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);
    }

    /// <summary>
    /// Raises the load event.
    /// </summary>
    /// <param name="e">The event information.</param>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        InitializeDataBindings();
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            // Together with the double-buffered paint styles set in the constructor, composited
            // painting has the control and its children drawn in one off-screen pass, which limits
            // flicker when the workspace swaps parts.
            cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
            return cp;
        }
    }


    private void InitializeDataBindings()
    {
        // Controller is dereferenced here, so it must be assigned before the control loads; the
        // binding copies the model's current value at once and later takes each change the model
        // reports through FirePropertyChanged.
        DataBindings.Add("ActiveSmartPart", Controller.MainViewModel, "ActiveSmartPart", true);
    }


    private void ShowSmartPartInWorkspace()
    {
        try
        {
            // Only exceptions for which IsSystemException returns false are caught and shown under
            // the application name; all others propagate out of the ActiveSmartPart setter.
            _deckWorkspace.Show(_activeSmartPart);
            _deckWorkspace.Focus();
        }
        catch(Exception ex) when (!ex.IsSystemException())
        {
            ExceptionInfo.ShowException(Texts.ApplicationName, ex);
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    #region Designer Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            _deckWorkspace = new DeckWorkspace();
            SuspendLayout();
            //
            // deckWorkspace
            //
            _deckWorkspace.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            _deckWorkspace.Location = new Point(0, 0);
            _deckWorkspace.Margin = new Padding(0);
            _deckWorkspace.Name = "_deckWorkspace";
            _deckWorkspace.Size = new Size(1000, 800);
            _deckWorkspace.TabIndex = 0;
            _deckWorkspace.TabStop = false;
            _deckWorkspace.Text = "deckWorkspace";
            _deckWorkspace.WorkItem = null;
            _deckWorkspace.WorkspaceManager = null;
            //
            // MainView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = TorderelColors.LightGray;
            Controls.Add(_deckWorkspace);
            Margin = new Padding(0);
            Name = "MainView";
            Size = new Size(1000, 800);
            ResumeLayout(false);
        }

        #endregion

    #region Member definitions (designer)

    private System.ComponentModel.IContainer components;
    private DeckWorkspace _deckWorkspace;

    #endregion
}
