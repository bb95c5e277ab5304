using java.lang;

namespace com.evsazo.agent.commons.tools
{
	/// <summary>
	/// A Runnable that carries a name, so the thread or log that runs it can tell tasks apart.
	/// </summary>
	public abstract class NamedRunnable : Object, Runnable
	{
		protected internal string name;

		public NamedRunnable()
		{
		}

		public NamedRunnable(string name)
		{
			this.name = name;
		}

		public virtual string getName()
		{
			return name;
		}

		public abstract void run();

		public override string toString()
		{
			return name ?? base.toString();
		}
	}
}
