/*
 * Declares a model converter that takes all its behaviour from AbstractModelConverter and adds
 * only one empty static method.
 */
namespace io.swagger.v3.core.jackson
{
	/// <summary>
	/// The attribute names the implemented ModelConverter interface again as a dotted string.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] { "io.swagger.v3.core.converter.ModelConverter" })]
	public class ModelResolver : global::io.swagger.v3.core.converter.AbstractModelConverter, global::io.swagger.v3.core.converter.ModelConverter
	{
		// NoInlining keeps each call to this empty method a real call.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void EnsureClassInitialized()
		{
		}

	}
}
