/*
 * Describes VP8 video by passing VideoFormat.getVp8Name() to the base type, either alone or with a
 * clock rate from the caller. The static constructor makes sure the base type is initialised
 * first.
 */
using ms = System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik.vp8 {
    public class Format : VideoFormat {
        [HideFromJava]
        static Format() => VideoFormat.ensureInitialized();

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void ensureClassInitialized() { }

        [LineNumberTable(new byte[] {159, 136, 98, 110})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Format() : base(VideoFormat.getVp8Name()) { }

        [LineNumberTable(new byte[] {159, 138, 66, 111})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Format(int clockRate) : base(VideoFormat.getVp8Name(), clockRate) { }
    }
}
