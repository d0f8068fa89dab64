/*
 * The low-level API's handle of a Saperion user.
 */
namespace Torderel.PeldeRel.Shared.Saperion.LowLevel.Api
{
    public interface IUser
    {
        /// <summary>The user's groups, ';'-separated (read by 108's profile rights).</summary>
        string Groups { get; }
    }
}
