/*
 * Hosts a Haftnotiz annotation, exposing it and a RenderMoveThumb flag as bindable properties for
 * the layout's bindings. The layout holds a rich text box and an AnnotationItemDecorator. Right
 * clicks are marked handled so they stop at this control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Torderel.DocumentViewer.Model.Annotations;

namespace Torderel.DocumentViewer.Controls.Annotations
{
    public partial class HaftnotizControl : UserControl
    {
        public static readonly DependencyProperty RenderMoveThumbProperty =
            DependencyProperty.Register("RenderMoveThumb", typeof(bool), typeof(HaftnotizControl), new PropertyMetadata(false));

        public static readonly DependencyProperty HaftnotizProperty =
            DependencyProperty.Register("Haftnotiz", typeof(Haftnotiz), typeof(HaftnotizControl), new PropertyMetadata(null));

        public bool RenderMoveThumb
        {
            get { return (bool)GetValue(RenderMoveThumbProperty); }
            set { SetValue(RenderMoveThumbProperty, value); }
        }
        
        public Haftnotiz Haftnotiz
        {
            get { return (Haftnotiz)GetValue(HaftnotizProperty); }
            set { SetValue(HaftnotizProperty, value); }
        }

        public HaftnotizControl()
        {
            this.InitializeComponent();

            // Points the inner bindings at this control and leaves the UserControl's own
            // DataContext untouched. Through inheritance, the decorator receives this control as
            // its DataContext and uses it as the adorned ContentControl.
            LayoutRoot.DataContext = this;
        }
        
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
        
    }
}
