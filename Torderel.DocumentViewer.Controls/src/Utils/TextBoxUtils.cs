/*
 * When this attached property is true on a TextBox, pressing Enter pushes the Text binding to its
 * source and then selects all the text. A TextBox whose binding updates on focus loss can
 * therefore commit without the user leaving the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class TextBoxUtils
    {
        public static readonly DependencyProperty UpdateOnTextChangedProperty = DependencyProperty.RegisterAttached(
            "UpdateOnTextChanged",
            typeof(bool),
            typeof(TextBoxUtils),
            new UIPropertyMetadata(false, OnUpdateOnTextChangedChanged));

        public static bool GetUpdateOnTextChanged(DependencyObject obj)
        {
            return (bool)obj.GetValue(UpdateOnTextChangedProperty);
        }

        public static void SetUpdateOnTextChanged(DependencyObject obj, bool value)
        {
            obj.SetValue(UpdateOnTextChangedProperty, value);
        }

        private static void OnUpdateOnTextChangedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var textBox = dependencyObject as TextBox;
            if (textBox == null)
            {
                throw new Exception("UpdateOnTextChanged attached property can only be set for TextBoxes.");
            }

            // The change callback fires only on a real value change, so setting true twice does
            // not add the KeyUp handler twice. Setting false removes it.
            if ((bool)eventArgs.NewValue)
            {
                textBox.KeyUp += OnTextBoxKeyUp;
            }
            else
            {
                textBox.KeyUp -= OnTextBoxKeyUp;
            }
        }

        private static void OnTextBoxKeyUp(object sender, KeyEventArgs eventArgs)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            // Only Enter commits, and only when Text is bound. Other keys leave the source
            // untouched until the binding's own trigger fires.
            if (eventArgs.Key.Equals(Key.Return) && bindingExpression != null)
            {
                bindingExpression.UpdateSource();
                textBox.SelectAll();
            }
        }
    }
}
