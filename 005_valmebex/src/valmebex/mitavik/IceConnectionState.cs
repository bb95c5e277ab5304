/*
 * Defines seven ICE connection states as a java.lang.Enum subclass. Each state carries its ordinal
 * and a separate assigned integer, which is one higher than the ordinal. The static constructor
 * creates the instances, records them in _values and fills the lookup map from assigned value to
 * instance. getByAssignedValue, values and valueOf all read this state, which exists once the type
 * has been initialized.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using java.util;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
	
    [Serializable,Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum), 
    Signature ("Ljava/lang/Enum<Lfm/mitavik/IceConnectionState;>;")]
public sealed class IceConnectionState : java.lang.Enum
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState newState;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState checkingState;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState connectedState;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState completedState;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState failedState;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState disconnectedState;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static IceConnectionState closedState;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int value;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final),
		Signature ("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/IceConnectionState;>;")]
		private static Map lookup = (Map) new HashMap();
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static IceConnectionState[] _values;

		[LineNumberTable(new byte[]
		{
			159,
			129,
			130,
			107,
			104
		}), Signature ("(I)V"), MethodImpl(MethodImplOptions.NoInlining)]
		private IceConnectionState(string str, int i, int value) : base(str, i)
		{
			this.value = value;
			GC.KeepAlive((object) this);
		}

		[LineNumberTable(64)]
		public int getAssignedValue()
		{
			return this.value;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(8)]
		public static IceConnectionState[] values()
		{
            // Cloning gives each caller a fresh array, so changing the returned elements cannot
            // alter _values or later results.
            return (IceConnectionState[]) _values.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(8)]
		public static IceConnectionState valueOf(string name)
		{
		    // Matches the name passed to the constructor, such as "Connected". An unknown name
		    // makes java.lang.Enum.valueOf throw IllegalArgumentException.
		    return (IceConnectionState) java.lang.Enum.valueOf(ClassLiteral<IceConnectionState>.Value, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(66)]
		public static IceConnectionState getByAssignedValue(int value)
		{
		    // Maps an assigned value back to its state: 3 gives Connected. A value with no entry,
		    // such as 0 or 8, yields null because HashMap.get returns null and the cast passes it
		    // through.
		    return (IceConnectionState)lookup.get((object)java.lang.Integer.valueOf(value));
		}

		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			242,
			70,
			242,
			70,
			242,
			70,
			242,
			70,
			242,
			70,
			242,
			70,
			242,
			22,
			255,
			37,
			115,
			139,
			127,
			6,
			122
		})]
		static IceConnectionState()
		{
			// Arguments are name, ordinal and assigned value. The assigned value is always the
			// ordinal plus one here.
			newState = new IceConnectionState("New", 0, 1);
			checkingState = new IceConnectionState("Checking", 1, 2);
			connectedState = new IceConnectionState("Connected", 2, 3);
			completedState = new IceConnectionState("Completed", 3, 4);
			failedState = new IceConnectionState("Failed", 4, 5);
			disconnectedState = new IceConnectionState("Disconnected", 5, 6);
			closedState = new IceConnectionState("Closed", 6, 7);
			// Must list the states in ordinal order so that values() matches each ordinal.
			_values = new IceConnectionState[] { newState, checkingState, connectedState, completedState, failedState, disconnectedState, closedState };
			// Runs only after all seven constants exist, so the set covers every state.
			Iterator iterator = ((AbstractCollection) EnumSet.allOf(ClassLiteral<IceConnectionState>.Value)).iterator();
			while (iterator.hasNext())
			{
				IceConnectionState state = (IceConnectionState) iterator.next();
				// A duplicate assigned value would overwrite an earlier entry. The seven values
				// are distinct, so the map ends with seven entries.
				lookup.put((object) java.lang.Integer.valueOf(state.getAssignedValue()), (object) state);
			}
		}

		/// <summary>
		/// Exposes the same instances as the static fields, as properties for C# callers.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState New
		{
			[HideFromJava]
			get { return newState; }
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState Checking
		{
			[HideFromJava]
			get { return checkingState; }
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState Connected
		{
			[HideFromJava]
			get { return connectedState; }
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState Completed
		{
			[HideFromJava]
			get { return completedState; }
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState Failed
		{
			[HideFromJava]
			get { return failedState; }
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState Disconnected
		{
			[HideFromJava]
			get { return disconnectedState; }
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static IceConnectionState Closed
		{
			[HideFromJava]
			get { return closedState; }
		}

        [Serializable]
		
		[HideFromJava()]
		public enum __Enum
		{
            /// <summary>
            /// These numbers equal the ordinals, not the assigned values. __Enum.Checking is 1,
            /// while Checking.getAssignedValue() returns 2.
            /// </summary>
            New = 0,
            Checking = 1,
            Connected = 2,
            Completed = 3,
            Failed = 4,
            Disconnected = 5,
            Closed = 6
		}
	}
}
