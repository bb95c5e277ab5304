/*
 * Abstract root for every policy sub-category; its Jackson type annotation writes the concrete
 * class name into an "@class" JSON property and reads it back, so a field declared as this type
 * deserializes into the right subclass.
 */
using System;

namespace com.valrerel.kiosk.commons.entities.policies
{
	[global::IKVM.Attributes.NonNestedInnerClassAttribute("com.fasterxml.jackson.annotation.JsonTypeInfo$Id")]
	[global::IKVM.Attributes.NonNestedInnerClassAttribute("com.fasterxml.jackson.annotation.JsonTypeInfo$As")]
	[global::IKVM.Attributes.DynamicAnnotationAttribute(new object[]{(byte)64, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo;", "use", new object[]{(byte)101, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo$Id;", "CLASS"}, "include", new object[]{(byte)101, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo$As;", "PROPERTY"}, "property", "@class"})]
	public abstract class PolicySubCatagory : global::java.lang.Object
	{
		// Holds no state; each subclass sets its own defaults.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(6)]
		public PolicySubCatagory() : base()
		{
		}
	}
}
