/*
 * Base description of a media format: a name, a clock rate, four flags and two payload-type
 * numbers. Subclasses supply getParameters and createInstance. getFullName joins name, clock rate
 * and parameters with slashes, and toString adds the packetized state. isEquivalent matches
 * formats on name (ignoring case) and clock rate, and can also require the packetized flags to
 * match. clone asks the subclass for a fresh instance and copies every base field onto it.
 */
using valmebex.mitavik;
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik {
[Signature("<TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;>Ljava/lang/Object;")]
public abstract class MediaFormat:java.lang.Object
{private int _clockRate;
private bool _isEncrypted;
private bool _isFixedBitrate;
private bool _isInjected;
private bool _isPacketized;
private string _name;
/// <summary>
/// Both constructors set this and _staticPayloadType to -1 until a setter changes them.
/// </summary>
private int _registeredPayloadType;
private int _staticPayloadType;
[LineNumberTable(new byte[]
    {159, 128, 130, 105, 150, 104, 105, 159, 5})]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual string getFullName()

{
// A null name makes this throw, so toString fails too until a name is set.
if (getName() == null)
{
java.lang.Exception exception=new java.lang.Exception("Name cannot be null.");
throw new RuntimeException(exception);
}
string parameters=this.getParameters();
string result;
// For example, name "x", clock rate 90000 and parameters "p" give "x/90000/p"; null or empty
// parameters give "x/90000".
if (StringExtensions.isNullOrEmpty(parameters))
result=StringExtensions.format("{0}/{1}",getName(),IntegerExtensions.toString(java.lang.Integer.valueOf(this.getClockRate())));
else
result=StringExtensions.format("{0}/{1}/{2}",getName(),IntegerExtensions.toString(java.lang.Integer.valueOf(this.getClockRate())),parameters);
return result;
}

/// <summary>
/// Supplied by each subclass; a null or empty result removes the third segment from getFullName.
/// </summary>
public abstract string getParameters();

[LineNumberTable((ushort)112)]
public virtual string getName()

{
return _name;
}

[LineNumberTable((ushort)285)]
[MethodImpl(MethodImplOptions.NoInlining)]
public override string toString()

{
// Gives, for example, "x/90000 (packetized)" or "x/90000 (not packetized)".
return StringExtensions.concat(getFullName(),!getIsPacketized() ? " (not packetized)" : " (packetized)");
}

[Signature("()TTFormat;")]
protected internal abstract MediaFormat createInstance();

[LineNumberTable((ushort)49)]
public virtual int getClockRate()

{
return _clockRate;
}

[LineNumberTable((ushort)74)]
public virtual bool getIsEncrypted()

{
return _isEncrypted;
}

[LineNumberTable((ushort)83)]
public virtual bool getIsFixedBitrate()

{
return _isFixedBitrate;
}

[LineNumberTable((ushort)93)]
public virtual bool getIsInjected()

{
return _isInjected;
}

[LineNumberTable((ushort)103)]
public virtual bool getIsPacketized()

{
return _isPacketized;
}

[LineNumberTable((ushort)128)]
public static string getRedName()

{
return "red";
}

[LineNumberTable((ushort)132)]
internal virtual int getRegisteredPayloadType()

{
return _registeredPayloadType;
}

[LineNumberTable((ushort)142)]
public virtual int getStaticPayloadType()

{
return _staticPayloadType;
}

[LineNumberTable((ushort)151)]
public static string getUlpFecName()

{
return "ulpfec";
}

[Signature("(TTFormat;)Z")]
[LineNumberTable((ushort)180)]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual bool isEquivalent(MediaFormat format)

{
// Uses the strict form, so the packetized flags must also match.
return this.isEquivalent(format,false);
}

[Signature("(TTFormat;Z)Z")]
[LineNumberTable(new byte[]
    {159, 102, 129, 67, 127, 11, 100, 131, 126, 163})]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual bool isEquivalent(MediaFormat format, bool ignoreIsPacketized)

{
bool flag=false;
// A null format gives false. "X"/90000 and "x"/90000 pass this test, but 90000 against 48000
// fails. Encryption, injection, fixed bitrate and payload types are never compared.
if (format!=null && StringExtensions.isEqual(format.getName(),this.getName(),StringComparison.OrdinalIgnoreCase) && format.getClockRate()==this.getClockRate())
{
// When ignoreIsPacketized is true, a name and clock-rate match is enough; otherwise the packetized
// flags must be equal as well.
if (ignoreIsPacketized)
flag=true;
else
if (Global.equals(java.lang.Boolean.valueOf(format.getIsPacketized()),java.lang.Boolean.valueOf(this.getIsPacketized())))
flag=true;
}
return flag;
}

[Signature("()TTFormat;")]
[LineNumberTable(new byte[]
    {159, 136, 66, 104, 109, 109, 109, 109, 109, 109,
        109, 109})]
[MethodImpl(MethodImplOptions.NoInlining)]
public virtual object __n5a29863c39811c002e3c2751()
{
return clone();
}

public virtual MediaFormat clone()

{
// Only the eight base fields are copied here; any state a subclass keeps must come from
// createInstance or an override.
MediaFormat mediaFormat=createInstance();
mediaFormat.setName(getName());
mediaFormat.setClockRate(getClockRate());
mediaFormat.setIsPacketized(getIsPacketized());
mediaFormat.setIsEncrypted(getIsEncrypted());
mediaFormat.setIsInjected(getIsInjected());
mediaFormat.setRegisteredPayloadType(getRegisteredPayloadType());
mediaFormat.setStaticPayloadType(getStaticPayloadType());
mediaFormat.setIsFixedBitrate(getIsFixedBitrate());
return mediaFormat;
}

[LineNumberTable(new byte[]
    {159, 95, 162, 105, 104, 104, 104, 106})]
[MethodImpl(MethodImplOptions.NoInlining)]
public MediaFormat(string name, int clockRate)

{
setName(name);
setClockRate(clockRate);
// Payload types start at -1 so that a format built by name and clock rate has neither type set.
setRegisteredPayloadType(-1);
setStaticPayloadType(-1);
}

[LineNumberTable(new byte[]{(byte)159, (byte)91, (byte)66, (byte)105, (byte)104, (byte)106})]
[MethodImpl(MethodImplOptions.NoInlining)]
protected internal MediaFormat()

{
// Name stays null and clock rate 0, so getFullName throws until setName is called.
setRegisteredPayloadType(-1);
setStaticPayloadType(-1);
}

[LineNumberTable(new byte[]{(byte)159, (byte)77, (byte)130, (byte)104})]
public virtual void setName(string value)

{
_name=value;
}

[LineNumberTable(new byte[]{(byte)159, (byte)89, (byte)162, (byte)104})]
public virtual void setClockRate(int value)

{
_clockRate=value;
}

[LineNumberTable(new byte[]{(byte)159, (byte)86, (byte)65, (byte)67, (byte)104})]
public virtual void setIsEncrypted(bool value)

{
int value2;
// true goes to 1 and back to true, and false to 0 and back to false, so the flag is stored exactly
// as given.
if (value)
value2=1;
else
value2=0;
_isEncrypted=value2!=0;
}

[LineNumberTable(new byte[]{(byte)159, (byte)84, (byte)97, (byte)67, (byte)104})]
protected internal virtual void setIsFixedBitrate(bool value)

{
int value2;
if (value)
value2=1;
else
value2=0;
_isFixedBitrate=value2!=0;
}

[LineNumberTable(new byte[]{(byte)159, (byte)82, (byte)161, (byte)67, (byte)104})]
public virtual void setIsInjected(bool value)

{
int value2;
if (value)
value2=1;
else
value2=0;
_isInjected=value2!=0;
}

[LineNumberTable(new byte[]{(byte)159, (byte)79, (byte)97, (byte)67, (byte)104})]
public virtual void setIsPacketized(bool value)

{
int value2;
if (value)
value2=1;
else
value2=0;
_isPacketized=value2!=0;
}

[LineNumberTable(new byte[]{(byte)159, (byte)76, (byte)130, (byte)104})]
internal virtual void setRegisteredPayloadType(int value)

{
_registeredPayloadType=value;
}

[LineNumberTable(new byte[]{(byte)159, (byte)73, (byte)66, (byte)104})]
protected internal virtual void setStaticPayloadType(int value)

{
_staticPayloadType=value;
}
}
}
