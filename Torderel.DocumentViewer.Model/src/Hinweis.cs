/*
 * Holds the type and text of an IHinweis and announces each change through ModelBase.
 */
using Torderel.DocumentViewer.Contracts.Enums;
using Torderel.DocumentViewer.Contracts.Interfaces;
using System;

namespace Torderel.DocumentViewer.Model
{
    public class Hinweis : ModelBase, IHinweis
    {
        #region Private Fields

        private HinweisType _type;
        private string _text;

        #endregion Private Fields

        #region Public Properties

        public HinweisType Type
        {
            get => _type;
            set
            {
                _type = value;
                RaisePropertyChanged(() => Type);
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                // The setters don't compare values, so assigning the same text again still raises
                // a notification.
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        #endregion Public Properties
    }
}
