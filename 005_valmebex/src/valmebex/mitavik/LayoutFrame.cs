/*
 * Represents a rectangle with integer position and size plus a view id. It converts to and from
 * JSON through JsonSerializer, using its nested creator, serializer and deserializer classes. The
 * JSON carries only x, y, width and height, so the view id is neither written nor read.
 * getScaledFrame works out where content of one size sits inside an outer area, centring it on the
 * axis it does not match. isEquivalent compares only the four geometry values.
 */
using System;

namespace valmebex.mitavik
{
    public class LayoutFrame : java.lang.Object
    {
        private int _height;
        private string _viewId;
        private int _width;
        private int _x;
        private int _y;

        public LayoutFrame(int x, int y, int width, int height)
        {
            setX(x);
            setY(y);
            setWidth(width);
            setHeight(height);
        }

        /// <summary>
        /// Used by FrameCreator, so a deserialized frame starts with all four geometry values at
        /// zero before any keys are applied.
        /// </summary>
        private LayoutFrame()
        {
        }

        /// <summary>
        /// The X co-ordinate of the top left of the frame, in pixels.
        /// </summary>
        public virtual int getX()
        {
            return _x;
        }

        /// <summary>
        /// The Y co-ordinate of the top-left of the frame, in pixels.
        /// </summary>
        public virtual int getY()
        {
            return _y;
        }

        /// <summary>
        /// The width of the frame, in pixels.
        /// </summary>
        public virtual int getWidth()
        {
            return _width;
        }

        /// <summary>
        /// The height of the frame, in pixels.
        /// </summary>
        public virtual int getHeight()
        {
            return _height;
        }

        public virtual void setX(int value)
        {
            _x = value;
        }

        public virtual void setY(int value)
        {
            _y = value;
        }

        public virtual void setWidth(int value)
        {
            _width = value;
        }

        public virtual void setHeight(int value)
        {
            _height = value;
        }

        public virtual string getViewId()
        {
            return _viewId;
        }

        public virtual void setViewId(string value)
        {
            _viewId = value;
        }

        public static string toJson(LayoutFrame layoutFrame)
        {
            return JsonSerializer.serializeObject(layoutFrame, new FrameSerializer());
        }

        public static LayoutFrame fromJson(string layoutFrameJson)
        {
            return (LayoutFrame)JsonSerializer.deserializeObject(layoutFrameJson, new FrameCreator(), new FrameDeserializer());
        }

        public virtual string toJson()
        {
            return toJson(this);
        }

        /// <summary>
        /// The returned frame is relative to the outer area's top-left corner. When all sizes are
        /// non-zero and the scale is neither Contain nor Cover, the result is the full outer area
        /// at 0,0.
        /// </summary>
        public static LayoutFrame getScaledFrame(LayoutScale scale, int outerWidth, int outerHeight, int innerWidth, int innerHeight)
        {
            int x = 0;
            int y = 0;
            int width = outerWidth;
            int height = outerHeight;
            // A zero size collapses its axis to zero length at the outer midpoint. For example,
            // outerWidth 100 with innerWidth 0 gives width 0 at x 50. The other axis keeps its
            // full outer extent unless it also has a zero size.
            if (outerWidth == 0 || outerHeight == 0 || innerWidth == 0 || innerHeight == 0)
            {
                if (outerWidth == 0 || innerWidth == 0)
                {
                    width = 0;
                    x = outerWidth / 2;
                }
                if (outerHeight == 0 || innerHeight == 0)
                {
                    height = 0;
                    y = outerHeight / 2;
                }
            }
            else if (Global.equals(scale, LayoutScale.Contain))
            {
                // Contain keeps the inner aspect ratio and fits it inside the outer area. Outer
                // 200x100 (ratio 2) with inner 100x100 (ratio 1) gives width 100 at x 50 and
                // height 100. Equal ratios keep the full outer area.
                float outerRatio = (float)outerWidth / (float)outerHeight;
                float innerRatio = (float)innerWidth / (float)innerHeight;
                if (outerRatio > innerRatio)
                {
                    // The int cast drops any fractional pixel.
                    width = (int)(outerHeight * innerRatio);
                    x = (outerWidth - width) / 2;
                }
                else if (outerRatio < innerRatio)
                {
                    height = (int)(outerWidth / innerRatio);
                    y = (outerHeight - height) / 2;
                }
            }
            else if (Global.equals(scale, LayoutScale.Cover))
            {
                // Cover keeps the inner aspect ratio but fills the outer area, so it can overhang
                // with a negative offset. Outer 200x100 with inner 100x100 gives width 200 and
                // height 200 at y -50.
                float outerRatio = (float)outerWidth / (float)outerHeight;
                float innerRatio = (float)innerWidth / (float)innerHeight;
                if (outerRatio < innerRatio)
                {
                    width = (int)(outerHeight * innerRatio);
                    x = (outerWidth - width) / 2;
                }
                else if (outerRatio > innerRatio)
                {
                    height = (int)(outerWidth / innerRatio);
                    y = (outerHeight - height) / 2;
                }
            }
            return new LayoutFrame(x, y, width, height);
        }

        public virtual bool isEquivalent(LayoutFrame layoutFrame)
        {
            // View ids are not compared, so frames with different view ids can still be
            // equivalent.
            return layoutFrame.getX() == getX() && layoutFrame.getY() == getY() && layoutFrame.getWidth() == getWidth() && layoutFrame.getHeight() == getHeight();
        }

        internal sealed class FrameCreator : java.lang.Object, IFunction0
        {
            internal FrameCreator()
            {
            }

            public LayoutFrame invoke()
            {
                return new LayoutFrame();
            }

            object IFunction0.invoke()
            {
                return invoke();
            }
        }

        internal sealed class FrameDeserializer : java.lang.Object, IAction3
        {
            internal FrameDeserializer()
            {
            }

            /// <summary>
            /// Called with one key and its value text at a time. It accepts the short keys w and h
            /// as well as width and height. A null key or an unrecognised key leaves the frame
            /// unchanged.
            /// </summary>
            public void invoke(LayoutFrame rectangle, string key, string valueJson)
            {
                if (key != null)
                {
                    if (Global.equals(key, "x"))
                    {
                        rectangle.setX(ParseAssistant.parseIntegerValue(valueJson));
                    }
                    else if (Global.equals(key, "y"))
                    {
                        rectangle.setY(ParseAssistant.parseIntegerValue(valueJson));
                    }
                    else if (Global.equals(key, "w") || Global.equals(key, "width"))
                    {
                        rectangle.setWidth(ParseAssistant.parseIntegerValue(valueJson));
                    }
                    else if (Global.equals(key, "h") || Global.equals(key, "height"))
                    {
                        rectangle.setHeight(ParseAssistant.parseIntegerValue(valueJson));
                    }
                }
            }

            void IAction3.invoke(object obj1, object obj2, object obj3)
            {
                invoke((LayoutFrame)obj1, (string)obj2, (string)obj3);
            }
        }

        internal sealed class FrameSerializer : java.lang.Object, IAction2
        {
            internal FrameSerializer()
            {
            }

            public void invoke(LayoutFrame r, java.util.HashMap jsonObject)
            {
                // Writes the long names width and height, which FrameDeserializer also accepts, so
                // the geometry reads back through fromJson.
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "x", IntegerExtensions.toString(java.lang.Integer.valueOf(r.getX())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "y", IntegerExtensions.toString(java.lang.Integer.valueOf(r.getY())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "width", IntegerExtensions.toString(java.lang.Integer.valueOf(r.getWidth())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "height", IntegerExtensions.toString(java.lang.Integer.valueOf(r.getHeight())));
            }

            void IAction2.invoke(object obj1, object obj2)
            {
                invoke((LayoutFrame)obj1, (java.util.HashMap)obj2);
            }
        }
    }
}
