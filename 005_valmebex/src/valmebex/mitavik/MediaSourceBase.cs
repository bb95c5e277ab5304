/*
 * Defines an abstract base for media sources and a fixed, enum-like set of seven media source
 * lifecycle states. Each source gets an id at construction from Guid.newGuid's string with its
 * dashes stripped, and has a tag callers may set. Subclasses must supply start and stop, each
 * returning a Future. The state class builds its instances in a static initializer, then fills a
 * map from each state's assigned value to the instance, which getByAssignedValue reads. values()
 * hands out a copy of the ordered state array.
 */
using System;
namespace valmebex.mitavik
{

	using Action = System.Action;
	using Func = System.Func<object>;

	using IKVM.Attributes;

	public abstract class MediaSourceBase : valmebex.mitavik.Dynamic
	{
		/// <summary>
		/// Assigned only in the constructor and exposed without a setter, so an instance keeps the
		/// same id for its whole life.
		/// </summary>
		private string __id;
		[LineNumberTable(18)]
		public virtual string getId()
		{
			return __id;
		}

		/// <summary>
		/// Stays null until setTag is called; this class stores the tag but never reads it.
		/// </summary>
		private string _tag;
		[LineNumberTable(27)]
		public virtual string getTag()
		{
			return _tag;
		}
		public virtual void setTag(string value)
		{
			_tag = value;
		}

		[LineNumberTable(new byte[]{159, 135, 162, 105, 127, 35})]
	protected internal MediaSourceBase() : base()
		{
			// Removes every dash from the generated string, so the id is one unbroken token.
			this.__id = Guid.newGuid().toString().Replace("-", "");
		}

		/// <summary>
		/// Subclasses supply startup; the Signature attribute records the result as a Future of
		/// Object.
		/// </summary>
		[Signature("()Lfm/mitavik/Future<Ljava/lang/Object;>;")]
	public abstract valmebex.mitavik.Future start();

		[Signature("()Lfm/mitavik/Future<Ljava/lang/Object;>;")]
	public abstract valmebex.mitavik.Future stop();

	}

	/// <summary>
	/// Enumerates the possible states of a media source.
	/// </summary>
	[Signature("Ljava/lang/Enum<Lfm/mitavik/MediaSourceState;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum | Modifiers.Super)]
	[Serializable]
	public sealed class MediaSourceState : java.lang.Enum
	{
		/// <summary>
		/// New.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState newState;

		/// <summary>
		/// Gets New.
		/// </summary>
		/// <value>
		/// New.
		/// </value>
		/// <remarks>
		/// <para>New.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState New {
		[HideFromJava]
		get { return newState; }}


		/// <summary>
		/// Starting.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState startingState;

		/// <summary>
		/// Gets Starting.
		/// </summary>
		/// <value>
		/// Starting.
		/// </value>
		/// <remarks>
		/// <para>Starting.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState Starting {
		[HideFromJava]
		get { return startingState; }}


		/// <summary>
		/// Started.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState startedState;

		/// <summary>
		/// Gets Started.
		/// </summary>
		/// <value>
		/// Started.
		/// </value>
		/// <remarks>
		/// <para>Started.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState Started {
		[HideFromJava]
		get { return startedState; }}


		/// <summary>
		/// Stopping.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState stoppingState;

		/// <summary>
		/// Gets Stopping.
		/// </summary>
		/// <value>
		/// Stopping.
		/// </value>
		/// <remarks>
		/// <para>Stopping.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState Stopping {
		[HideFromJava]
		get { return stoppingState; }}


		/// <summary>
		/// Stopped.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState stoppedState;

		/// <summary>
		/// Gets Stopped.
		/// </summary>
		/// <value>
		/// Stopped.
		/// </value>
		/// <remarks>
		/// <para>Stopped.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState Stopped {
		[HideFromJava]
		get { return stoppedState; }}


		/// <summary>
		/// Destroying.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState destroyingState;

		/// <summary>
		/// Gets Destroying.
		/// </summary>
		/// <value>
		/// Destroying.
		/// </value>
		/// <remarks>
		/// <para>Destroying.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState Destroying {
		[HideFromJava]
		get { return destroyingState; }}


		/// <summary>
		/// Destroyed.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static MediaSourceState destroyedState;

		/// <summary>
		/// Gets Destroyed.
		/// </summary>
		/// <value>
		/// Destroyed.
		/// </value>
		/// <remarks>
		/// <para>Destroyed.</para>
		/// </remarks>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static MediaSourceState Destroyed {
		[HideFromJava]
		get { return destroyedState; }}



		/// <summary>
		/// Separate from the ordinal. Ordinals run 0 to 6 in declaration order, while assigned
		/// values run 1 to 7; for example, Started has ordinal 2 and assigned value 3.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int value;

		/// <summary>
		/// Gets the assigned value for the state.
		/// </summary>
		[LineNumberTable(64)]
		public int getAssignedValue()
		{
			return value;
		}

		/// <summary>
		/// Passes the name and ordinal to java.lang.Enum and keeps the assigned value apart from
		/// them, so the two numbering schemes can differ.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 129, 130, 107, 104 })]
		[Signature("(I)V")]
		private MediaSourceState(string str, int i, int value)
		  : base(str, i)
		{
			this.value = value;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Filled only at the end of the static initializer and keyed by boxed Integer assigned
		/// values. It is not safe to read before every state has been constructed.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		[Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/MediaSourceState;>;")]
		private static java.util.Map lookup;

		/// <summary>
		/// Gets the enum instance associated with the given assigned value.
		/// </summary>
		/// <param name="value">
		/// The assigned value.
		/// </param>
		/// <returns>
		/// The instance.
		/// </returns>
		[LineNumberTable(66)]
		public static valmebex.mitavik.MediaSourceState getByAssignedValue(int value)
		{
			// Resolves by assigned value, not ordinal. For example, 5 returns Stopped. A value
			// with no entry, such as 0 or 8, finds nothing in the HashMap and returns null.
			return (MediaSourceState)lookup.get(java.lang.Integer.valueOf(value));
		}

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static MediaSourceState[] valuesArray;

		[LineNumberTable(8)]
		public static MediaSourceState[] values()
		{
			// Returns a clone so callers cannot replace or reorder entries in the shared array.
			return (MediaSourceState[])valuesArray.Clone();
		}

		[LineNumberTable(8)]
		public static MediaSourceState valueOf(string name)
		{
			// Matches on the state's name string, such as "Stopping", not on either number. Java's
			// Enum.valueOf throws IllegalArgumentException for an unknown name.
			return (MediaSourceState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.MediaSourceState>.Value, name);
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 22, 255, 37, 115, 139, 127, 6, 122 })]
		static MediaSourceState()
		{
			// All seven instances must be created before valuesArray and lookup are built below,
			// because both read these fields.
			newState = new MediaSourceState("New", 0, 1);
			startingState = new MediaSourceState("Starting", 1, 2);
			startedState = new MediaSourceState("Started", 2, 3);
			stoppingState = new MediaSourceState("Stopping", 3, 4);
			stoppedState = new MediaSourceState("Stopped", 4, 5);
			destroyingState = new MediaSourceState("Destroying", 5, 6);
			destroyedState = new MediaSourceState("Destroyed", 6, 7);
			valuesArray = new MediaSourceState[7] { newState, startingState, startedState, stoppingState, stoppedState, destroyingState, destroyedState };
			lookup = new java.util.HashMap();
			// EnumSet.allOf walks the states in ordinal order. If two states ever shared an
			// assigned value, the later one would overwrite the earlier one in lookup.
			java.util.Iterator iterator = java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.MediaSourceState>.Value).iterator();
			while (iterator.hasNext())
			{
				MediaSourceState mediaSourceState = (MediaSourceState)iterator.next();
				lookup.put(java.lang.Integer.valueOf(mediaSourceState.getAssignedValue()), mediaSourceState);
			}
		}

		[Serializable]
		[HideFromJava]
		public enum __Enum : int
		{
			/// <summary>
			/// These numbers mirror the ordinals 0 to 6, not the assigned values 1 to 7. For
			/// example, __Enum.Stopped is 4, while Stopped.getAssignedValue() returns 5.
			/// </summary>
			New = 0,
			Starting = 1,
			Started = 2,
			Stopping = 3,
			Stopped = 4,
			Destroying = 5,
			Destroyed = 6,
		}
	}

}
