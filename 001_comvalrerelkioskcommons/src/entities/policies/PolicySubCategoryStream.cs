/*
 * Attaches one Stream and a string-keyed property map to a policy subcategory; both start null and
 * are only stored and returned as given.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;


public class PolicySubCategoryStream : PolicySubCatagory
{
    /// <summary>
    /// Refers to this package's Stream class, not a Java I/O or collection stream.
    /// </summary>
    internal Stream stream;

    /// <summary>
    /// Values are typed Object, so readers cast them.
    /// </summary>
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    internal HashMap properties;

    [LineNumberTable(5)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolicySubCategoryStream()
    {
    }

    [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    public virtual HashMap getProperties()
    {
        return properties;
    }

    [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
    public virtual void setProperties(HashMap properties)
    {
        this.properties = properties;
    }

    public virtual Stream getStream()
    {
        return stream;
    }

    public virtual void setStream(Stream stream)
    {
        this.stream = stream;
    }
}
