/*
 * Wraps the Java LiquibaseDataSource annotation, which has no elements here, as a .NET attribute.
 * Its AttributeUsage is the widest in this set, admitting parameters, fields and methods as well
 * as types.
 */
#pragma warning disable 1591, 0436, 0108

namespace org.springframework.boot.autoconfigure.liquibase
{
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final)]
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.springframework.boot.autoconfigure.liquibase.LiquibaseDataSource" })]
    [global::System.AttributeUsageAttribute(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Method | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Parameter | global::System.AttributeTargets.Delegate)]
    public sealed class LiquibaseDataSourceAttribute : global::ikvm.@internal.AnnotationAttributeBase, global::org.springframework.boot.autoconfigure.liquibase.LiquibaseDataSource
    {
        // Applies a packed definition through setDefinition after this() has passed the
        // annotation's class to the base.
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public LiquibaseDataSourceAttribute(object[] definition) : this()
        {
            setDefinition(definition);
        }

        // Passes the annotation's class to the base; with no elements, the attribute needs nothing
        // more.
        public LiquibaseDataSourceAttribute() : base(global::ikvm.@internal.ClassLiteral<global::org.springframework.boot.autoconfigure.liquibase.LiquibaseDataSource>.Value)
        {
        }
    }
}
#pragma warning restore 1591, 0436, 0108
