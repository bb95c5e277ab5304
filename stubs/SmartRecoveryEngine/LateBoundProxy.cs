// Stand-in for COM late binding (IDispatch) between 002 and the snapshot engine's COM server: calls go by member name.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SmartRecoveryEngine
{
    /// <summary>
    /// Lets an engine object be used through the client's own interface declaration, as a COM
    /// dispatch object is: each call is passed to the target's member of the same name. Enum
    /// arguments go as their numbers; numbers come back as the enum the interface declares, and
    /// sub-objects come back wrapped for the interface type the member declares.
    /// </summary>
    public class LateBoundProxy : RealProxy
    {
        private readonly object target;

        public LateBoundProxy(Type interfaceType, object target) : base(interfaceType)
        {
            this.target = target;
        }

        public static object Wrap(Type interfaceType, object target)
        {
            return new LateBoundProxy(interfaceType, target).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try
            {
                object[] args = call.Args.Select(a => a != null && a.GetType().IsEnum ? Convert.ChangeType(a, Enum.GetUnderlyingType(a.GetType())) : a).ToArray();
                MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == call.MethodName && m.GetParameters().Length == args.Length);
                if (method == null)
                    throw new MissingMethodException(target.GetType().Name, call.MethodName);
                object result = method.Invoke(target, args);
                Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
                if (result != null && returnType.IsEnum)
                    result = Enum.ToObject(returnType, result);
                else if (result != null && returnType.IsInterface && !returnType.IsInstanceOfType(result))
                    result = Wrap(returnType, result);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e)
            {
                return new ReturnMessage(e.InnerException, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }
}
