/*
 * Abstract base type for policy triggers; it declares no state or behaviour of its own, only a
 * no-argument constructor.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;


public abstract class PolicyTrigger : Object
{
    [LineNumberTable(new byte[] { 159, 146, 136 })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolicyTrigger()
    {
    }
}
