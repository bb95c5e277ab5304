/*
 * Holds a main-screen background string together with an array of Policy objects, exposed through
 * getters and setters that store and return the given references without copying or checking them.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public class MultiPolicyData : java.lang.Object
    {
        internal string mainScreenBackground;

        /// <summary>
        /// Stays null until setPolicies is called; getPolicies then returns that same array
        /// instance, so changes a caller makes to its elements are visible here.
        /// </summary>
        internal Policy[] policies;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
        {
            159,
            149,
            104
        })]
        public MultiPolicyData() : base()
        {
        }

        public virtual string getMainScreenBackground()
        {
            return this.mainScreenBackground;
        }

        public virtual void setMainScreenBackground(string mainScreenBackground)
        {
            this.mainScreenBackground = mainScreenBackground;
        }

        public virtual Policy[] getPolicies()
        {
            return this.policies;
        }

        public virtual void setPolicies(Policy[] policies)
        {
            this.policies = policies;
        }
    }
}
