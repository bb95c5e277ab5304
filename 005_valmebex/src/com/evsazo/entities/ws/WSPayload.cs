/*
 * Base type with no state of its own, extended by the payload classes that share its JSON type
 * setting.
 */
namespace com.evsazo.entities.ws {
    using System;

    [com.fasterxml.jackson.annotation.JsonTypeInfoAttribute(new object[] {
            (byte)64,
            "Lcom/fasterxml/jackson/annotation/JsonTypeInfo;",
            "use",
            new object[] {
                (byte)101,
                "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+Id, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, Publi" +
                "cKeyToken=null;",
                "CLASS"},
            "include",
            new object[] {
                (byte)101,
                "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+As, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, Publ" +
                "icKeyToken=null;",
                "PROPERTY"},
            "property",
            "@class"})]
    public class WSPayload : java.lang.Object {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(9)]
        public WSPayload() {
        }
    }
}
