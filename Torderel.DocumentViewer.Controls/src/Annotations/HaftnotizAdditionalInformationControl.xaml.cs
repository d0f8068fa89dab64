/*
 * Panel for a Haftnotiz annotation's extra details. It exposes the owning annotation control as a
 * bindable property and stops right clicks. MoveThumb looks this panel up under the annotation's
 * presenter to decide how much of the annotation must stay on the page.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls.Annotations
{

    public partial class HaftnotizAdditionalInformationControl : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty AnnotationContentControlProperty =
            DependencyProperty.Register("AnnotationContentControl", typeof(ContentControl), typeof(HaftnotizAdditionalInformationControl), new PropertyMetadata(null));

        public ContentControl AnnotationContentControl
        {
            get { return (ContentControl)GetValue(AnnotationContentControlProperty); }
            set { SetValue(AnnotationContentControlProperty, value); }
        }

        public HaftnotizAdditionalInformationControl()
        { 
            this.InitializeComponent();
        }

        /// <summary>
        /// Marking the event handled before calling the base stops the right click from bubbling
        /// up, so right-button handlers on the page or viewer behind the panel do not run.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
    }
}
