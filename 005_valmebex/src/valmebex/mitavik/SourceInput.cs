/*
 * Holds an input's id and name and converts the object to and from JSON through the shared
 * JsonSerializer. For parsing, the serializer gets an empty instance from SourceInputCreator,
 * which uses the private constructor, and fills it through SourceInputPropertyReader, which
 * receives each key with its raw JSON value. For writing, SourceInputPropertyWriter copies the set
 * properties into the serializer's map. The array methods reuse the single-object methods through
 * FromJsonFunction and ToJsonFunction.
 */
namespace valmebex.mitavik
{
    public class SourceInput : java.lang.Object
    {
        private string _id;
        public virtual string getId()
        {
            return _id;
        }

        public virtual void setId(string value)
        {
            _id = value;
        }

        private string _name;
        public virtual string getName()
        {
            return _name;
        }

        public virtual void setName(string value)
        {
            _name = value;
        }

        /// <summary>
        /// Constructs a source input.
        /// </summary>
        /// <param name="idValue">The unique ID of this input as defined by the camera.</param>
        /// <param name="name">The name of this input.</param>
        public SourceInput(string idValue, string name)
        {
            setId(idValue);
            setName(name);
        }

        /// <summary>
        /// The parameterless constructor is private, so outside code can only get an instance with
        /// id and name still null through the JSON creator.
        /// </summary>
        private SourceInput()
        {
        }

        public static SourceInput fromJson(string sourceInputJson)
        {
            return (SourceInput)JsonSerializer.deserializeObject(sourceInputJson, new SourceInputCreator(), new SourceInputPropertyReader());
        }

        internal sealed class SourceInputCreator : java.lang.Object, IFunction0
        {
            public SourceInput invoke()
            {
                return new SourceInput();
            }

            object IFunction0.invoke()
            {
                return invoke();
            }
        }

        internal sealed class SourceInputPropertyReader : java.lang.Object, IAction3
        {
            public void invoke(SourceInput obj, string key, string valueJson)
            {
                switch (key)
                {
                    // Only "id" and "name" are read. Any other key falls through the switch and is
                    // ignored, and a key missing from the JSON leaves its property null.
                    case "id":
                    {
                        obj.setId(JsonSerializer.deserializeString(valueJson));
                        break;
                    }
                    case "name":
                    {
                        obj.setName(JsonSerializer.deserializeString(valueJson));
                        break;
                    }
                }
            }

            /// <summary>
            /// This is the untyped entry point, and its casts throw InvalidCastException if it is
            /// passed other types.
            /// </summary>
            public void invoke(object obj1, object obj2, object obj3)
            {
                invoke((SourceInput)obj1, (string)obj2, (string)obj3);
            }
        }

        public static SourceInput[] fromJsonArray(string sourceInputsJson)
        {
            java.util.ArrayList l = JsonSerializer.deserializeObjectArray(sourceInputsJson, new FromJsonFunction());
            // A null list from the serializer is returned as null, not as an empty array.
            if (l == null)
            {
                return null;
            }
            return (SourceInput[])l.toArray(new SourceInput[0]);
        }

        internal sealed class FromJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            public SourceInput invoke(string sourceInputJson)
            {
                return SourceInput.fromJson(sourceInputJson);
            }

            public string getId()
            {
                return "fm.mitavik.SourceInput.fromJson";
            }

            public object invoke(object obj)
            {
                return invoke((string)obj);
            }
        }

        public virtual string toJson()
        {
            return toJson(this);
        }

        public static string toJson(SourceInput sourceInput)
        {
            return JsonSerializer.serializeObject(sourceInput, new SourceInputPropertyWriter());
        }

        internal sealed class SourceInputPropertyWriter : java.lang.Object, IAction2
        {
            public void invoke(SourceInput obj, java.util.HashMap jsonObject)
            {
                // Null properties are left out of the JSON entirely, so parsing that output
                // restores them as null.
                if (obj.getId() != null)
                {
                    HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "id", JsonSerializer.serializeString(obj.getId()));
                }
                if (obj.getName() != null)
                {
                    HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "name", JsonSerializer.serializeString(obj.getName()));
                }
            }

            public void invoke(object obj1, object obj2)
            {
                invoke((SourceInput)obj1, (java.util.HashMap)obj2);
            }
        }

        public static string toJsonArray(SourceInput[] sourceInputs)
        {
            return JsonSerializer.serializeObjectArray(sourceInputs, new ToJsonFunction());
        }

        internal sealed class ToJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            public string invoke(SourceInput sourceInput)
            {
                return SourceInput.toJson(sourceInput);
            }

            public string getId()
            {
                return "fm.mitavik.SourceInput.toJson";
            }

            public object invoke(object obj)
            {
                return invoke((SourceInput)obj);
            }
        }

        public override string toString()
        {
            // Returns only the name, which is null when no name was set.
            return getName();
        }
    }
}
