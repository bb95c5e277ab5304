/*
 * A java.util.HashMap subclass marked serializable; the protected constructor supports .NET
 * deserialization and is hidden from Java callers.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace valmebex
{
  [Serializable]
  public class ShortMap : java.util.HashMap
  {
    private const long serialVersionUID = 1;

    public ShortMap()
    {
    }

    [HideFromJava]
    protected ShortMap(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
