/*
 * Panel for a StempelAnnotation's extra details. It carries the owning annotation control as a
 * bindable property and keeps right clicks from travelling further up the tree. MoveThumb searches
 * for this type when a stamp is dragged.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Torderel.DocumentViewer.Controls.Annotations
{

    public partial class StempelAdditionalInformationControl : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty AnnotationContentControlProperty =
            DependencyProperty.Register("AnnotationContentControl", typeof(ContentControl), typeof(StempelAdditionalInformationControl), new PropertyMetadata(null));

        public ContentControl AnnotationContentControl
        {
            get { return (ContentControl)GetValue(AnnotationContentControlProperty); }
            set { SetValue(AnnotationContentControlProperty, value); }
        }

        public StempelAdditionalInformationControl()
        { 
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting Handled first means ancestors that listen for the bubbling right-button event
        /// without handledEventsToo never see this click.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            base.OnMouseRightButtonDown(e);
        }
    }
}
