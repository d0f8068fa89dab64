/*
 * A DTO whose AlterStates the data managers read and change.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
    public interface IStateAlterable
    {
        bool HasState(AlterStates state);

        void SetState(AlterStates state);

        void RemoveState(AlterStates state);
    }
}
