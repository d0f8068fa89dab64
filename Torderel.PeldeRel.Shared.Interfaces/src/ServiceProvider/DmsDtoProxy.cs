/*
 * Wraps a DTO handed out by DmsServiceProvider.GetDto: every call goes on to the DTO; a property setter that is
 * called through the proxy marks the DTO modified.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Torderel.PeldeRel.Shared.Interfaces
{
    public class DmsDtoProxy : RealProxy
    {
        private readonly object _target;

        public DmsDtoProxy(object target, Type type)
            : base(type)
        {
            _target = target;
        }

        /// <summary>
        /// Each call is made by reflection on _target with the call's own argument array. That
        /// array goes back in the ReturnMessage, so out and ref values the target wrote reach the
        /// caller.
        /// </summary>
        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var method = (MethodInfo)call.MethodBase;
            try
            {
                object[] arguments = call.Args;
                object result = method.Invoke(_target, arguments);
                // The check runs after the call, so a setter that throws never marks the DTO.
                // IsSpecialName plus the set_ prefix also catches indexer setters (set_Item). A
                // target that is not IModifiable is simply not marked.
                if (method.IsSpecialName && method.Name.StartsWith("set_", StringComparison.Ordinal))
                {
                    var modifiable = _target as IModifiable;
                    if (modifiable != null)
                    {
                        modifiable.SetModified();
                    }
                }

                return new ReturnMessage(result, arguments, arguments.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException ex)
            {
                // The caller gets the DTO's own exception rather than the reflection wrapper
                // around it.
                return new ReturnMessage(ex.InnerException, call);
            }
        }
    }
}
