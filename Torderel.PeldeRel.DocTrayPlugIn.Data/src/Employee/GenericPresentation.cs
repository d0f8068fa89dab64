/*
 * The plain presentation of one entry in the tray plug-in's selection lists: its text and whether it is shown.
 * Written from its caller in 117 (DmsDataAccess's user selection).
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Employee
{
    public class GenericPresentation : Torderel.Framework.PresentationModel.Presentation
    {
    }
}
