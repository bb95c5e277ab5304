/*
 * Wraps a list of MobiToken objects so it can be passed around as one object, filled either by the
 * one-argument constructor or by setMobiTokens. The list reference is kept as given, not copied,
 * so changes the caller makes through its own reference show through getMobiTokens. The
 * no-argument constructor leaves the list null.
 */
using System;
using System.Runtime.CompilerServices;
using global::org.slf4j;

namespace com.evsazo.entities.visomobi
{
	public class MobiTokenList : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(18)]
		public virtual global::java.util.List getMobiTokens()
		{
			return this.mobiTokens;
		}

		[global::IKVM.Attributes.LineNumberTable(23)]
		public virtual void setMobiTokens(global::java.util.List mobiTokens)
		{
			this.mobiTokens = mobiTokens;
		}

		[global::IKVM.Attributes.LineNumberTable(14)]
		static MobiTokenList()
		{
			// The logger is created once, when the class is first used, and shared by all
			// instances.
			com.evsazo.entities.visomobi.MobiTokenList.log = global::org.slf4j.LoggerFactory.getLogger(global::ikvm.@internal.ClassLiteral<com.evsazo.entities.visomobi.MobiTokenList>.Value);
		}

		[global::IKVM.Attributes.LineNumberTable(16)]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MobiTokenList()
		{
		}

		[global::IKVM.Attributes.LineNumberTable(26)]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MobiTokenList(global::java.util.List mobiTokens)
		{
			this.mobiTokens = mobiTokens;
		}

		internal static global::org.slf4j.Logger log;

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/evsazo/entities/visomobi/MobiToken;>;")]
		internal global::java.util.List mobiTokens;
	}
}
