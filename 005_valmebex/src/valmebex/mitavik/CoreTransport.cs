/*
 * Groups one ICE gatherer, one ICE transport and an optional DTLS transport under a generated id.
 * It can also hand out complementary (RTCP) transports that reuse the same lock, connection id and
 * scheduler. The complementary gatherer and ICE transport are derived from this instance's own
 * pair, and a DTLS layer can be stacked on the new ICE transport. getStats merges whatever layers
 * are present into one TransportStats record.
 */
using System;
using System.Linq;
using IKVM.Runtime;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	internal class CoreTransport : java.lang.Object{
		private string __connectionId;
		/// <summary>
		/// The lock object is never created here; it is passed in and handed on unchanged to each
		/// complementary transport and to its DTLS transport, so they all hold the same object.
		/// </summary>
		private object __lock;
		private Scheduler __scheduler;
		private DtlsTransport _dtlsTransport;
		private IceGatherer _gatherer;
		private IceTransport _iceTransport;
		private string _id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CoreTransport(object lockObject, string connectionId, Scheduler scheduler, IceGatherer gatherer, IceTransport iceTransport, DtlsTransport dtlsTransport) : base()
		{
			// The id is a new GUID string with "-" removed; the Java String.replace taking
			// CharSequence arguments replaces every occurrence, not just the first.
			string s = Guid.newGuid().toString();
			string s2 = "-";
			string s3 = "";
			this.setId(java.lang.String.instancehelper_replace(s, java.lang.CharSequence.Cast(s2), java.lang.CharSequence.Cast(s3)));
			this.__lock = lockObject;
			this.__connectionId = connectionId;
			this.__scheduler = scheduler;
			this.setGatherer(gatherer);
			this.setIceTransport(iceTransport);
			this.setDtlsTransport(dtlsTransport);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CoreTransport createComplementaryCoreTransport()
		{
			// Precondition: the gatherer must still be in the New state, or a RuntimeException is
			// thrown. This check sits outside the try, so its message is not rewrapped by the
			// catch below.
			if (!global::valmebex.mitavik.Global.equals(this.getGatherer().getState(), IceGatheringState.New))
			{
				java.lang.Exception t = new java.lang.Exception("MitaVik: complementary core transport for non-multiplexing cases can only be created when reference core transport is in the new state.");
				throw new java.lang.RuntimeException((global::System.Exception)t);
			}
			try
			{
				IceGatherer result = this.getGatherer().createRtcpGatherer();
				IceTransport iceTransport = this.getIceTransport().createRtcpTransport();
				// The complement gets a null DTLS transport; the overload below attaches one after
				// this returns.
				return new CoreTransport(this.__lock, this.__connectionId, this.__scheduler, result, iceTransport, null);
			}
			catch (global::System.Exception ex)
			{
				// MapException turns the .NET exception into its Java form. If that gives null,
				// the original is rethrown unchanged; otherwise it is wrapped in a
				// RuntimeException whose message includes the original one.
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				java.lang.Exception t3 = new java.lang.Exception(StringExtensions.format("Could not create Complementary (RTCP) Core Transport: {0}", (object)java.lang.Throwable.instancehelper_getMessage(ex2)));
				throw new java.lang.RuntimeException((global::System.Exception)t3);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual CoreTransport createComplementaryCoreTransport(DtlsCertificate[] certificates, DtlsCipherSuite[] cipherSuites, DtlsProtocolVersion serverMinVersion, DtlsProtocolVersion serverMaxVersion, DtlsProtocolVersion clientVersion)
		{
			try
			{
				CoreTransport coreTransport = this.createComplementaryCoreTransport();
				CoreTransport coreTransport2 = coreTransport;
				// The new DtlsTransport wraps the complement's own ICE transport, not this
				// instance's, and shares this instance's lock and connection id. Failures inside
				// the inner call are already wrapped there, so they reach the caller carrying the
				// prefix twice.
				coreTransport2.setDtlsTransport(new DtlsTransport(this.__lock, this.__connectionId, coreTransport.getIceTransport(), certificates, cipherSuites, serverMinVersion, serverMaxVersion, clientVersion));
				return coreTransport;
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (ex2 == null)
				{
					throw;
				}
				java.lang.Exception t = new java.lang.Exception(StringExtensions.format("Could not create Complementary (RTCP) Core Transport: {0}", (object)java.lang.Throwable.instancehelper_getMessage(ex2)));
				throw new java.lang.RuntimeException((global::System.Exception)t);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual TransportStats getStats()
		{
			TransportStats transportStats = new TransportStats();
			transportStats.setId(this.getId());
			transportStats.setTimestamp(DateExtensions.getUtcNow());
			TransportStats transportStats2 = transportStats;
			// Both layers update the same stats object, DTLS first and then ICE. A null layer is
			// skipped rather than failing, as after removeDtlsTransport or on a complement built
			// without DTLS parameters.
			if (this.getDtlsTransport() != null)
			{
				this.getDtlsTransport().updateStats(transportStats2);
			}
			if (this.getIceTransport() != null)
			{
				this.getIceTransport().updateStats(transportStats2);
			}
			return transportStats2;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void removeDtlsTransport()
		{
			// Only drops the reference; nothing here closes or stops the old DTLS transport.
			this.setDtlsTransport(null);
		}

		public virtual IceGatherer getGatherer()
		{
			return this._gatherer;
		}

		public virtual void setId(string value)
		{
			this._id = value;
		}

		private void setGatherer(IceGatherer value)
		{
			this._gatherer = value;
		}

		private void setIceTransport(IceTransport value)
		{
			this._iceTransport = value;
		}

		private void setDtlsTransport(DtlsTransport value)
		{
			this._dtlsTransport = value;
		}

		public virtual DtlsTransport getDtlsTransport()
		{
			return this._dtlsTransport;
		}

		public virtual IceTransport getIceTransport()
		{
			return this._iceTransport;
		}

		public virtual string getId()
		{
			return this._id;
		}
	}

}
