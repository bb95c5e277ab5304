using System;

namespace valmebex.mitavik.sdp {
	/// <summary>
	/// Bandwidth.
	/// </summary>
	public class Bandwidth : java.lang.Object {

		#region Fields

		/// <summary>
		/// Both fields are written only by the constructor through the private setters, so an
		/// instance does not change after creation.
		/// </summary>
		private string _bandwidthType;
		private long _value;

		#endregion

		#region Constructors

		/// <summary>
		/// Create a new instance of Bandwidth.
		/// </summary>
		/// <param name="bandwidthType">The bandwidth type.</param>
		/// <param name="value">The value.</param>
		public Bandwidth(string bandwidthType, long value){
			// Neither argument is checked here, so a null type is stored as given.
			setBandwidthType(bandwidthType);
			setValue(value);
		}

		#endregion

		#region Getters/Setters

		/// <summary>
		/// Gets the bandwidth type.
		/// </summary>
		/// <returns>The bandwidth type.</returns>
		virtual public string getBandwidthType() {
			return _bandwidthType;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <returns>The value.</returns>
		virtual public long getValue() {
			return _value;
		}

		private void setBandwidthType(string value) {
			_bandwidthType = value;
		}

		private void setValue(long value) {
			_value = value;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Parses a bandwidth line.
		/// </summary>
		/// <param name="s">The line, including its "b=" prefix.</param>
		/// <returns>The bandwidth.</returns>
		public static Bandwidth parse(string s) {
			// Drops the first two characters without checking them, so the input must start with
			// the "b=" prefix. For example, "b=AS:256" becomes "AS:256".
			s = s.Substring(2);
			// Expects the form type:value. "AS:256" gives the type "AS" and the text "256", which
			// is parsed as the long value 256.
			string[] parts = StringExtensions.split(s, new char[] { ':' });
			string bandwidthType = parts[0];
			return new Bandwidth(bandwidthType, ParseAssistant.parseLongValue(parts[1]));
		}

		/// <summary>
		/// Converts this bandwidth to its line form.
		/// </summary>
		/// <returns>The bandwidth line.</returns>
		public override string toString() {
			// Writes the same form that parse reads. Type "TIAS" with value 64000 becomes
			// "b=TIAS:64000", and parsing that text gives back an equal type and value.
			java.lang.StringBuilder builder = new java.lang.StringBuilder();
			StringBuilderExtensions.append(builder, "b=");
			StringBuilderExtensions.append(builder, getBandwidthType());
			StringBuilderExtensions.append(builder, ":");
			StringBuilderExtensions.append(builder, LongExtensions.toString(java.lang.Long.valueOf(getValue())));
			return builder.toString();
		}

		#endregion
	}
}
