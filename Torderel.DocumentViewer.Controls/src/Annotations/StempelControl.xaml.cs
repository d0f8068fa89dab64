/*
 * Hosts a StempelAnnotation with an image, a rich text box and a StempelAnnotationItemDecorator.
 * Right clicks end at this control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Torderel.DocumentViewer.Model.Annotations;

namespace Torderel.DocumentViewer.Controls.Annotations
{
    public partial class StempelControl : UserControl
    {
        public static readonly DependencyProperty StempelProperty =
            DependencyProperty.Register("Stempel", typeof(StempelAnnotation), typeof(StempelControl), new PropertyMetadata(null));

        public StempelAnnotation Stempel
        {
            get { return (StempelAnnotation)GetValue(StempelProperty); }
            set { SetValue(StempelProperty, value); }
        }
       
        public StempelControl()
        {
            this.InitializeComponent();
            // Makes this control the binding source for the inner elements, including the
            // decorator that adorns it.
            LayoutRoot.DataContext = this;
        }
        
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
        
    }
}
