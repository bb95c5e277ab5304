using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// Represents an ordered pair of items of arbitrary types.
    /// </summary>
    public class Pair : java.lang.Object
    {
        /// <summary>
        /// The items are set only by the constructor, so a pair's references never change after
        /// creation.
        /// </summary>
        private object _item1;
        private object _item2;

        /// <summary>
        /// Initializes a new instance of the <see cref="Pair" /> class.
        /// </summary>
        ///
        /// <param name="item1">Item 1 of the pair.</param>
        /// <param name="item2">Item 2 of the pair.</param>
        public Pair(object item1, object item2)
 : base()
        {
            this.setItem1(item1);
            this.setItem2(item2);
            return;
        }

        /// <summary>
        /// Returns the first item of the pair.
        /// </summary>
        ///
        /// <returns>
        /// The first item of the pair.
        /// </returns>
        public virtual object getItem1()
        {
            return this._item1;
        }

        /// <summary>
        /// Returns the second item of the pair.
        /// </summary>
        ///
        /// <returns>
        /// The second item of the pair.
        /// </returns>
        public virtual object getItem2()
        {
            return this._item2;
        }

        private void setItem1(object value)
        {
            this._item1 = value;
            return;
        }

        private void setItem2(object value)
        {
            this._item2 = value;
            return;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        ///
        /// <param name="obj">The object to compare with the current object.</param>
        ///
        /// <returns>
        /// True if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool equals(object obj)
        {
            // Pair subclasses are accepted; any other type, or null, returns false.
            var pair = obj as Pair;
            if (pair == null)
            {
                return false;
            }
            // A null item equals only a null item; otherwise the argument's item decides equality
            // through its own equals.
            var item1Equal = pair.getItem1() == null ? this.getItem1() == null : java.lang.Object.instancehelper_equals(pair.getItem1(), this.getItem1());
            var item2Equal = pair.getItem2() == null ? this.getItem2() == null : java.lang.Object.instancehelper_equals(pair.getItem2(), this.getItem2());
            return item1Equal && item2Equal;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        ///
        /// <returns>
        /// The hash code for this instance.
        /// </returns>
        public override int hashCode()
        {
            // Equal pairs give equal sums, but swapped pairs such as (a, b) and (b, a) hash the
            // same while comparing unequal.
            return (this.getItem1() == null ? 0 : java.lang.Object.instancehelper_hashCode(this.getItem1())) + (this.getItem2() == null ? 0 : java.lang.Object.instancehelper_hashCode(this.getItem2()));
        }
    }
}
