using Torderel.Framework.ServiceBus;
/*!
 * \file
 * \brief   Contains all types needed for structuring the input data used by the Invoice Evaluation Step.
 */
namespace Torderel.ZUGFeRD.Interface.ServiceBus
{
    /// <summary>
    /// Serves as a container holding the full name of a file, one wants to check, whether
    /// it could be a valid input for the ZUGFeRD DMS-Plugin. The filename can be as simple as <c>foo.pdf</c>, or it
    /// can refer to a full path, just like <c>C\bar\foo.pdf</c> would.
    /// </summary>
    public class InputInfo : BusinessObject
    {
        /// <summary>
        /// The filename granting this file validation over to the ZUGFeRD DMS-Plugin.
        /// </summary>
        public string Filename { get; set; }
    }
}
