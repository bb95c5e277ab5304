/*
 * Resolves a DnsRequest's host name and reports every address string found to the request's
 * callback along with its state object. Resolution runs inside invoke, which receives a
 * ManagedThread. A failed lookup is logged rather than raised, so the callback still fires, with
 * whatever addresses were collected.
 */
namespace valmebex
{
	using System;
	using System.Runtime.CompilerServices;
	using ikvm.runtime;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.lang;
	using System = global::System;
	using java.net;
	using java.util;


	public partial class DnsRequest : java.lang.Object
	{
		/// <summary>
		/// Keeps the DnsRequest whose name, callback and state are read through DnsRequest's static
		/// accessors each time invoke runs.
		/// </summary>
		[EnclosingMethod(null, "resolve", "()V")]
		[SpecialName]
		[Signature("Lfm/SingleAction<Lfm/ManagedThread;>;")]
		internal class ResolveAction : SingleAction
		{
			private DnsRequest me;

			[LineNumberTable(new byte[]
			{
				159,
				127,
				162,
				167,
				114,
				148,
				15,
				255,
				1,
				72,
				227,
				61,
				131,
				189,
				127,
				14
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void invoke(ManagedThread managedThread)
			{
				// Gets one textual address per InetAddress returned; it stays empty if
				// getAllByName throws, and the callback still receives it.
				ArrayList addresses = new ArrayList();
				try
				{
					InetAddress[] allByName = InetAddress.getAllByName(DnsRequest.nameOf(me));
					int count = allByName.Length;
					int index = 0;
					while (index < count)
					{
						InetAddress inetAddress = allByName[index];
						addresses.add(inetAddress.getHostAddress());
						index++;
					}
				}
				catch (System.Exception x)
				{
					// Only exceptions that map to java.lang.Exception are logged and swallowed;
					// for anything else the mapping yields null and the original is rethrown,
					// which skips the callback.
					global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(x, ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error(StringExtensions.format("Could not resolve DNS name '{0}'.", DnsRequest.nameOf(me)), mapped);
				}
				// Copies the list into an array of exactly its size; for example, two resolved
				// addresses give a two-element array, and a failed lookup gives an empty one.
				DnsRequest.callbackOf(me).invoke((string[])addresses.toArray(new string[addresses.size()]), DnsRequest.stateOf(me));
			}

			/// <summary>
			/// Casts the untyped argument to ManagedThread and forwards it; any other type throws
			/// InvalidCastException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
			[LineNumberTable(59)]
			public override void invoke(object obj)
			{
				this.invoke((ManagedThread)obj);
			}

			[LineNumberTable(59)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal ResolveAction(DnsRequest dnsRequest)
			{
				this.me = dnsRequest;
			}
		}
	}
}
