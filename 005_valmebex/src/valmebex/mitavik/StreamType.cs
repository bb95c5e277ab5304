/*
 * Defines five stream-type constants as a java.lang.Enum subclass with assigned values 1 to 5.
 * They are built once in the static constructor and indexed by assigned value. StreamStats uses
 * these constants when reading and writing its "type" property.
 */
namespace valmebex.mitavik
{
    using System;

    [Serializable]
    public sealed class StreamType : java.lang.Enum
    {
        // The getter form callers use for the constants below.
        public static StreamType getAudio() => Audio;
        public static StreamType getVideo() => Video;
        public static StreamType getApplication() => Application;

        private static StreamType audioType;
        private static StreamType videoType;
        private static StreamType applicationType;
        private static StreamType messageType;
        private static StreamType textType;
        private static StreamType[] allValues;
        private static java.util.Map lookup;

        /// <summary>
        /// Assigned value, always the ordinal plus one here, so Message has ordinal 3 and value 4.
        /// </summary>
        private readonly int value;

        private StreamType(string name, int ordinal, int value) : base(name, ordinal)
        {
            this.value = value;
        }

        static StreamType()
        {
            audioType = new StreamType("Audio", 0, 1);
            videoType = new StreamType("Video", 1, 2);
            applicationType = new StreamType("Application", 2, 3);
            messageType = new StreamType("Message", 3, 4);
            textType = new StreamType("Text", 4, 5);
            // Fixes the order that values() returns, and must be filled before the loop below
            // indexes it.
            allValues = new StreamType[] { audioType, videoType, applicationType, messageType, textType };
            lookup = new java.util.HashMap();
            foreach (StreamType type in allValues)
            {
                lookup.put(java.lang.Integer.valueOf(type.getAssignedValue()), type);
            }
        }

        public static StreamType Audio
        {
            get { return audioType; }
        }

        public static StreamType Video
        {
            get { return videoType; }
        }

        public static StreamType Application
        {
            get { return applicationType; }
        }

        public static StreamType Message
        {
            get { return messageType; }
        }

        public static StreamType Text
        {
            get { return textType; }
        }

        public int getAssignedValue()
        {
            return value;
        }

        public static StreamType[] values()
        {
            // Shallow copy of the shared array, so callers can't change what later calls return.
            return (StreamType[]) allValues.Clone();
        }

        public static StreamType valueOf(string name)
        {
            return (StreamType) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<StreamType>.Value, name);
        }

        public static StreamType getByAssignedValue(int value)
        {
            // Returns null for values outside 1 to 5; 3 gives Application.
            return (StreamType) lookup.get(java.lang.Integer.valueOf(value));
        }
    }
}
