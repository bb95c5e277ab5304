/*
 * Holds one mutable short value; the constructor sets it through setValue, so an override in a
 * subclass also runs there.
 */
namespace valmebex
{
public class ShortHolder : System.Object
{
    private short _value;

    public ShortHolder()
    {
    }

    public ShortHolder(short value)
    {
        this.setValue(value);
    }

    public virtual void setValue(short value)
    {
        this._value = value;
    }

    public virtual short getValue() => this._value;
}
}
