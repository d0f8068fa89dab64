/*
 * Hosts a Textmarker annotation, whose layout holds only an AnnotationItemDecorator. Right clicks
 * are consumed here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Torderel.DocumentViewer.Model.Annotations;

namespace Torderel.DocumentViewer.Controls.Annotations
{
    public partial class TextmarkerControl : UserControl
    {
        public static readonly DependencyProperty TextmarkerProperty =
            DependencyProperty.Register("Textmarker", typeof(Textmarker), typeof(TextmarkerControl), new PropertyMetadata(null));

        public Textmarker Textmarker
        {
            get { return (Textmarker)GetValue(TextmarkerProperty); }
            set { SetValue(TextmarkerProperty, value); }
        }

        public TextmarkerControl()
        {
            this.InitializeComponent();

            // The decorator inherits this control as its DataContext and uses it as the
            // ContentControl for its adorner.
            LayoutRoot.DataContext = this;
        }
        
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
        
    }
}
