namespace valmebex.mitavik.sdp {
	/// <summary>
	/// Bandwidth type.
	/// </summary>
	public abstract class BandwidthType  {

		#region Methods

		/// <summary>
		/// Gets the transport independent application specific maximum.
		/// </summary>
		/// <returns>The transport independent application specific.</returns>
		public static string getTransportIndependentApplicationSpecificMaximum() {
			// These strings are the type tokens placed before the colon in a bandwidth line. The
			// class has only static members and is abstract, so it is used through these getters
			// and not instantiated directly.
			return "TIAS";
		}

		/// <summary>
		/// Gets the application specific.
		/// </summary>
		/// <returns>The application specific.</returns>
		public static string getApplicationSpecific() {
			return "AS";
		}

		/// <summary>
		/// Gets the conference total.
		/// </summary>
		/// <returns>The conference total.</returns>
		public static string getConferenceTotal() {
			return "CT";
		}

		/// <summary>
		/// Gets the RTCP receivers.
		/// </summary>
		/// <returns>The RTCP receivers.</returns>
		public static string getRtcpReceivers() {
			return "RR";
		}

		/// <summary>
		/// Gets the RTCP senders.
		/// </summary>
		/// <returns>The RTCP senders.</returns>
		public static string getRtcpSenders() {
			return "RS";
		}

		#endregion
	}
}
