/*
 * Holds the default size, reference page size, id and rotation flag of an annotation template as
 * plain settable values.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Model.Annotations
{
    public abstract class AnnotationTemplate : IAnnotationTemplate, INotifyPropertyChanged
    {
        double _width;
        double _height;
        double _referenceWidth;
        double _referenceHeight;
        int _id;
        bool _rotationAllowed;

        /// <summary>
        /// The setters only store the value. None of them raises PropertyChanged; callers use the
        /// public RaisePropertyChanged to notify about a named property.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public double ReferenceWidth
        {
            get { return _referenceWidth; }
            set { _referenceWidth = value; }
        }

        public double ReferenceHeight
        {
            get { return _referenceHeight; }
            set { _referenceHeight = value; }
        }

        public bool RotationAllowed
        {
            get { return _rotationAllowed; }
            set { _rotationAllowed = value; }
        }

        /// <summary>
        /// Copies the handler to a local before invoking it, and raises nothing when no property
        /// name can be obtained from the expression.
        /// </summary>
        public void RaisePropertyChanged<TValue>(Expression<Func<TValue>> propertySelector)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                var propertyName = PropertyHelper.GetPropertyName<TValue>(propertySelector);
                if (propertyName != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
