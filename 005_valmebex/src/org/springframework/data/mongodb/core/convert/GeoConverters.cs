/*
 * Supplies the converters that map Spring Data geo shapes, geo commands and GeoJSON objects to and
 * from BSON documents, plus the helpers those converters share. Each converter is a nested
 * singleton. It is reached through a getter on its static INSTANCE field that is bound on first
 * use, and getConvertersToRegister gathers all of them into one list. Reading GeoJSON goes through
 * toGenericGeoJson, which picks a function from the converters map by the document's type field.
 * toListOfPoint, toGeoJsonPolygon and toPrimitiveDoubleValue turn raw coordinate lists into points
 * and doubles. Spring's Assert and NumberUtils and the converter-backed Function factories are
 * linked on first use and cached in static fields.
 */
namespace org.springframework.data.mongodb.core.convert
{
    // Marks each nested converter type as an inner class of GeoConverters by its $-qualified
    // binary name. The 22 entries are the same types whose singletons getConvertersToRegister
    // collects.
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonConvert" +
        "er")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonGeometry" +
        "CollectionConverter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiLine" +
        "StringConverter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiPoint" +
        "Converter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonLineString" +
        "Converter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiPolygo" +
        "nConverter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPolygonCon" +
        "verter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPointConve" +
        "rter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonPolygonToDocumentCon" +
        "verter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonPointToDocumentConv" +
        "erter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonToDocumentConverte" +
        "r")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$GeoCommandToDocumentConve" +
        "rter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToPolygonConverter" +
        "")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$PolygonToDocumentConverter" +
        "")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToSphereConverter" +
        "")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$SphereToDocumentConverter" +
        "")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToCircleConverter" +
        "")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$CircleToDocumentConverter" +
        "")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToBoxConverter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$BoxToDocumentConverter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$PointToDocumentConverter")]
    [global::IKVM.Attributes.NonNestedInnerClassAttribute("org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToPointConverter")]
    internal abstract class GeoConverters : global::java.lang.Object
    {
        // Standard JVM method-handle reference kind 2, which reads a static field. Each converter
        // accessor uses it to fetch the nested class's INSTANCE field.
        private const int RefGetStatic = 2;
        // Reference kind 5 invokes a virtual method. Each FunctionSite uses it for the handle to a
        // converter's convert(Document) method, which is bound into a Function.
        private const int RefInvokeVirtual = 5;
        // Reference kind 6 invokes a static method. It resolves Spring's Assert.isInstanceOf
        // overloads and NumberUtils.convertNumberToTargetClass.
        private const int RefInvokeStatic = 6;

        // Lookup table for toGenericGeoJson, keyed by the GeoJSON type name read from a document's
        // type field. Each value is used as a com.mongodb.Function from Document to GeoJson. A
        // name with no entry makes toGenericGeoJson throw IllegalArgumentException.
        private static global::java.util.Map /* <String, Function<Document,GeoJson<?>>> */ converters;
        // This getter and those declared below start null. Each is filled by its matching
        // *Instance accessor on the first call, and later calls reuse the stored getter for that
        // converter's INSTANCE field.
        internal static global::IKVM.Runtime.MH<object> boxToDocumentConverterGetter;
        [global::System.Runtime.CompilerServices.SpecialName()]
        private static global::ikvm.@internal.CallerID callerId;
        internal static global::IKVM.Runtime.MH<object> polygonToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> circleToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> sphereToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToBoxConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToPolygonConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToCircleConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToSphereConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToPointConverterGetter;
        internal static global::IKVM.Runtime.MH<object> pointToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> geoCommandToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> geoJsonToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> geoJsonPointToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> geoJsonPolygonToDocumentConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonPointConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonPolygonConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonLineStringConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonMultiLineStringConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonMultiPointConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonMultiPolygonConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonGeometryCollectionConverterGetter;
        internal static global::IKVM.Runtime.MH<object> documentToGeoJsonConverterGetter;
        // Handles to Spring's Assert.isInstanceOf overloads, one without a message and one with,
        // and to NumberUtils.convertNumberToTargetClass. Each is resolved the first time its
        // wrapper method of the same purpose runs.
        internal static global::IKVM.Runtime.MHV<global::java.lang.Class, object> assertIsInstanceOfHandle;
        internal static global::IKVM.Runtime.MHV<global::java.lang.Class, object, string> assertIsInstanceOfWithMessageHandle;
        internal static global::IKVM.Runtime.MH<global::java.lang.Number, global::java.lang.Class, global::java.lang.Number> convertNumberToTargetClassHandle;
        // Handles to each GeoJSON converter's convert(Document) method. The matching FunctionSite
        // bootstrap passes these fields by ref to DynamicLoadMethodHandle, which fills them with
        // the loaded handle.
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonPointConvertHandle;
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonMultiPointConvertHandle;
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonLineStringConvertHandle;
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonMultiLineStringConvertHandle;
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonPolygonConvertHandle;
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonMultiPolygonConvertHandle;
        internal static global::java.lang.invoke.MethodHandle documentToGeoJsonGeometryCollectionConvertHandle;

        // Has an empty body. NoInlining keeps each call a real call into this type rather than
        // letting it be folded away at the call site.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        protected internal static void ensureClassInitialized()
        {
        }

        // Returns a fixed-size list of 22 converter singletons, made with Arrays.asList, so add
        // and remove throw UnsupportedOperationException. Each element comes from its *Instance
        // accessor, which binds the INSTANCE getter on first call. Every value is cast to
        // java.lang.Enum, so an INSTANCE that is not an enum constant throws ClassCastException
        // here. The Signature attribute records the generic return type Collection<? extends
        // Object>.
        [global::IKVM.Attributes.Signature("()Ljava/util/Collection<+Ljava/lang/Object;>;")]
        [global::IKVM.Attributes.LineNumberTable(96)]
        public static global::java.util.Collection getConvertersToRegister()
        {
            // A fresh array is built on every call and wrapped without copying. Each call
            // therefore returns a new list, over the same singletons, in exactly the order written
            // here.
            return global::java.util.Arrays.asList((object[])new global::java.lang.Enum[]
            { (global::java.lang.Enum)boxToDocumentConverterInstance(), (global::java.lang.Enum)polygonToDocumentConverterInstance(), (global::java.lang.Enum)circleToDocumentConverterInstance(), (global::java.lang.Enum)sphereToDocumentConverterInstance(), (global::java.lang.Enum)documentToBoxConverterInstance(), (global::java.lang.Enum)documentToPolygonConverterInstance(), (global::java.lang.Enum)documentToCircleConverterInstance(), (global::java.lang.Enum)documentToSphereConverterInstance(), (global::java.lang.Enum)documentToPointConverterInstance(), (global::java.lang.Enum)pointToDocumentConverterInstance(), (global::java.lang.Enum)geoCommandToDocumentConverterInstance(), (global::java.lang.Enum)geoJsonToDocumentConverterInstance(), (global::java.lang.Enum)geoJsonPointToDocumentConverterInstance(), (global::java.lang.Enum)geoJsonPolygonToDocumentConverterInstance(), (global::java.lang.Enum)documentToGeoJsonPointConverterInstance(), (global::java.lang.Enum)documentToGeoJsonPolygonConverterInstance(), (global::java.lang.Enum)documentToGeoJsonLineStringConverterInstance(), (global::java.lang.Enum)documentToGeoJsonMultiLineStringConverterInstance(), (global::java.lang.Enum)documentToGeoJsonMultiPointConverterInstance(), (global::java.lang.Enum)documentToGeoJsonMultiPolygonConverterInstance(), (global::java.lang.Enum)documentToGeoJsonGeometryCollectionConverterInstance(), (global::java.lang.Enum)documentToGeoJsonConverterInstance() }
              );
        }

        // Dispatches a GeoJSON document to the function registered for its type. For a document
        // like {type: "Point", coordinates: [1, 2]}, name is "Point", and whatever the function
        // mapped under "Point" returns is the result. Nested converters reach this private method
        // through accessToGenericGeoJson.
        private static global::org.springframework.data.mongodb.core.geo.GeoJson toGenericGeoJson(global::org.bson.Document source)
        {
            // Document.get(key, Class) casts the stored value to String. A non-string type field
            // throws ClassCastException, while a missing type key yields null.
            string name = (string)((global::org.bson.Document)source).get("type", global::ikvm.@internal.ClassLiteral<global::java.lang.String>.Value);
            // A null name skips the map lookup and falls through to the exception below.
            if (name != null)
            {
                // A type name with no entry gives null from Map.get and also falls through to the
                // exception.
                global::com.mongodb.Function converter = (global::com.mongodb.Function)converters.get(name);
                if (converter != null)
                {
                    // The function's result is cast to GeoJson, so a function returning anything
                    // else throws ClassCastException.
                    return (global::org.springframework.data.mongodb.core.geo.GeoJson)((global::com.mongodb.Function)converter).apply(source);
                }
            }
            // String.format renders a null name as the text null, giving "No converter found
            // capable of converting GeoJson type null." for a document without a type.
            string message = global::java.lang.String.format("No converter found capable of converting GeoJson type %s.", new object[] { name });
            // Both a missing type and an unmapped type end here as IllegalArgumentException
            // carrying the formatted message.
            throw new global::java.lang.IllegalArgumentException(message);
        }

        // Turns one coordinate value into a primitive double. Assert.isInstanceOf first rejects
        // anything that is not a Number, null included, with IllegalArgumentException carrying the
        // given message. NumberUtils then converts the number to Double. An Integer 3 gives 3.0,
        // and a Double 2.5 passes through as 2.5.
        private static double toPrimitiveDoubleValue(object value)
        {
            assertIsInstanceOf(global::ikvm.@internal.ClassLiteral<global::java.lang.Number>.Value, value, "Argument must be a Number.");
            // convertNumberToTargetClass is declared to return Number, so the cast to Double
            // relies on it returning the requested Double class before doubleValue unboxes it.
            return ((global::java.lang.Double)convertNumberToTargetClass((global::java.lang.Number)value, global::ikvm.@internal.ClassLiteral<global::java.lang.Double>.Value)).doubleValue();
        }

        // Builds GeoJsonPoints from a list of coordinate pairs and keeps their order. For [[1, 2],
        // [3, 4]] the result holds points (1.0, 2.0) and (3.0, 4.0). An empty input gives an empty
        // list. A null input fails at the size call with NullPointerException.
        internal static global::java.util.List toListOfPoint(global::java.util.List listOfCoordinatePairs)
        {
            // Presized to the input count, since the loop adds exactly one point per pair.
            global::java.util.ArrayList points = new global::java.util.ArrayList(((global::java.util.List)listOfCoordinatePairs).size());
            for (global::java.util.Iterator iterator = ((global::java.util.List)listOfCoordinatePairs).iterator(); ((global::java.util.Iterator)iterator).hasNext(); )
            {
                object coordinatePair = ((global::java.util.Iterator)iterator).next();
                // Each element must itself be a List. Otherwise Assert.isInstanceOf throws
                // IllegalArgumentException, here without a custom message.
                assertIsInstanceOf(global::ikvm.@internal.ClassLiteral<global::java.util.List>.Value, coordinatePair);
                // Index 0 is read as x and index 1 as y, and values past index 1 are not read. A
                // pair with fewer than two entries makes List.get throw IndexOutOfBoundsException.
                // Each value goes through toPrimitiveDoubleValue, so a non-number coordinate fails
                // there.
                global::java.util.List coordinates = (global::java.util.List)coordinatePair;
                ((global::java.util.List)points).add((object)new global::org.springframework.data.mongodb.core.geo.GeoJsonPoint(toPrimitiveDoubleValue(((global::java.util.List)coordinates).get(0)), toPrimitiveDoubleValue(((global::java.util.List)coordinates).get(1))));
            }
            return points;
        }

        // Private, and the class is abstract, so GeoConverters cannot be created from outside. It
        // only serves its static members and nested types.
        private GeoConverters()
        {
        }

        // Flattens a Point into [x, y] as boxed Doubles, the same pair layout toListOfPoint reads
        // back. For example, Point(3, 4) gives [3.0, 4.0]. Arrays.asList makes the list
        // fixed-size, so callers cannot append to it.
        [global::IKVM.Attributes.Signature("(Lorg/springframework/data/geo/Point;)Ljava/util/List<Ljava/lang/Double;>;")]
        [global::IKVM.Attributes.LineNumberTable(808)]
        internal static global::java.util.List toList(global::org.springframework.data.geo.Point point)
        {
            return global::java.util.Arrays.asList((object[])new global::java.lang.Double[]
            { global::java.lang.Double.valueOf(point.getX()), global::java.lang.Double.valueOf(point.getY()) }
              );
        }

        // Reads a list of rings. Element 0 becomes the outer ring, and element 1, when present,
        // becomes an inner ring through withInnerRing. Each ring goes through toListOfPoint, so
        // every ring must be a list of [x, y] pairs. For [[[0,0],[1,0],[1,1],[0,0]]], only the
        // outer ring is built.
        [global::IKVM.Attributes.Signature("(Ljava/util/List<*>;)Lorg/springframework/data/mongodb/core/geo/GeoJsonPolygon;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        { 158, 187, 66, 120 })]
        internal static global::org.springframework.data.mongodb.core.geo.GeoJsonPolygon toGeoJsonPolygon(global::java.util.List dbList)
        {
            // An empty dbList fails here with IndexOutOfBoundsException. Element 0 must be a List,
            // or the cast throws ClassCastException.
            global::org.springframework.data.mongodb.core.geo.GeoJsonPolygon geoJsonPolygon = new global::org.springframework.data.mongodb.core.geo.GeoJsonPolygon(toListOfPoint((global::java.util.List)((global::java.util.List)dbList).get(0)));
            // With size 1 or less, the outer-ring polygon is returned as built. Otherwise the
            // polygon returned by withInnerRing is used. Only index 1 is read, so rings at index 2
            // and beyond do not reach the result.
            return ((global::java.util.List)dbList).size() <= 1 ? geoJsonPolygon : ((global::org.springframework.data.mongodb.core.geo.GeoJsonPolygon)geoJsonPolygon).withInnerRing(toListOfPoint((global::java.util.List)((global::java.util.List)dbList).get(1)));
        }

        // Package-visible bridge that lets the nested converters call the private
        // toPrimitiveDoubleValue. It adds no behaviour of its own.
        internal static double accessToPrimitiveDoubleValue(object x0)
        {
            return toPrimitiveDoubleValue(x0);
        }

        // Package-visible bridge to the private toGenericGeoJson. Exceptions from the type lookup
        // pass straight through to the nested caller.
        internal static global::org.springframework.data.mongodb.core.geo.GeoJson accessToGenericGeoJson(global::org.bson.Document x0)
        {
            return toGenericGeoJson(x0);
        }

        // Fetches BoxToDocumentConverter.INSTANCE. The first call binds a getter for that static
        // field (reference kind 2) on behalf of GeoConverters and stores it. Later calls only
        // invoke the stored getter. Every accessor below follows this pattern and differs only in
        // the nested class and field it names.
        internal static object boxToDocumentConverterInstance()
        {
            // If the nested class or its INSTANCE field cannot be resolved,
            // DynamicBinderMemberLookup throws before the assignment. The field then stays null,
            // so the next call tries the lookup again. The null check is not locked, so racing
            // threads may each bind a getter for the same field.
            if (boxToDocumentConverterGetter == null) boxToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$BoxToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$BoxToDocumentConverter;", getCallerId());
            return boxToDocumentConverterGetter();
        }

        // Creates the single GeoConvertersCallerID on first request and returns it afterwards.
        // Whichever accessor, helper or bootstrap runs first triggers the creation.
        internal static global::ikvm.@internal.CallerID getCallerId()
        {
            if (callerId == null) callerId = new GeoConvertersCallerID();
            return callerId;
        }

        // Fetches PolygonToDocumentConverter.INSTANCE through a getter bound on the first call and
        // cached in polygonToDocumentConverterGetter.
        internal static object polygonToDocumentConverterInstance()
        {
            if (polygonToDocumentConverterGetter == null) polygonToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$PolygonToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$PolygonToDocumentConverter;", getCallerId());
            return polygonToDocumentConverterGetter();
        }

        // Fetches CircleToDocumentConverter.INSTANCE. The getter is bound once and then reused, so
        // each later call returns the value of that static field.
        internal static object circleToDocumentConverterInstance()
        {
            if (circleToDocumentConverterGetter == null) circleToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$CircleToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$CircleToDocumentConverter;", getCallerId());
            return circleToDocumentConverterGetter();
        }

        // Fetches SphereToDocumentConverter.INSTANCE, with the getter resolved through getCallerId
        // on first use.
        internal static object sphereToDocumentConverterInstance()
        {
            if (sphereToDocumentConverterGetter == null) sphereToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$SphereToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$SphereToDocumentConverter;", getCallerId());
            return sphereToDocumentConverterGetter();
        }

        // Fetches DocumentToBoxConverter.INSTANCE, the read-side counterpart of the box converter
        // returned by boxToDocumentConverterInstance.
        internal static object documentToBoxConverterInstance()
        {
            if (documentToBoxConverterGetter == null) documentToBoxConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToBoxConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToBoxConverter;", getCallerId());
            return documentToBoxConverterGetter();
        }

        // Fetches DocumentToPolygonConverter.INSTANCE, with the same first-call binding and cached
        // getter as the accessors above.
        internal static object documentToPolygonConverterInstance()
        {
            if (documentToPolygonConverterGetter == null) documentToPolygonConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToPolygonConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToPolygonConverter;", getCallerId());
            return documentToPolygonConverterGetter();
        }

        // Fetches DocumentToCircleConverter.INSTANCE. A lookup failure leaves
        // documentToCircleConverterGetter null, so the next call retries.
        internal static object documentToCircleConverterInstance()
        {
            if (documentToCircleConverterGetter == null) documentToCircleConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToCircleConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToCircleConverter;", getCallerId());
            return documentToCircleConverterGetter();
        }

        // Fetches DocumentToSphereConverter.INSTANCE through its own cached getter, which is
        // independent of the circle getters.
        internal static object documentToSphereConverterInstance()
        {
            if (documentToSphereConverterGetter == null) documentToSphereConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToSphereConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToSphereConverter;", getCallerId());
            return documentToSphereConverterGetter();
        }

        // Fetches DocumentToPointConverter.INSTANCE. The field descriptor names the same nested
        // class as the owner, so the field must have that class's type.
        internal static object documentToPointConverterInstance()
        {
            if (documentToPointConverterGetter == null) documentToPointConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToPointConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToPointConverter;", getCallerId());
            return documentToPointConverterGetter();
        }

        // Fetches PointToDocumentConverter.INSTANCE, bound by static-field reference kind 2 like
        // every accessor here.
        internal static object pointToDocumentConverterInstance()
        {
            if (pointToDocumentConverterGetter == null) pointToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$PointToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$PointToDocumentConverter;", getCallerId());
            return pointToDocumentConverterGetter();
        }

        // Fetches GeoCommandToDocumentConverter.INSTANCE. The descriptor is split over two
        // literals, which concatenate into one type descriptor.
        internal static object geoCommandToDocumentConverterInstance()
        {
            if (geoCommandToDocumentConverterGetter == null) geoCommandToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$GeoCommandToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$GeoCommandToDocumentConve" +
                "rter;", getCallerId());
            return geoCommandToDocumentConverterGetter();
        }

        // Fetches GeoJsonToDocumentConverter.INSTANCE, the general GeoJSON-to-document converter
        // in the registered list.
        internal static object geoJsonToDocumentConverterInstance()
        {
            if (geoJsonToDocumentConverterGetter == null) geoJsonToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonToDocumentConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonToDocumentConverter;", getCallerId());
            return geoJsonToDocumentConverterGetter();
        }

        // Fetches GeoJsonPointToDocumentConverter.INSTANCE. Both the class name and the descriptor
        // are split literals that join into the full names.
        internal static object geoJsonPointToDocumentConverterInstance()
        {
            if (geoJsonPointToDocumentConverterGetter == null) geoJsonPointToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonPointToDocumentConv" +
                "erter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonPointToDocumentConv" +
                "erter;", getCallerId());
            return geoJsonPointToDocumentConverterGetter();
        }

        // Fetches GeoJsonPolygonToDocumentConverter.INSTANCE, with its getter cached in
        // geoJsonPolygonToDocumentConverterGetter after the first call.
        internal static object geoJsonPolygonToDocumentConverterInstance()
        {
            if (geoJsonPolygonToDocumentConverterGetter == null) geoJsonPolygonToDocumentConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonPolygonToDocumentCo" +
                "nverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$GeoJsonPolygonToDocumentCo" +
                "nverter;", getCallerId());
            return geoJsonPolygonToDocumentConverterGetter();
        }

        // Fetches DocumentToGeoJsonPointConverter.INSTANCE. The resulting object is also the
        // receiver that DocumentToGeoJsonPointFunctionSite binds into a Function.
        internal static object documentToGeoJsonPointConverterInstance()
        {
            if (documentToGeoJsonPointConverterGetter == null) documentToGeoJsonPointConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPointConv" +
                "erter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPointConv" +
                "erter;", getCallerId());
            return documentToGeoJsonPointConverterGetter();
        }

        // Fetches DocumentToGeoJsonPolygonConverter.INSTANCE, the read-side polygon converter
        // whose convert method DocumentToGeoJsonPolygonFunctionSite binds.
        internal static object documentToGeoJsonPolygonConverterInstance()
        {
            if (documentToGeoJsonPolygonConverterGetter == null) documentToGeoJsonPolygonConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPolygonCo" +
                "nverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPolygonCo" +
                "nverter;", getCallerId());
            return documentToGeoJsonPolygonConverterGetter();
        }

        // Fetches DocumentToGeoJsonLineStringConverter.INSTANCE, which pairs with
        // DocumentToGeoJsonLineStringFunctionSite.
        internal static object documentToGeoJsonLineStringConverterInstance()
        {
            if (documentToGeoJsonLineStringConverterGetter == null) documentToGeoJsonLineStringConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonLineStringCo" +
                "nverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonLineStringCo" +
                "nverter;", getCallerId());
            return documentToGeoJsonLineStringConverterGetter();
        }

        // Fetches DocumentToGeoJsonMultiLineStringConverter.INSTANCE, bound once and reused like
        // the other getters.
        internal static object documentToGeoJsonMultiLineStringConverterInstance()
        {
            if (documentToGeoJsonMultiLineStringConverterGetter == null) documentToGeoJsonMultiLineStringConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiLineSt" +
                "ringConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiLineSt" +
                "ringConverter;", getCallerId());
            return documentToGeoJsonMultiLineStringConverterGetter();
        }

        // Fetches DocumentToGeoJsonMultiPointConverter.INSTANCE, the receiver type used by
        // DocumentToGeoJsonMultiPointFunctionSite.
        internal static object documentToGeoJsonMultiPointConverterInstance()
        {
            if (documentToGeoJsonMultiPointConverterGetter == null) documentToGeoJsonMultiPointConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiPointCo" +
                "nverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiPointCo" +
                "nverter;", getCallerId());
            return documentToGeoJsonMultiPointConverterGetter();
        }

        // Fetches DocumentToGeoJsonMultiPolygonConverter.INSTANCE, with the first-call binding
        // cached in its own field.
        internal static object documentToGeoJsonMultiPolygonConverterInstance()
        {
            if (documentToGeoJsonMultiPolygonConverterGetter == null) documentToGeoJsonMultiPolygonConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiPolygonCo" +
                "nverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMultiPolygonCo" +
                "nverter;", getCallerId());
            return documentToGeoJsonMultiPolygonConverterGetter();
        }

        // Fetches DocumentToGeoJsonGeometryCollectionConverter.INSTANCE, the converter bound by
        // DocumentToGeoJsonGeometryCollectionFunctionSite.
        internal static object documentToGeoJsonGeometryCollectionConverterInstance()
        {
            if (documentToGeoJsonGeometryCollectionConverterGetter == null) documentToGeoJsonGeometryCollectionConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonGeometryColl" +
                "ectionConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonGeometryColl" +
                "ectionConverter;", getCallerId());
            return documentToGeoJsonGeometryCollectionConverterGetter();
        }

        // Fetches DocumentToGeoJsonConverter.INSTANCE, the last entry in the list
        // getConvertersToRegister returns.
        internal static object documentToGeoJsonConverterInstance()
        {
            if (documentToGeoJsonConverterGetter == null) documentToGeoJsonConverterGetter = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<object>>(RefGetStatic, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonConverter", "INSTANCE", "Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonConverter;", getCallerId());
            return documentToGeoJsonConverterGetter();
        }

        // Delegates to Spring's Assert.isInstanceOf(Class, Object), resolved as a static method
        // (reference kind 6) on first use. It returns normally when b is an instance of a and
        // throws IllegalArgumentException otherwise, including when b is null.
        internal static void assertIsInstanceOf(global::java.lang.Class a, object b)
        {
            if (assertIsInstanceOfHandle == null) assertIsInstanceOfHandle = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MHV<global::java.lang.Class, object>>(RefInvokeStatic, "org.springframework.util.Assert", "isInstanceOf", "(Ljava.lang.Class;Ljava.lang.Object;)V", getCallerId());
            assertIsInstanceOfHandle(a, b);
        }

        // Same check through the three-argument overload, with c supplied as the message text for
        // a failure. toPrimitiveDoubleValue passes "Argument must be a Number." here.
        internal static void assertIsInstanceOf(global::java.lang.Class a, object b, string c)
        {
            if (assertIsInstanceOfWithMessageHandle == null) assertIsInstanceOfWithMessageHandle = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MHV<global::java.lang.Class, object, string>>(RefInvokeStatic, "org.springframework.util.Assert", "isInstanceOf", "(Ljava.lang.Class;Ljava.lang.Object;Ljava.lang.String;)V", getCallerId());
            assertIsInstanceOfWithMessageHandle(a, b, c);
        }

        // Delegates to NumberUtils.convertNumberToTargetClass, resolved once and then reused. It
        // returns a Number of the class given in b, and toPrimitiveDoubleValue asks for Double.
        internal static global::java.lang.Number convertNumberToTargetClass(global::java.lang.Number a, global::java.lang.Class b)
        {
            if (convertNumberToTargetClassHandle == null) convertNumberToTargetClassHandle = global::IKVM.Runtime.ByteCodeHelper.DynamicBinderMemberLookup<global::IKVM.Runtime.MH<global::java.lang.Number, global::java.lang.Class, global::java.lang.Number>>(RefInvokeStatic, "org.springframework.util.NumberUtils", "convertNumberToTargetClass", "(Ljava.lang.Number;Ljava.lang.Class;)Ljava.lang.Number;", getCallerId());
            return convertNumberToTargetClassHandle(a, b);
        }

        // Holds no state. getCallerId creates and keeps one instance, and every lookup and link in
        // this class receives it.
        private sealed class GeoConvertersCallerID : global::ikvm.@internal.CallerID
        {
            internal GeoConvertersCallerID()
            {
            }
        }

        // Lazily links a call site that turns a DocumentToGeoJsonPointConverter into a
        // com.mongodb.Function. That Function's apply(document) calls the converter's
        // convert(document). The site starts out targeting BootstrapStub, which performs the
        // linking.
        private static class DocumentToGeoJsonPointFunctionSite
        {
            /// <summary>
            /// CreateBootstrap wraps BootstrapStub as the initial target. BootstrapStub later
            /// passes value by ref to DynamicLinkIndyCallSite for linking and then calls value's
            /// current target.
            /// </summary>
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            /// <summary>
            /// Called with the converter as a. It builds a call site through LambdaMetafactory,
            /// links value, and then invokes the linked target with a, so this first call also
            /// returns a Function.
            /// </summary>
            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    // The lookup is made for GeoConverters via getCallerId, which gives the
                    // metafactory its access context for the nested converter's convert method.
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    // apply is the single abstract method of com.mongodb.Function, which the
                    // produced object implements.
                    string name = "apply";
                    // Call-site type: it takes the converter and returns a Function, so the
                    // converter is captured as the receiver for every later apply.
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nPointConverter;)Lcom.mongodb.Function;", getCallerId());
                    // Passed to metafactory in the interface-method slot as the erased
                    // (Object)Object type of Function.apply. The ErasedFunctionType holder keeps
                    // one copy for all seven sites.
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // Handle to the converter's virtual convert(Document) returning GeoJsonPoint
                    // (reference kind 5). It is stored in documentToGeoJsonPointConvertHandle
                    // through the ref argument.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonPointConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPo" +
                        "intConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonPoint;", getCallerId());
                    // Passed in the instantiated-type slot as (Document)GeoJson. apply therefore
                    // casts its argument to Document, and the GeoJsonPoint result is returned as
                    // GeoJson.
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    // Set only after every preparation step has succeeded. An exception thrown
                    // before this point is rethrown at once, while one from metafactory is kept in
                    // linkError.
                    inTryBlock = true;
                    // Argument order follows metafactory's caller, name, invoked type, interface
                    // method type, implementation handle, and instantiated type.
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    // Failures in the lookup or in loading types and handles propagate to the
                    // caller. Only a metafactory failure is deferred to the linking step.
                    if (!inTryBlock) throw;
                }
                // Receives either the built call site or the deferred error and updates value
                // through the ref argument. When linkError is set, callSite is still null.
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nPointConverter;)Lcom.mongodb.Function;", getCallerId());
                // Runs the target now held by value with the converter, producing this first
                // call's Function.
                return value.GetTarget().Invoke(a);
            }
        }

        // Holder for the (Object)Object method type. It is loaded when the holder's static field
        // is first initialized and shared by all seven FunctionSite bootstraps.
        private static class ErasedFunctionType
        {
            internal static readonly global::java.lang.invoke.MethodType value = global::IKVM.Runtime.ByteCodeHelper.LoadMethodType<global::IKVM.Runtime.MH<object, object>>();
        }

        // Holder for the (Document)GeoJson method type, which the seven sites share as the
        // instantiated type. Each bound convert method must return a GeoJson subtype to fit it.
        private static class DocumentToGeoJsonFunctionType
        {
            internal static readonly global::java.lang.invoke.MethodType value = global::IKVM.Runtime.ByteCodeHelper.LoadMethodType<global::IKVM.Runtime.MH<global::org.bson.Document, global::org.springframework.data.mongodb.core.geo.GeoJson>>();
        }

        // Same linking scheme as DocumentToGeoJsonPointFunctionSite, bound to
        // DocumentToGeoJsonMultiPointConverter.convert. It yields a Function from Document to
        // GeoJsonMultiPoint.
        private static class DocumentToGeoJsonMultiPointFunctionSite
        {
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            /// <summary>
            /// Links on first call with the multi-point converter as a, then returns the Function
            /// the linked target builds from it.
            /// </summary>
            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    string name = "apply";
                    // Call-site type for this site: it takes a
                    // DocumentToGeoJsonMultiPointConverter and returns a Function capturing it.
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nMultiPointConverter;)Lcom.mongodb.Function;", getCallerId());
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // The descriptor names GeoJsonMultiPoint as convert's return type. It must
                    // match the converter's declared signature, or loading the handle fails before
                    // metafactory runs and that failure is rethrown.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonMultiPointConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMu" +
                        "ltiPointConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonMulti" +
                        "Point;", getCallerId());
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    inTryBlock = true;
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    // A failure raised while inTryBlock is still false, such as the handle load
                    // above, escapes this method directly.
                    if (!inTryBlock) throw;
                }
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nMultiPointConverter;)Lcom.mongodb.Function;", getCallerId());
                return value.GetTarget().Invoke(a);
            }
        }

        // Links a Function around DocumentToGeoJsonLineStringConverter.convert, so apply(document)
        // yields a GeoJsonLineString.
        private static class DocumentToGeoJsonLineStringFunctionSite
        {
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    string name = "apply";
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nLineStringConverter;)Lcom.mongodb.Function;", getCallerId());
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // Resolves convert with return type GeoJsonLineString and caches the handle in
                    // documentToGeoJsonLineStringConvertHandle.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonLineStringConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonLi" +
                        "neStringConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonLineSt" +
                        "ring;", getCallerId());
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    inTryBlock = true;
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    if (!inTryBlock) throw;
                }
                // Links value with this site's own descriptor, which must agree with the call-site
                // type built above.
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nLineStringConverter;)Lcom.mongodb.Function;", getCallerId());
                return value.GetTarget().Invoke(a);
            }
        }

        // Links a Function around DocumentToGeoJsonMultiLineStringConverter.convert, so
        // apply(document) yields a GeoJsonMultiLineString.
        private static class DocumentToGeoJsonMultiLineStringFunctionSite
        {
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    string name = "apply";
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nMultiLineStringConverter;)Lcom.mongodb.Function;", getCallerId());
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // The handle binds the multi-line-string converter's convert(Document) and is
                    // stored through the ref argument for reuse.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonMultiLineStringConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMu" +
                        "ltiLineStringConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonMulti" +
                        "LineString;", getCallerId());
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    inTryBlock = true;
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    if (!inTryBlock) throw;
                }
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nMultiLineStringConverter;)Lcom.mongodb.Function;", getCallerId());
                return value.GetTarget().Invoke(a);
            }
        }

        // Links a Function around DocumentToGeoJsonPolygonConverter.convert, so apply(document)
        // yields a GeoJsonPolygon.
        private static class DocumentToGeoJsonPolygonFunctionSite
        {
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    string name = "apply";
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nPolygonConverter;)Lcom.mongodb.Function;", getCallerId());
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // Resolves convert with return type GeoJsonPolygon for the polygon converter,
                    // using virtual-invoke reference kind 5.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonPolygonConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonPo" +
                        "lygonConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonPolygon;", getCallerId());
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    inTryBlock = true;
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    if (!inTryBlock) throw;
                }
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nPolygonConverter;)Lcom.mongodb.Function;", getCallerId());
                return value.GetTarget().Invoke(a);
            }
        }

        // Links a Function around DocumentToGeoJsonMultiPolygonConverter.convert, so
        // apply(document) yields a GeoJsonMultiPolygon.
        private static class DocumentToGeoJsonMultiPolygonFunctionSite
        {
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    string name = "apply";
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nMultiPolygonConverter;)Lcom.mongodb.Function;", getCallerId());
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // The handle binds the multi-polygon converter's convert and is cached in
                    // documentToGeoJsonMultiPolygonConvertHandle.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonMultiPolygonConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonMu" +
                        "ltiPolygonConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonMulti" +
                        "Polygon;", getCallerId());
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    inTryBlock = true;
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    if (!inTryBlock) throw;
                }
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nMultiPolygonConverter;)Lcom.mongodb.Function;", getCallerId());
                return value.GetTarget().Invoke(a);
            }
        }

        // Links a Function around DocumentToGeoJsonGeometryCollectionConverter.convert, so
        // apply(document) yields a GeoJsonGeometryCollection.
        private static class DocumentToGeoJsonGeometryCollectionFunctionSite
        {
            internal static global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>> value = global::IKVM.Runtime.IndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>.CreateBootstrap(new global::IKVM.Runtime.MH<object, global::com.mongodb.Function>(BootstrapStub));

            internal static global::com.mongodb.Function BootstrapStub(object a)
            {
                global::java.lang.invoke.CallSite callSite = default;
                global::System.Exception linkError = default;
                bool inTryBlock = default;
                global::java.lang.invoke.MethodType mt0 = default;
                try
                {
                    global::java.lang.invoke.MethodHandles.Lookup lookup = global::java.lang.invoke.MethodHandles.lookup(getCallerId());
                    string name = "apply";
                    global::java.lang.invoke.MethodType mt = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodType(ref mt0, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                        "nGeometryCollectionConverter;)Lcom.mongodb.Function;", getCallerId());
                    global::java.lang.invoke.MethodType implMethod = ErasedFunctionType.value;
                    // Resolves convert with return type GeoJsonGeometryCollection, which must be a
                    // GeoJson subtype to fit the shared instantiated type.
                    global::java.lang.invoke.MethodHandle mh = global::IKVM.Runtime.ByteCodeHelper.DynamicLoadMethodHandle(ref documentToGeoJsonGeometryCollectionConvertHandle, RefInvokeVirtual, "org.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJsonGe" +
                        "ometryCollectionConverter", "convert", "(Lorg.bson.Document;)Lorg.springframework.data.mongodb.core.geo.GeoJsonGeom" +
                        "etryCollection;", getCallerId());
                    global::java.lang.invoke.MethodType samMethodType = DocumentToGeoJsonFunctionType.value;
                    inTryBlock = true;
                    callSite = global::java.lang.invoke.LambdaMetafactory.metafactory(lookup, name, mt, implMethod, mh, samMethodType) as global::java.lang.invoke.CallSite;
                }
                catch (global::System.Exception ex)
                {
                    linkError = ex;
                    if (!inTryBlock) throw;
                }
                // Hands the built site or the deferred metafactory error to
                // DynamicLinkIndyCallSite, which updates value for this geometry-collection site.
                global::IKVM.Runtime.ByteCodeHelper.DynamicLinkIndyCallSite<global::IKVM.Runtime.MH<object, global::com.mongodb.Function>>(ref value, callSite, linkError, "(Lorg.springframework.data.mongodb.core.convert.GeoConverters$DocumentToGeoJso" +
                    "nGeometryCollectionConverter;)Lcom.mongodb.Function;", getCallerId());
                // Invokes the linked target with the geometry-collection converter, returning the
                // Function for this first call.
                return value.GetTarget().Invoke(a);
            }
        }
    }
}
