/*
 * Wraps the Java SpringBootApplication annotation as a .NET attribute with six elements, none of
 * them set by a constructor. Each element has a write-only property that calls setValue and an
 * explicit interface method that calls getValue with the same key. Array and Class elements are
 * returned by casting the stored object, and the boolean proxyBeanMethods is read with
 * getBooleanValue.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.SpringBootApplication" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    public sealed class SpringBootApplicationAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.SpringBootApplication
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public SpringBootApplicationAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        public SpringBootApplicationAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.SpringBootApplication>.Value)
        {
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.SpringBootApplication.exclude()
        {
            return (global::java.lang.Class[])getValue("exclude");
        }

        // Only a setter: C# names it in attribute syntax, and Java code reads it through
        // exclude().
        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] exclude
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("exclude", value); }
        }

        string[] org.springframework.boot.autoconfigure.SpringBootApplication.excludeName()
        {
            return (string[])getValue("excludeName");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] excludeName
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("excludeName", value); }
        }

        // scanBasePackages and excludeName are both string arrays kept under distinct keys.
        // Swapping a key here would hand one element's strings to the other reader.
        string[] org.springframework.boot.autoconfigure.SpringBootApplication.scanBasePackages()
        {
            return (string[])getValue("scanBasePackages");
        }

        [global::IKVM.Attributes.HideFromJava]
        public string[] scanBasePackages
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("scanBasePackages", value); }
        }

        global::java.lang.Class[] org.springframework.boot.autoconfigure.SpringBootApplication.scanBasePackageClasses()
        {
            return (global::java.lang.Class[])getValue("scanBasePackageClasses");
        }

        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type[] scanBasePackageClasses
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("scanBasePackageClasses", value); }
        }

        // Unlike the array elements, nameGenerator holds one class, so the stored object is cast
        // to a single java.lang.Class rather than an array.
        global::java.lang.Class org.springframework.boot.autoconfigure.SpringBootApplication.nameGenerator()
        {
            return (global::java.lang.Class)getValue("nameGenerator");
        }

        // Takes one .NET Type, for example nameGenerator = typeof(MyGenerator). nameGenerator()
        // later casts the stored object to java.lang.Class.
        [global::IKVM.Attributes.HideFromJava]
        public global::System.Type nameGenerator
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("nameGenerator", value); }
        }

        // Read through getBooleanValue instead of a cast, matching the primitive boolean the Java
        // interface declares.
        bool org.springframework.boot.autoconfigure.SpringBootApplication.proxyBeanMethods()
        {
            return getBooleanValue("proxyBeanMethods");
        }

        // Setting proxyBeanMethods = false stores false under the key that proxyBeanMethods()
        // reads.
        [global::IKVM.Attributes.HideFromJava]
        public bool proxyBeanMethods
        {
            [global::IKVM.Attributes.HideFromJava]
            set { setValue("proxyBeanMethods", value); }
        }
    }
}
#pragma warning restore 1591, 0436, 0108
