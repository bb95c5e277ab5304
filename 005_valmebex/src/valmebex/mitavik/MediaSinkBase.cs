/*
 * Gives each media sink an identifier fixed at construction, a random GUID string with its hyphens
 * removed, plus a tag that callers may freely set and read.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik
{
    public abstract class MediaSinkBase : Dynamic
    {
        private string _id;
        private string _tag;
        protected internal MediaSinkBase()
        {
            _id = Guid.newGuid().toString().Replace("-", "");
        }
        public virtual string getId()
        {
            return _id;
        }
        public virtual string getTag()
        {
            return _tag;
        }
        public virtual void setTag(string value)
        {
            _tag = value;
        }
    }
}
