/*
 * Panel for a Textmarker annotation's extra details, exposing the owning annotation control as a
 * dependency property. MoveThumb falls back to this panel type for every annotation that is
 * neither a Haftnotiz nor a StempelAnnotation.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls.Annotations
{

    public partial class TextmarkerAdditionalInformationControl : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty AnnotationContentControlProperty =
            DependencyProperty.Register("AnnotationContentControl", typeof(ContentControl), typeof(TextmarkerAdditionalInformationControl), new PropertyMetadata(null));

        public ContentControl AnnotationContentControl
        {
            get { return (ContentControl)GetValue(AnnotationContentControlProperty); }
            set { SetValue(AnnotationContentControlProperty, value); }
        }

        public TextmarkerAdditionalInformationControl()
        { 
            this.InitializeComponent();
        }

        /// <summary>
        /// The right click is marked handled before the base runs, so it stops bubbling at this
        /// panel.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
    }
}
