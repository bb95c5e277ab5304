/*
 * Holds an RGB color whose channels are clamped to 0..255 when it is built and are then only read,
 * because the setters are private and only the constructor calls them. The named static getters
 * each build a new instance. fromHsb turns hue, saturation and brightness into rounded channel
 * values and passes them through the same clamping constructor.
 */
using IKVM.Attributes;
using System;

namespace valmebex.mitavik
{
    public class Color : java.lang.Object
    {
        [LineNumberTable(new byte[] { 159, 137, 130, 105, 120, 120, 122 })]
        public Color(int r, int g, int b)
            : base()
        {
            // min caps at 255 and max then lifts negatives to 0, so r = 300 stores 255 and r = -5
            // stores 0. Out-of-range input is never rejected.
            setR(MathAssistant.max(0, MathAssistant.min(255, r)));
            setG(MathAssistant.max(0, MathAssistant.min(255, g)));
            setB(MathAssistant.max(0, MathAssistant.min(255, b)));
        }

        /// <summary>
        /// Holds a value within 0..255, because its only writer is the constructor's clamped call;
        /// the same holds for _g and _b.
        /// </summary>
        private int _r;
        [LineNumberTable(new byte[] { 159, 81, 130, 104 })]
        private void setR(int value)
        {
            _r = value;
        }

        [LineNumberTable((ushort)198)]
        public virtual int getR()
        {
            return _r;
        }

        private int _g;
        [LineNumberTable(new byte[] { 159, 82, 130, 104 })]
        private void setG(int value)
        {
            _g = value;
        }

        [LineNumberTable((ushort)144)]
        public virtual int getG()
        {
            return _g;
        }

        private int _b;
        [LineNumberTable(new byte[] { 159, 83, 130, 104 })]
        private void setB(int value)
        {
            _b = value;
        }

        [LineNumberTable((ushort)81)]
        public virtual int getB()
        {
            return _b;
        }

        /// <summary>
        /// Every call allocates a fresh Color. Color defines no equals of its own, so two results
        /// are distinct objects under reference comparison.
        /// </summary>
        [LineNumberTable((ushort)90)]
        public static Color getBlack()
        {
            return new Color(0, 0, 0);
        }

        [LineNumberTable((ushort)99)]
        public static Color getBlue()
        {
            return new Color(0, 0, 255);
        }

        [LineNumberTable((ushort)108)]
        public static Color getCyan()
        {
            return new Color(0, 255, 255);
        }

        [LineNumberTable((ushort)117)]
        public static Color getDarkBlue()
        {
            return new Color(0, 0, 127);
        }

        [LineNumberTable((ushort)126)]
        public static Color getDarkGreen()
        {
            return new Color(0, 127, 0);
        }

        [LineNumberTable((ushort)135)]
        public static Color getDarkRed()
        {
            return new Color(127, 0, 0);
        }

        [LineNumberTable((ushort)153)]
        public static Color getGray()
        {
            return new Color(127, 127, 127);
        }

        [LineNumberTable((ushort)162)]
        public static Color getGreen()
        {
            return new Color(0, 255, 0);
        }

        [LineNumberTable((ushort)171)]
        public static Color getMagenta()
        {
            return new Color(255, 0, 255);
        }

        [LineNumberTable((ushort)180)]
        public static Color getOlive()
        {
            return new Color(127, 127, 0);
        }

        [LineNumberTable((ushort)189)]
        public static Color getPurple()
        {
            return new Color(127, 0, 127);
        }

        [LineNumberTable((ushort)207)]
        public static Color getRed()
        {
            return new Color(255, 0, 0);
        }

        [LineNumberTable((ushort)216)]
        public static Color getTeal()
        {
            return new Color(0, 127, 127);
        }

        [LineNumberTable((ushort)225)]
        public static Color getWhite()
        {
            return new Color(255, 255, 255);
        }

        [LineNumberTable((ushort)234)]
        public static Color getYellow()
        {
            return new Color(255, 255, 0);
        }

        [LineNumberTable(new byte[] { 159, 133, 130, 126, 122, 122, 106, 125, 140, 119, 107, 110, 113, 119, 105, 133, 159, 58, 134, 159, 58, 134, 159, 58, 134, 159, 58, 134, 191, 58 })]
        public static Color fromHsb(double hue, double saturation, double brightness)
        {
            // These clamps keep saturation, brightness and f within 0..1. So p, q and t below stay
            // between 0 and brightness, and every channel lands in 0..255.
            hue = MathAssistant.max(0, MathAssistant.min(359, hue));
            saturation = MathAssistant.max(0, MathAssistant.min(1, saturation));
            brightness = MathAssistant.max(0, MathAssistant.min(1, brightness));                        
            // With no saturation every channel is the scaled brightness: 0.5 gives 127.5 + 0.5 =
            // 128, which yields gray 128, 128, 128.
            if (saturation == 0)
            {
                int i = (int)(brightness * (float)255 + 0.5f);
                return new Color(i, i, i);
            }
            else
            {
                // Only the fractional part of hue counts. Multiplying it by 6 makes the integer
                // part pick a sector from 0 to 5, and f is the position inside that sector; hue
                // 0.25 gives real 1.5 and f 0.5.
                var real = (hue - MathAssistant.floor(hue)) * 6;
                var f = real - MathAssistant.floor(real);
                // With brightness 1, saturation 1 and f 0.5, p is 0, q is 0.5 and t is 0.5.
                var p = brightness * (1 - saturation);
                var q = brightness * (1 - saturation * f);
                var t = brightness * (1 - saturation * (1 - f));
                // Adding 0.5 before the int cast rounds to nearest because all values are
                // non-negative. In the example, sector 1 gives q, brightness, p, which is 128,
                // 255, 0.
                switch ((int)real)
                {
                    case 0:
                        return new Color((int)(brightness * (float)255 + 0.5), (int)(t * (float)255 + 0.5), (int)(p * (float)255 + 0.5));
                    case 1:
                        return new Color((int)(q * (float)255 + 0.5f), (int)(brightness * (float)255 + 0.5), (int)(p * (float)255 + 0.5));
                    case 2:
                        return new Color((int)(p * (float)255 + 0.5), (int)(brightness * (float)255 + 0.5), (int)(t * (float)255 + 0.5));
                    case 3:
                        return new Color((int)(p * (float)255 + 0.5), (int)(q * (float)255 + 0.5), (int)(brightness * (float)255 + 0.5));
                    case 4:
                        return new Color((int)(t * (float)255 + 0.5), (int)(p * (float)255 + 0.5), (int)(brightness * (float)255 + 0.5));
                    // Sector 5 ends up here, as does any integer part outside 0..4.
                    default:
                        return new Color((int)(brightness * (float)255 + 0.5), (int)(p * (float)255 + 0.5), (int)(q * (float)255 + 0.5));
                }
            }
        }
    }
}
