/*
 * Holds a disabled flag, an activation threshold and a minimum report count, starting disabled
 * with threshold 5 and minimum 2.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	public class RedFecConfig : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RedFecConfig()
		{
			this.__minimumReportsBeforeFec = 2;
			this.__activationThreshold = 5;
			this.setDisabled(true);
		}

		internal virtual void setDisabled(bool value)
		{
			this._disabled = value;
		}

		public virtual bool getDisabled()
		{
			return this._disabled;
		}

		public virtual int getActivationThreshold()
		{
			return this.__activationThreshold;
		}

		internal virtual int getMinimumReportsBeforeFec()
		{
			return this.__minimumReportsBeforeFec;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setActivationThreshold(int value)
		{
			// Clamps into 0..100, so 150 stores 100 and -3 stores 0.
			this.__activationThreshold = MathAssistant.max(MathAssistant.min(value, 100), 0);
		}

		internal virtual void setMinimumReportsBeforeFec(int value)
		{
			// Unlike the threshold, this value is stored with no range check.
			this.__minimumReportsBeforeFec = value;
		}

		private int __activationThreshold;

		private int __minimumReportsBeforeFec;

		private bool _disabled;
	}
}
