/*
 * Holds the analysis result shown by AnalyseResultView and raises PropertyChanged each time it is
 * assigned. The value is bound to the shared AnalyseResult state. When that state changes, the
 * framework calls the handler on the user interface thread, and the handler assigns the property
 * and so notifies the view.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;
using Torderel.Framework.Windows.Forms;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Pea.Diag.Workflow;
using PeldeRel.Pea.Diag.Interfaces.BusinessObjects;
using PeldeRel.Recognition;
using Torderel.Framework.EventModel;

namespace PeldeRel.Pea.Diag.Presentation
{
	public sealed class AnalyseResultController : Controller, INotifyPropertyChanged
    {
        private AnalyseResult analyseResult;

		/// <summary>
		/// The property changed event.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets or sets the AnalyseResult.
		/// </summary>
		[State("AnalyseResult")]
        public AnalyseResult AnalyseResult
        {
            get
            {
                return this.analyseResult;
            }

            set
            {
                // The event fires on every set, even when the same instance is assigned again, so
                // the view always redraws.
                this.analyseResult = value;

                // Check that the event has a subscriber
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("AnalyseResult"));
				}
            }
        }

		[StateChanged("AnalyseResult", ThreadOption = ThreadOption.UserInterface)]
		public void OnQueueEntriesChanged(object sender, StateChangedEventArgs e)
		{
			if (e != null)
			{
				// A new state value of any other type becomes null through the as cast, and the
				// view then shows an empty box.
				this.AnalyseResult = e.NewValue as AnalyseResult;
			}
		}
	}
}
