/*
 * Holds an id and a timestamp shared by stats objects and converts them to and from JSON property
 * values. The timestamp starts as the construction time and is replaced when a serialized
 * timestamp is read. The id stays null until it is read or set. deserializeProperties handles one
 * key and its JSON text per call, and serializeProperties writes both fields into a
 * string-to-string map.
 */
using System;
namespace valmebex.mitavik
{
	/// <summary>Stores base statistics about an object.
	/// 
	///  </summary>
	public abstract class BaseStats : global::java.lang.Object
	{
	
		//
		// MEMBERS
		//

		private global::java.util.Date _timestamp;

		/// <summary>
		/// Null until set, and while it is null serializeProperties leaves out the id key entirely.
		/// </summary>
		private string _id;

		//
		// CONSTRUCTORS
		//

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 98, 233, 61, 204 })]
		protected internal BaseStats()
			: base()
		{
			this._timestamp = new global::java.util.Date();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 66, 99, 100, 110, 110, 185, 175 })]
		protected internal virtual void deserializeProperties(string key, string valueJson)
		{
			string value = key;
			if (value != null)
			{
				// Keys other than "id" and "timestamp", and a null key, fall through and change
				// nothing here.
				if (!(global::valmebex.mitavik.Global.equals(value, "id")))
				{
					if (global::valmebex.mitavik.Global.equals(value, "timestamp"))
					{
						// The JSON number is read as Unix time in milliseconds, so a value of 1000
						// becomes one second after the Unix epoch.
						this.setTimestamp(global::valmebex.mitavik.UnixTimestamp.unixMillisToDateTime(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue()));
					}
				}
				else
				{
					this.setId(global::valmebex.mitavik.JsonSerializer.deserializeString(valueJson));
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 127, 162, 105, 157, 127, 8 })]
		protected internal virtual void serializeProperties(global::java.util.HashMap jsonObject)
		{
			if (this.getId() != null)
			{
				global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "id", global::valmebex.mitavik.JsonSerializer.serializeString(this.getId()));
			}
			// The timestamp is always written, converted back to Unix milliseconds, so it
			// round-trips through the timestamp branch of deserializeProperties.
			global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "timestamp", global::valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(global::valmebex.mitavik.UnixTimestamp.dateTimeToUnixMillis(this.getTimestamp()))));
		}

		//
		// GETTERS AND SETTERS
		//

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 124, 130, 104 })]
		internal virtual void setTimestamp(global::java.util.Date value)
		{
			this._timestamp = value;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 125, 130, 104 })]
		internal virtual void setId(string value)
		{
			this._id = value;
		}
		[global::IKVM.Attributes.LineNumberTable(43)]
		public virtual string getId()
		{
			return this._id;
		}
		[global::IKVM.Attributes.LineNumberTable(53)]
		public virtual global::java.util.Date getTimestamp()
		{
			return this._timestamp;
		}
	}
}
