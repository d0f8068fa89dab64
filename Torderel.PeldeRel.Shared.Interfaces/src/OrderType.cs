/*
 * Order kinds; None has value 0, so an unset OrderType field reads as None.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// The kind of an order.
    /// </summary>
    public enum OrderType
    {
        None = 0,

        Client = 1,

        Manage = 2
    }
}
