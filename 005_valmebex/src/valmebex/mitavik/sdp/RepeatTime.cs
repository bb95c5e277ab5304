namespace valmebex.mitavik.sdp
{

/// <summary>
/// Holds one repeat line of an SDP description: a repeat interval, an active duration and an
/// ordered list of offsets. parse reads a line of whole seconds, and toString writes the same
/// layout back with an "r=" prefix.
/// </summary>
public class RepeatTime : java.lang.Object
{
	/// <summary>
	/// Kept in the order the offsets were added; toString and getOffsets both follow this order.
	/// </summary>
	private java.util.ArrayList __offsets;

	private TimeSpan _activeDuration;

	private TimeSpan _repeatInterval;

    public RepeatTime(TimeSpan repeatInterval, TimeSpan activeDuration) : this(repeatInterval, activeDuration, null)
    {
    }

    public virtual void addOffset(TimeSpan offset)
    {
        this.__offsets.add((object) offset);
    }

    public RepeatTime(TimeSpan repeatInterval, TimeSpan activeDuration, TimeSpan[] offsets)
    {
        // The list is created before anything else so that addRange and later addOffset calls have
        // a target.
        this.__offsets = new java.util.ArrayList();
        this.setRepeatInterval(repeatInterval);
        this.setActiveDuration(activeDuration);
        if (offsets != null)
            ArrayListExtensions.addRange(this.__offsets, (object[]) offsets);
    }

    private void setRepeatInterval(TimeSpan value)
    {
        this._repeatInterval = value;
    }

    private void setActiveDuration(TimeSpan value)
    {
        this._activeDuration = value;
    }

    /**
     * Gets the repeat interval.
     * @return The repeat interval.
     */
    public virtual TimeSpan getRepeatInterval()
    {
        return this._repeatInterval;
    }

    /**
     * Gets the active duration.
     * @return The active duration.
     */
    public virtual TimeSpan getActiveDuration()
    {
        return this._activeDuration;
    }

    /**
     * Gets the offsets.
     * @return The offsets.
     */
    public virtual TimeSpan[] getOffsets()
    {
        return (TimeSpan[]) this.__offsets.toArray((object[]) new TimeSpan[0]);
    }

    public static RepeatTime parse(string s)
    {
        // Drops the first two characters, the "r=" prefix that toString writes.
        s = java.lang.String.instancehelper_substring(s, 2);
        string[] strArray = StringExtensions.split(s, new char[] { ' ' });
        // Every token is read as a whole number of seconds; "r=604800 3600 0 90000" gives a 7-day
        // interval, a 1-hour duration and offsets of 0 and 25 hours.
        TimeSpan repeatInterval = new TimeSpan(0, 0, ParseAssistant.parseIntegerValue(strArray[0]));
        TimeSpan activeDuration = new TimeSpan(0, 0, ParseAssistant.parseIntegerValue(strArray[1]));
        RepeatTime repeatTime = new RepeatTime(repeatInterval, activeDuration);
        // Tokens from the third onward are offsets, so a line with only two tokens leaves the list
        // empty.
        for (int index = 2; index < ArrayExtensions.getLength(strArray); index++)
        {
            repeatTime.addOffset(new TimeSpan(0, 0, ParseAssistant.parseIntegerValue(strArray[index])));
        }
        return repeatTime;
    }

    public virtual bool removeOffset(TimeSpan offset)
    {
        // Removes only the first offset that equals the given span and returns false when none
        // matches.
        return this.__offsets.remove((object) offset);
    }

    public override string toString()
    {
        java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
        stringBuilder.append("r=");
        // Casts total seconds to int, dropping any fraction of a second.
        stringBuilder.append(java.lang.Integer.valueOf((int) this.getRepeatInterval().getTotalSeconds()).toString());
        stringBuilder.append(" ");
        int totalSeconds = (int) this.getActiveDuration().getTotalSeconds();
        stringBuilder.append(java.lang.Integer.valueOf(totalSeconds).toString());
        foreach (TimeSpan timeSpan in this.getOffsets())
        {
            stringBuilder.append(" ");
            stringBuilder.append(java.lang.Integer.valueOf((int) timeSpan.getTotalSeconds()).toString());
        }
        return stringBuilder.toString();
    }
}

}
