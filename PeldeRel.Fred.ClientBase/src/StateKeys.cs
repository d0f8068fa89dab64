/*
 * State key that records whether Fred is active.
 */
namespace PeldeRel.Fred.ClientBase
{    
    public static class StateKeys
    {
        public const string IsFredActive = "PeldeRel.Fred.ClientBase.StateKeys.IsFredActive";
    }
}
