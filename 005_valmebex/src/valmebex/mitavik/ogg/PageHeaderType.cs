/*
 * Supplies the Ogg page header-type flag bits through static getters: continued packet is 1, first
 * page 2 and last page 4, None is 0 and All is 7, the OR of all three. Page.getBytes ORs in the
 * bits it needs to build the header-type byte.
 */
using System;
using java.lang;

namespace valmebex.mitavik.ogg
{
    /// <summary>
    /// Represents the type of an Ogg bitstream page.
    /// </summary>
    public class PageHeaderType : java.lang.Object
    {
        public static byte getAll()
        {
            return 7;
        }

        public static byte getFirstPage()
        {
            return 2;
        }

        public static byte getIsContinued()
        {
            return 1;
        }

        public static byte getLastPage()
        {
            return 4;
        }

        public static byte getNone()
        {
            return 0;
        }

        public PageHeaderType()
 : base()
        {
            return;
        }
    }
}
