/*
 * Carries a single untyped settings map for miscellaneous policy options, read and written through
 * a plain getter and setter.
 */
namespace com.valrerel.kiosk.commons.entities.policies;

using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;


public class PolicySubCategoryMisc : PolicySubCatagory
{
    /// <summary>
    /// Null until setSettings runs.
    /// </summary>
    internal HashMap settings;

    [LineNumberTable(9)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolicySubCategoryMisc()
    {
    }

    public virtual HashMap getSettings()
    {
        return settings;
    }

    public virtual void setSettings(HashMap settings)
    {
        this.settings = settings;
    }
}
