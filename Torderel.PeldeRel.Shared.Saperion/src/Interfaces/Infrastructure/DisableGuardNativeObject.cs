/*
 * Switches off the native-object guarding of an object that supports it (ISupportDisableGuardNativeObject) until the
 * returned scope is disposed; for other objects the scope does nothing.
 */
using System;

namespace Torderel.PeldeRel.Shared.Saperion.Interfaces.Infrastructure
{
    public sealed class DisableGuardNativeObject : IDisposable
    {
        private readonly ISupportDisableGuardNativeObject _target;
        private readonly bool _previous;

        private DisableGuardNativeObject(object target)
        {
            _target = target as ISupportDisableGuardNativeObject;
            if (_target != null)
            {
                _previous = _target.DisableGuarding;
                _target.DisableGuarding = true;
            }
        }

        public static IDisposable Guard(object target)
        {
            return new DisableGuardNativeObject(target);
        }

        public void Dispose()
        {
            if (_target != null)
            {
                _target.DisableGuarding = _previous;
            }
        }
    }
}
