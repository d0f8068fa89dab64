/*
 * Lets COM clients pass a mask object and a control number to the IAssociationMaskControl service,
 * recording the control number and reporting success as a boolean.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Presentation;
using System.Runtime.InteropServices;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    [ComVisible(true)]
    [Guid("ED27356D-D532-4D0B-9E01-8EA9EC7E3957")]
    [ProgId("Torderel.PeldeRel.DmsAssociationMaskControl")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class ComAssociationMaskControl : IComAssociationMaskControl
    {
        /// <summary>
        /// Returns true unless the service throws a non-system exception; then the error is
        /// recorded under ComOperation and false is returned, while system exceptions propagate.
        /// </summary>
        public bool MaskControl([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.IDispatch)] object saperionMask, [System.Runtime.InteropServices.In] int controlNumber)
        {
            bool result = true;
            using var recorderScope = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ComOperation,
                global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.AssociationMaskControlModule.MaskControl,
                format: $"{controlNumber}", (string)null, this);

            try
            {
                // The service is resolved inside this try, so a failed lookup is handled like a
                // failure of MaskControl itself.
                AssociationService.MaskControl(saperionMask, controlNumber);
                recorderScope.RecordInformation("association-service EXECUTED");
            }
            catch (Exception exc)
            {
                if (DmsExceptionHelper.IsSystemException(exc))
                {
                    throw;
                }

                DmsRecorder.RecordError(Reasons.ComOperation, OpCodes.AssociationMaskControlModule.MaskControl, exception: exc);
                result = false;
            }

            // Recorded as text, "True" or "False", on both the success and the handled failure
            // path.
            recorderScope.SetScopeReturnValue(result.ToString());
            return result;
        }

        private IAssociationMaskControl AssociationService
        {
            get
            {
                // The first access resolves the service from DmsServiceProvider and caches it in
                // the field for later calls on this instance.
                return _associationService ??= DmsServiceProvider.GetService<IAssociationMaskControl>();
            }
        }

        private IAssociationMaskControl _associationService;
    }
}
