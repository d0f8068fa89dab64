/*
 * Base for annotations placed on a page. Each stores an absolute position and size plus the same
 * values as fractions of a reference page size, so the annotation keeps its place when the page is
 * shown larger or smaller. Setting Left, Top, Width or Height recomputes the matching fraction.
 * Setting ReferenceWidth or ReferenceHeight rescales the absolute values from the fractions.
 * Changes to stored data set IsDirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Torderel.DocumentViewer.Contracts.Interfaces;
using Torderel.DocumentViewer.Utils;

namespace Torderel.DocumentViewer.Model.Annotations
{
    /// <summary>
    /// Binary serialization covers the fields, while [XmlIgnore] keeps ids, reference sizes,
    /// selection, dirty state and the rotation flag out of XML.
    /// </summary>
    [Serializable]
    public abstract class AnnotationBase : IAnnotation, ISelectable, INotifyPropertyChanged
    {
        private bool _isSelected;
        private double _referenceHeight;
        private double _referenceWidth;
        private double _relativeTop;
        private double _relativeLeft;
        private double _relativeHeight;
        private double _relativeWidth;
        private List<string> _additionalInformation;

        #region Privat Properties

        /// <summary>
        /// IsDirty is set directly by Id, TemplateId, the relative values, ZIndex,
        /// AdditionalInformation and RotationAngle. Absolute values set it only through their
        /// relative counterparts.
        /// </summary>
        private bool _isDirty;
        private int _zIndex;
        private double _left;
        private double _top;
        private double _height;
        private double _width;
        private int _templateId;
        private long _id;
        private double _rotationAngle;
        private bool _rotationAllowed;

        #endregion

        #region Properties

        /// <summary>
        /// Id and TemplateId set IsDirty but raise no PropertyChanged.
        /// </summary>
        [XmlIgnore]
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                IsDirty = true;
            }
        }

        [XmlIgnore]
        public int TemplateId
        {
            get
            {
                return _templateId;
            }
            set
            {
                _templateId = value;
                IsDirty = true;
            }
        }

        public double Left
        {
            get
            {
                return _left;
            }
            set
            {
                // Infinite values are ignored. The fraction is a double division, so with
                // ReferenceWidth still 0 it becomes infinity or NaN instead of throwing. Example:
                // Left 200 with ReferenceWidth 800 gives RelativeLeft 0.25.
                if (double.IsInfinity(value))
                {
                    return;
                }

                _left = value;
                RaisePropertyChanged(() => Left);
                RelativeLeft = Left / ReferenceWidth;
            }
        }

        public double Top
        {
            get
            {
                return _top;
            }
            set
            {
                if (double.IsInfinity(value))
                {
                    return;
                }

                _top = value;
                RaisePropertyChanged(() => Top);
                RelativeTop = Top / ReferenceHeight;
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                if (double.IsInfinity(value))
                {
                    return;
                }
                _height = value;
                RaisePropertyChanged(() => Height);
                RelativeHeight = Height / ReferenceHeight;
            }
        }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                if (double.IsInfinity(value))
                {
                    return;
                }

                _width = value;
                RaisePropertyChanged(() => Width);
                RelativeWidth = Width / ReferenceWidth;
            }
        }

        [XmlIgnore]
        public double ReferenceHeight
        {
            get
            {
                return _referenceHeight;
            }
            set
            {
                // Values within 0.000001 of the current one are ignored. After a change, Height
                // and Top are rebuilt from the fractions, and their setters recompute the same
                // fractions. The tolerance check in the relative setters absorbs that, so
                // rescaling alone does not set IsDirty. Example: RelativeTop 0.5 and
                // ReferenceHeight 1000 give Top 500, and 500/1000 leaves RelativeTop unchanged.
                if (Math.Abs(_referenceHeight - value) < 0.000001)
                {
                    return;
                }
                _referenceHeight = value;
                RaisePropertyChanged(() => ReferenceHeight);
                Height = RelativeHeight * ReferenceHeight;
                Top = RelativeTop * ReferenceHeight;
            }
        }

        [XmlIgnore]
        public double ReferenceWidth
        {
            get
            {
                return _referenceWidth;
            }
            set
            {
                if (Math.Abs(_referenceWidth - value) < 0.000001)
                {
                    return;
                }

                // Same rescaling for the horizontal axis, Width before Left. For example,
                // RelativeWidth 0.25 and a new ReferenceWidth of 1200 give Width 300.
                _referenceWidth = value;
                RaisePropertyChanged(() => ReferenceWidth);
                Width = RelativeWidth * ReferenceWidth;
                Left = RelativeLeft * ReferenceWidth;
            }
        }

        public double RelativeTop
        {
            get
            {
                return _relativeTop;
            }
            set
            {
                // The tolerance check also suppresses the change event and IsDirty when a value is
                // set to nearly what it already is.
                if (Math.Abs(_relativeTop - value) < 0.000001)
                {
                    return;
                }

                _relativeTop = value;
                RaisePropertyChanged(() => RelativeTop);
                IsDirty = true;
            }
        }

        public double RelativeLeft
        {
            get
            {
                return _relativeLeft;
            }
            set
            {
                if (Math.Abs(_relativeLeft - value) < 0.000001)
                {
                    return;
                }

                _relativeLeft = value;
                RaisePropertyChanged(() => RelativeLeft);
                IsDirty = true;
            }
        }

        public double RelativeHeight
        {
            get
            {
                return _relativeHeight;
            }
            set
            {
                if (Math.Abs(_relativeHeight - value) < 0.000001)
                {
                    return;
                }

                _relativeHeight = value;
                RaisePropertyChanged(() => RelativeHeight);
                IsDirty = true;
            }
        }

        public double RelativeWidth
        {
            get
            {
                return _relativeWidth;
            }
            set
            {
                if (Math.Abs(_relativeWidth - value) < 0.000001)
                {
                    return;
                }

                _relativeWidth = value;
                RaisePropertyChanged(() => RelativeWidth);
                IsDirty = true;
            }
        }

        public int ZIndex
        {
            get
            {
                return _zIndex;
            }
            set
            {
                _zIndex = value;
                RaisePropertyChanged(() => ZIndex);
                IsDirty = true;
            }
        }

        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        [XmlIgnore]
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
            set
            {
                // Setting the same value raises no event. Clearing the flag is left to callers.
                if (_isDirty == value)
                {
                    return;
                }
                _isDirty = value;
                RaisePropertyChanged(() => IsDirty);
            }
        }

        public List<string> AdditionalInformation
        {
            get { return _additionalInformation; }
            // Replacing the list marks the annotation dirty. Changing items inside the list raises
            // nothing.
            set { _additionalInformation = value; RaisePropertyChanged(() => AdditionalInformation); IsDirty = true; }
        }

        public double RotationAngle
        {
            get { return _rotationAngle; }
            set { _rotationAngle = value; RaisePropertyChanged(() => RotationAngle); IsDirty = true; }
        }

        /// <summary>
        /// Neither notifies nor marks dirty.
        /// </summary>
        [XmlIgnore]
        public bool RotationAllowed
        {
            get
            {
                return _rotationAllowed;
            }
            set
            {
                _rotationAllowed = value;
            }
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies fields one to one, so the copy keeps the Id. The copy gets its own
        /// AdditionalInformation list and starts without change subscribers.
        /// </summary>
        public IAnnotation DeepCopy()
        {
            var copy = (AnnotationBase)MemberwiseClone();
            copy.PropertyChanged = null;
            copy._additionalInformation = _additionalInformation == null ? null : new List<string>(_additionalInformation);
            return copy;
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe cannot clear
        /// it between check and call. No event is raised if PropertyHelper yields no name.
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

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Handlers are left out when the object is binary-serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
