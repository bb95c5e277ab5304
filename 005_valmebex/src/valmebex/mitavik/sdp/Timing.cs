/*
 * Represents an SDP timing line of the form t=start stop, holding both times as doubles. parse
 * reads the two space-separated fields after the prefix and toString writes them back; a zero on
 * either side is handled as the literal 0 in both directions.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        namespace sdp
        {
            public class Timing : java.lang.Object
            {
                private double _startTime;

                private double _stopTime;

                public Timing()
                {
                    // Both times start at zero; 0.0f is a float literal widened to double.
                    setStartTime(0.0f);
                    setStopTime(0.0f);
                }

                public static Timing parse(string s)
                {
                    // The first two characters are dropped without checking, so s must begin with
                    // a two-character prefix such as the t= that toString writes.
                    s = java.lang.String.instancehelper_substring(s, 2);
                    // At least two space-separated fields are needed; with fewer, reading fields[1]
                    // throws.
                    String[] fields = StringExtensions.split((System.String)(object)s, new char[] {
                                ' '
                            });
                    double startTime = 0.0f;

                    // A field that is exactly "0" keeps 0 without calling the parser; any other
                    // text goes to parseDoubleValue, and fields after the second are ignored.
                    // Example: t=0 0 gives start 0 and stop 0, and toString turns that back into
                    // t=0 0.
                    if (!Global.equals((System.Object) fields[0], (System.Object) "0"))
                    {
                        startTime = ParseAssistant.parseDoubleValue((System.String)(object)fields[0]);
                    }

                    double stopTime = 0.0f;

                    if (!Global.equals((System.Object) fields[1], (System.Object) "0"))
                    {
                        stopTime = ParseAssistant.parseDoubleValue((System.String)(object)fields[1]);
                    }

                    // The result is built with the parameterless constructor and both times set,
                    // so it matches what the two-argument constructor would produce.
                    Timing result = new Timing();
                    result.setStartTime(startTime);
                    result.setStopTime(stopTime);
                    return result;
                }

                public override System.String toString()
                {
                    java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
                    valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, "t=");

                    // A zero time is written as the literal 0, the same form parse treats
                    // specially; other values are formatted by DoubleExtensions.toString.
                    if ((double) getStartTime() != 0.0f)
                    {
                        valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, valmebex.mitavik.DoubleExtensions.toString(java.lang.Double.valueOf((double)getStartTime())));
                    }
                    else
                    {
                        valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, "0");
                    }

                    valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, " ");

                    if ((double) getStopTime() != 0.0f)
                    {
                        valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, valmebex.mitavik.DoubleExtensions.toString(java.lang.Double.valueOf((double)getStopTime())));
                    }
                    else
                    {
                        valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, "0");
                    }

                    return (System.String) stringBuilder.toString();
                }

                public virtual void setStartTime(double value)
                {
                    _startTime = (double) value;
                }

                public virtual void setStopTime(double value)
                {
                    _stopTime = (double) value;
                }

                public virtual double getStartTime()
                {
                    return (double) _startTime;
                }

                public virtual double getStopTime()
                {
                    return (double) _stopTime;
                }

                /// <summary>
                /// Sets both times directly, with no text parsing and no special case for zero.
                /// </summary>
                public Timing(double startTime, double stopTime)
                {
                    setStartTime((double) startTime);
                    setStopTime((double) stopTime);
                }
            }
        }
    }
}
