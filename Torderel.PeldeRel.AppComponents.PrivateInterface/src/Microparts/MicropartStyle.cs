/*
 * The severity a micropart dialog shows with its icon.
 */
namespace Torderel.PeldeRel.AppComponents.PrivateInterface.Microparts
{
    public enum MicropartStyle
    {
        None,
        Information,
        Warning,
        Error,
    }
}
