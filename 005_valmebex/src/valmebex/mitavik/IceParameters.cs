/*
 * Holds an ICE username fragment and password pair and compares two pairs by content. The
 * constructor routes both values through the public virtual setters, so an override of either
 * setter also sees the initial values.
 */
using System;
using System.Runtime.CompilerServices;
using fmcore = valmebex;

namespace valmebex.mitavik
{
    public class IceParameters : java.lang.Object
    {

        #region Fields

        private string _password;

        private string _usernameFragment;

        #endregion

        #region Methods

    [IKVM.Attributes.LineNumberTable(33)]
    public virtual string getUsernameFragment()
    {
        return _usernameFragment;
    }

    [IKVM.Attributes.LineNumberTable(24)]
    public virtual string getPassword()
    {
        return _password;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 131, 66, 105, 104, 106
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
    public IceParameters(string usernameFragment, string password)
    {
        setUsernameFragment(usernameFragment);
        setPassword(password);
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 126, 66, 104
    })]
    public virtual void setUsernameFragment(string value)
    {
        _usernameFragment = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 129, 162, 104
    })]
    public virtual void setPassword(string value)
    {
        _password = value;
    }

    [IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 98, 110, 110
    })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool equals(IceParameters otherParameters)
    {
            // Reading the other side through null checks lets a null argument pass safely. In that
            // case both strings become null and the comparison below yields false.
            string text = ((otherParameters != null) ? otherParameters.getUsernameFragment() : null);
            string text2 = ((otherParameters != null) ? otherParameters.getPassword() : null);
            // True only when all four strings are non-null and both pairs match under
            // Global.equals. For example, two instances with the same fragment compare false if
            // either password is null, even when both are null.
            return ((getUsernameFragment() != null) && (text != null) && (getPassword() != null)) && ((text2 != null) && Global.equals(getUsernameFragment(), text) && Global.equals(getPassword(), text2));
        }

        #endregion
    }
}
