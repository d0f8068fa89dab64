/*
 * Opens a trace scope whenever a control on an archive input mask is used, tagged with the
 * control's number.
 */
using Torderel.PeldeRel.AppComponents.Associations.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Presentation;

namespace Torderel.PeldeRel.AppComponents.Association.Presentation
{
	[DmsService(typeof(IAssociationMaskControl))]
	public sealed class AssociationMaskControl : IAssociationMaskControl
	{
		/// <inheritdoc/>
		public void MaskControl(object saperionMask, System.Int32 controlNumber)
		{
			// The empty using body disposes the scope right after it is created. The control
			// number is passed as text, so 7 becomes "7".
			using (DmsRecorder.RecordScope(Reasons.Media, AssociationsModule.MaskControl, $"{ controlNumber }", null, this))
			{
			}
		}
	}
}
