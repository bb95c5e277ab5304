/*
 * Holds a media sender's counters (bytes sent, packets sent and a round-trip time) on top of the
 * base component stats, and converts them to and from JSON. The static toJson and fromJson hand
 * JsonSerializer small adapter objects, which call back into serializeProperties and
 * deserializeProperties on the instance. Values are set only through the internal setters, mainly
 * while a JSON object is being read.
 */
using System;
namespace valmebex.mitavik {
public class MediaSenderStats : MediaComponentStats {
private long _bytesSent;
private long _packetsSent;
private int _roundTripTime;
public MediaSenderStats() {
}

internal virtual void setBytesSent(long value) {
this._bytesSent = value;
}

internal virtual void setRoundTripTime(int value) {
this._roundTripTime = value;
}

internal virtual void setPacketsSent(long value) {
this._packetsSent = value;
}

public virtual long getPacketsSent() {
return _packetsSent;
}

public virtual long getBytesSent() {
return _bytesSent;
}

public virtual int getRoundTripTime() {
return _roundTripTime;
}

/// <summary>
/// The serializer adapter lets the generic JsonSerializer reach the protected serializeProperties,
/// which fills the map that becomes the JSON text.
/// </summary>
public static string toJson(MediaSenderStats mediaSender) {
    return valmebex.mitavik.JsonSerializer.serializeObject(mediaSender, new MediaSenderStats.StatsPropertySerializer());
}

/// <summary>
/// Base keys are handled first, then the three sender keys are matched exactly; a null or
/// unrecognized key is left unchanged at this level. "rtt" is parsed as an integer and the other
/// two as longs.
/// </summary>
protected internal override void deserializeProperties(string key, string valueJson) {
    base.deserializeProperties(key, valueJson);
    string a = key;
    if(a != null) {
        if(!global::valmebex.mitavik.Global.equals(a, "packetsSent")) {
            if(global::valmebex.mitavik.Global.equals(a, "bytesSent")) {
                this.setBytesSent((valmebex.mitavik.JsonSerializer.deserializeLong(valueJson)).getValue());
            }
            else {
                if(global::valmebex.mitavik.Global.equals(a, "rtt")) {
                    this.setRoundTripTime((valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson)).getValue());
                }
            }
        }
        else {
            this.setPacketsSent((valmebex.mitavik.JsonSerializer.deserializeLong(valueJson)).getValue());
        }
    }
}

/// <summary>
/// The factory supplies an empty instance and the deserializer adapter routes each key and value to
/// deserializeProperties; the result is cast back from object.
/// </summary>
public static MediaSenderStats fromJson(string mediaSenderJson) {
    return (MediaSenderStats)valmebex.mitavik.JsonSerializer.deserializeObject(mediaSenderJson, new MediaSenderStats.StatsFactory(), new MediaSenderStats.StatsPropertyDeserializer());
}

/// <summary>
/// Key names here must match those in deserializeProperties, or a value written by toJson is not
/// restored by fromJson.
/// </summary>
protected internal override void serializeProperties(global::java.util.HashMap jsonObject) {
    base.serializeProperties(jsonObject);
    valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "packetsSent", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.getPacketsSent())));
    valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "bytesSent", valmebex.mitavik.JsonSerializer.serializeLong(new valmebex.mitavik.NullableLong(this.getBytesSent())));
    valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "rtt", valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(this.getRoundTripTime())));
}

public virtual string toJson() {
    return MediaSenderStats.toJson(this);
}

/// <summary>
/// The untyped IFunction0.invoke forwards to the typed overload so JsonSerializer can build a
/// MediaSenderStats without knowing the type.
/// </summary>
internal sealed class StatsFactory : global::java.lang.Object, valmebex.mitavik.IFunction0 {
internal StatsFactory() {
    }

object valmebex.mitavik.IFunction0.invoke() {
        return this.invoke();
    }

public MediaSenderStats invoke() {
        return new MediaSenderStats();
    }
}

internal sealed class StatsPropertyDeserializer : global::java.lang.Object, valmebex.mitavik.IAction3 {
    internal StatsPropertyDeserializer() {
    }

/// <summary>
/// The casts throw InvalidCastException if JsonSerializer passes anything but a MediaSenderStats
/// and two strings.
/// </summary>
public void invoke(object obj1, object obj2, object obj3) {
        this.invoke((MediaSenderStats)obj1, (string)obj2, (string)obj3);
    }

public void invoke(MediaSenderStats obj, string key, string valueJson) {
        obj.deserializeProperties(key, valueJson);
    }
}

internal sealed class StatsPropertySerializer : global::java.lang.Object, valmebex.mitavik.IAction2 {
    internal StatsPropertySerializer() {
    }

/// <summary>
/// As above, the first argument must be a MediaSenderStats and the second a HashMap, or the cast
/// throws.
/// </summary>
public void invoke(object obj1, object obj2) {
        this.invoke((MediaSenderStats)obj1, (global::java.util.HashMap)obj2);
    }

public void invoke(MediaSenderStats obj, global::java.util.HashMap jsonObject) {
        obj.serializeProperties(jsonObject);
    }
}
}

}
