using System;
using java.lang;
using java.util;
using Object = java.lang.Object;
using StringBuilder = java.lang.StringBuilder;
using String = java.lang.String;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents common media configuration.
	/// </summary>
	/// <typeparam name="TConfig">The type of the configuration.</typeparam>
	[global::IKVM.Attributes.Signature("<TConfig:Lfm/mitavik/MediaConfig<TTConfig;>;>Ljava/lang/Object;")]
	public abstract class MediaConfig : java.lang.Object {

		/// <summary>
		/// Gets the clock rate.
		/// </summary>
		/// <returns>The clock rate.</returns>
		[global::IKVM.Attributes.LineNumberTable(17)]
		public virtual int getClockRate() {
			return _clockRate;
		}

		/// <summary>
		/// Sets the clock rate.
		/// </summary>
		/// <param name="value">The clock rate.</param>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 98, 104 })]
		private void setClockRate(int value) {
			// This setter is private, so the clock rate is fixed once the constructor has run.
			_clockRate = value;
		}

		/// <summary>
		/// Returns whether this configuration is equivalent to another.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <returns>If the configurations are equivalent.</returns>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(TTConfig;)Z")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 162, 100, 131 })]
		public virtual bool isEquivalent(valmebex.mitavik.MediaConfig config) {
			// A null config is never equivalent.
			if (config == null) {
				return false;
			}
			// Only the clock rate is compared. Two configs at 48000 are equivalent here whatever
			// else a subclass holds, unless the subclass overrides this method.
			return this.getClockRate() == config.getClockRate();
		}

		/// <summary>
		/// Creates a new instance of this type.
		/// </summary>
		/// <param name="clockRate">The clock rate.</param>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 66, 105, 106 })]
		public MediaConfig(int clockRate) {
			this.setClockRate(clockRate);
		}

		private int _clockRate;
	}
}
