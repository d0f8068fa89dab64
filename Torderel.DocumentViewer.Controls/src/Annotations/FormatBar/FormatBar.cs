/*
 * Floating toolbar control that reads and changes the formatting of the current selection in a
 * BindableRichTextBox. Each toggle (bold, italic, underline and the three alignments) pairs a bool
 * dependency property with a command that is created once and then cached. The command runs the
 * matching WPF EditingCommands action on the box and then reads the selection again, so the flag
 * shows the real result. Font family and font size go through two combo boxes taken from the
 * template, and their SelectionChanged handlers apply the chosen value to the selection.
 * HandleSelectionChange pulls every flag and both combo values back from the selection in one
 * pass.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Controls.Annotations.FormatBar
{
    /// <summary>
    /// All state a template needs is exposed as dependency properties or commands, so the visual
    /// template only binds and holds no logic of its own.
    /// </summary>
    public class FormatBar : System.Windows.Controls.Control
    {
        /// <summary>
        /// Both combo boxes are looked up by name in OnApplyTemplate and stay null if the template
        /// has no part with that name, so every later use is guarded.
        /// </summary>
        private ComboBox _fontSizeComboBox;
        private ComboBox _fontFamilyComboBox;

        /// <summary>
        /// FormatBarManager writes this before it shows the bar: it is 40 units above the top edge
        /// of the annotation, in the coordinates of the document viewer.
        /// </summary>
        public static readonly DependencyProperty CanvasTopProperty =
           DependencyProperty.Register(nameof(CanvasTop), typeof(double), typeof(FormatBar), new PropertyMetadata(default(double)));

        public static readonly DependencyProperty CanvasLeftProperty =
            DependencyProperty.Register(nameof(CanvasLeft), typeof(double), typeof(FormatBar), new PropertyMetadata(default(double)));

        /// <summary>
        /// Keying the default style on the type lets WPF find the theme style for FormatBar, and
        /// with it the template that must hold the FontSizeComboBox and FontFamilyComboBox parts.
        /// </summary>
        static FormatBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FormatBar), new FrameworkPropertyMetadata(typeof(FormatBar)));
        }

        /// <summary>
        /// A new collection is built on every read, with the system fonts sorted by their Source
        /// name, so a binding sees the fonts in alphabetical order.
        /// </summary>
        public ObservableCollection<FontFamily> FontFamilies
        {
            get
            {
                return new ObservableCollection<FontFamily>(Fonts.SystemFontFamilies.OrderBy(x => x.Source));
            }
        }

        /// <summary>
        /// Sizes offered in the size combo; a new array is built on every read. A selection whose
        /// size is not in this list, such as 13.333, has no matching item when
        /// UpdateSelectedFontSize sets SelectedValue.
        /// </summary>
        public double[] FontSizes => new double[] { 3d, 4d, 5d, 6d, 6.5d, 7d, 7.5d,
                                               8d, 8.5d, 9d, 9.5d,
                                               10d, 10.5d,
                                               11d, 11.5d,
                                               12d, 12.5d,
                                               13d, 13.5d,
                                               14d, 15d,
                                               16d, 17d, 18d, 19d,
                                               20d, 22d, 24d, 26d,
                                               28d, 30d, 32d, 34d,
                                               36d, 38d,
                                               40d, 44d, 48d, 52d,
                                               56d, 60d, 64d, 68d,
                                               72d, 76d, 80d,
                                               88d, 96d, 104d,
                                               112d, 120d, 128d,
                                               136d, 144d };

        public double CanvasTop
        {
            get
            {
                return (double)GetValue(CanvasTopProperty);
            }
            set
            {
                SetValue(CanvasTopProperty, value);
            }
        }

        public double CanvasLeft
        {
            get
            {
                return (double)GetValue(CanvasLeftProperty);
            }
            set
            {
                SetValue(CanvasLeftProperty, value);
            }
        }

        /// <summary>
        /// The text box whose Selection every update method reads. It must be assigned before the
        /// template is applied and before any command or HandleSelectionChange runs, because those
        /// paths dereference it with no null check.
        /// </summary>
        public static readonly DependencyProperty RichTextBoxProperty =
            DependencyProperty.Register("RichTextBox", typeof(BindableRichTextBox), typeof(FormatBar), new PropertyMetadata(null));

        public BindableRichTextBox RichTextBox
        {
            get { return (BindableRichTextBox)GetValue(RichTextBoxProperty); }
            set { SetValue(RichTextBoxProperty, value); }
        }

        /// <summary>
        /// True only when the whole selection reports FontWeights.Bold. It is refreshed after the
        /// toggle command runs and in HandleSelectionChange.
        /// </summary>
        public static readonly DependencyProperty BoldEnabledProperty =
            DependencyProperty.Register("BoldEnabled", typeof(bool), typeof(FormatBar), new PropertyMetadata(false));

        public bool BoldEnabled
        {
            get { return (bool)GetValue(BoldEnabledProperty); }
            set { SetValue(BoldEnabledProperty, value); }
        }

        private ICommand _toggleBoldCommand;

        /// <summary>
        /// Created on first access and then cached, so a binding always receives the same command
        /// instance.
        /// </summary>
        public ICommand ToggleBoldCommand
        {
            get
            {
                return _toggleBoldCommand
                    ?? (_toggleBoldCommand = new SimpleRelayCommand(ExecuteToggleBold));
            }
        }
        /// <summary>
        /// The built-in command toggles bold on the box first; only then is the flag read back, so
        /// a mixed selection that the toggle makes uniformly bold ends up with BoldEnabled true.
        /// </summary>
        private void ExecuteToggleBold()
        {
            EditingCommands.ToggleBold.Execute(null, RichTextBox);

            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => BoldEnabled), TextElement.FontWeightProperty, FontWeights.Bold);
        }

        public static readonly DependencyProperty ItalicEnabledProperty =
            DependencyProperty.Register("ItalicEnabled", typeof(bool), typeof(FormatBar), new PropertyMetadata(false));

        public bool ItalicEnabled
        {
            get { return (bool)GetValue(ItalicEnabledProperty); }
            set { SetValue(ItalicEnabledProperty, value); }
        }

        private ICommand _toggleItalicCommand;

        public ICommand ToggleItalicCommand
        {
            get
            {
                return _toggleItalicCommand
                    ?? (_toggleItalicCommand = new SimpleRelayCommand(ExecuteToggleItalic));
            }
        }
        private void ExecuteToggleItalic()
        {
            // Same pattern as bold: toggle on the box, then read FontStyle back from the
            // selection.
            EditingCommands.ToggleItalic.Execute(null, RichTextBox);

            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => ItalicEnabled), TextElement.FontStyleProperty, FontStyles.Italic);
        }

        public static readonly DependencyProperty UnderlineEnabledProperty =
            DependencyProperty.Register("UnderlineEnabled", typeof(bool), typeof(FormatBar), new PropertyMetadata(false));

        public bool UnderlineEnabled
        {
            get { return (bool)GetValue(UnderlineEnabledProperty); }
            set { SetValue(UnderlineEnabledProperty, value); }
        }

        private ICommand _toggleUnderlineCommand;

        public ICommand ToggleUnderlineCommand
        {
            get
            {
                return _toggleUnderlineCommand
                    ?? (_toggleUnderlineCommand = new SimpleRelayCommand(ExecuteToggleUnderline));
            }
        }
        private void ExecuteToggleUnderline()
        {
            // Underline is compared against TextDecorations.Underline, so a selection that carries
            // other decorations as well does not count as underlined.
            EditingCommands.ToggleUnderline.Execute(null, RichTextBox);

            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => UnderlineEnabled),
                Inline.TextDecorationsProperty, TextDecorations.Underline);
        }

        public static readonly DependencyProperty LeftAlignEnabledProperty =
            DependencyProperty.Register("LeftAlignEnabled", typeof(bool), typeof(FormatBar), new PropertyMetadata(false));

        public bool LeftAlignEnabled
        {
            get { return (bool)GetValue(LeftAlignEnabledProperty); }
            set { SetValue(LeftAlignEnabledProperty, value); }
        }

        private ICommand _leftAlignCommand;

        public ICommand LeftAlignCommand
        {
            get
            {
                return _leftAlignCommand
                    ?? (_leftAlignCommand = new SimpleRelayCommand(ExecuteLeftAlign));
            }
        }
        /// <summary>
        /// The three alignments exclude one another, so each alignment command refreshes all three
        /// flags: after AlignLeft, LeftAlignEnabled becomes true and CenterAlignEnabled and
        /// RightAlignEnabled become false.
        /// </summary>
        private void ExecuteLeftAlign()
        {
            EditingCommands.AlignLeft.Execute(null, RichTextBox);

            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => LeftAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Left);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => CenterAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Center);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => RightAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Right);
        }

        public static readonly DependencyProperty CenterAlignEnabledProperty =
            DependencyProperty.Register("CenterAlignEnabled", typeof(bool), typeof(FormatBar), new PropertyMetadata(false));

        public bool CenterAlignEnabled
        {
            get { return (bool)GetValue(CenterAlignEnabledProperty); }
            set { SetValue(CenterAlignEnabledProperty, value); }
        }

        private ICommand _centerAlignCommand;

        public ICommand CenterAlignCommand
        {
            get
            {
                return _centerAlignCommand
                    ?? (_centerAlignCommand = new SimpleRelayCommand(ExecuteCenterAlign));
            }
        }
        private void ExecuteCenterAlign()
        {
            EditingCommands.AlignCenter.Execute(null, RichTextBox);

            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => LeftAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Left);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => CenterAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Center);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => RightAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Right);
        }

        public static readonly DependencyProperty RightAlignEnabledProperty =
            DependencyProperty.Register("RightAlignEnabled", typeof(bool), typeof(FormatBar), new PropertyMetadata(false));

        public bool RightAlignEnabled
        {
            get { return (bool)GetValue(RightAlignEnabledProperty); }
            set { SetValue(RightAlignEnabledProperty, value); }
        }

        private ICommand _rightAlignCommand;

        public ICommand RightAlignCommand
        {
            get
            {
                return _rightAlignCommand
                    ?? (_rightAlignCommand = new SimpleRelayCommand(ExecuteRightAlign));
            }
        }
        private void ExecuteRightAlign()
        {
            EditingCommands.AlignRight.Execute(null, RichTextBox);

            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => LeftAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Left);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => CenterAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Center);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => RightAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Right);
        }

        /// <summary>
        /// Picks up the named combo boxes from the new template, hooks their handlers and then
        /// loads the current values from the selection into them.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _fontSizeComboBox = GetTemplateChild("FontSizeComboBox") as ComboBox;
            _fontFamilyComboBox = GetTemplateChild("FontFamilyComboBox") as ComboBox;

            if (_fontSizeComboBox != null)
            {
                // The handler is attached before the sync, so setting SelectedValue raises
                // SelectionChanged and applies the current size to the selection again.
                _fontSizeComboBox.SelectionChanged += _fontSizeComboBox_SelectionChanged;
                UpdateSelectedFontSize();
            }

            if (_fontFamilyComboBox != null)
            {
                // Despite its name, this handler applies the font family, not the size.
                _fontFamilyComboBox.SelectionChanged += _fontSizeComboBox_SelectionChanged1;
                UpdateSelectedFontFamily();
            }
        }

        /// <summary>
        /// Called by FormatBarManager each time the bar is shown, so every button and combo box
        /// starts out matching the text under the new selection.
        /// </summary>
        public void HandleSelectionChange()
        {
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => BoldEnabled), TextElement.FontWeightProperty, FontWeights.Bold);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => ItalicEnabled), TextElement.FontStyleProperty, FontStyles.Italic);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => UnderlineEnabled), Inline.TextDecorationsProperty, TextDecorations.Underline);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => LeftAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Left);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => CenterAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Center);
            UpdateToggleButtonState(PropertyHelper.GetPropertyName<bool>(() => RightAlignEnabled), Block.TextAlignmentProperty, TextAlignment.Right);

            if (_fontFamilyComboBox != null)
            {
                UpdateSelectedFontFamily();
            }

            if (_fontSizeComboBox != null)
            {
                UpdateSelectedFontSize();
            }
        }

        /// <summary>
        /// Reads formattingProperty over the whole selection and writes true to the flag named
        /// propertyName only if the value equals expectedValue; the name comes from the lambda
        /// passed in by the caller and is written back through PropertyHelper.
        /// </summary>
        private void UpdateToggleButtonState(string propertyName, DependencyProperty formattingProperty, object expectedValue)
        {
            var selectedObject = RichTextBox.Selection.GetPropertyValue(formattingProperty);
            // TextRange.GetPropertyValue returns UnsetValue when the selection mixes values. For
            // example, selecting "Hello world" with only "world" bold gives UnsetValue, so
            // BoldEnabled is false.
            var setValue = selectedObject != DependencyProperty.UnsetValue && selectedObject != null && selectedObject.Equals(expectedValue);

            PropertyHelper.SetPropertyValue(this, propertyName, setValue);
        }

        /// <summary>
        /// A mixed font across the selection gives UnsetValue, which maps to null and clears the
        /// combo box selection.
        /// </summary>
        private void UpdateSelectedFontFamily()
        {
            var selectedObject = RichTextBox.Selection.GetPropertyValue(TextElement.FontFamilyProperty);
            var value = selectedObject == DependencyProperty.UnsetValue ? null : (FontFamily)selectedObject;

            _fontFamilyComboBox.SelectedItem = value;
        }

        private void UpdateSelectedFontSize()
        {
            var selectedObject = RichTextBox.Selection.GetPropertyValue(TextElement.FontSizeProperty);
            // Mixed sizes give UnsetValue, which becomes null and clears the size combo box.
            var value = selectedObject == DependencyProperty.UnsetValue ? null : selectedObject;

            _fontSizeComboBox.SelectedValue = value;
        }

        /// <summary>
        /// An empty AddedItems means the selection was cleared, for example by
        /// UpdateSelectedFontFamily setting null; returning here keeps that from changing the text.
        /// </summary>
        private void _fontSizeComboBox_SelectionChanged1(object sender, SelectionChangedEventArgs e)
        {
            // Do nothing if no item was added.
            if (e.AddedItems == null || e.AddedItems.Count <= 0)
            {
                return;
            }

            var fontFamilyName = (FontFamily)e.AddedItems[0];
            ApplyPropertyValueToSelectedText(TextElement.FontFamilyProperty, fontFamilyName);
        }

        private void _fontSizeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Do nothing if no item was added.
            if (e.AddedItems == null || e.AddedItems.Count <= 0)
            {
                return;
            }

            // The added item is one of the doubles from FontSizes and is applied as the value of
            // FontSize.
            ApplyPropertyValueToSelectedText(TextElement.FontSizeProperty, e.AddedItems[0]);
        }

        /// <summary>
        /// A null value is ignored; any other value is applied to the current selection of the
        /// attached box.
        /// </summary>
        private void ApplyPropertyValueToSelectedText(DependencyProperty formattingProperty, object value)
        {
            if (value == null)
            {
                return;
            }

            RichTextBox.Selection.ApplyPropertyValue(formattingProperty, value);
        }


    }
}
