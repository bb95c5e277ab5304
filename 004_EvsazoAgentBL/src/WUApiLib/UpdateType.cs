/*
 * Embedded interop enum, matched by its type identifier, that classifies the kind of an update.
 */
using System.Runtime.InteropServices;

namespace WUApiLib
{
	[TypeIdentifier("b596cc9f-56e5-419e-a622-e01bb457431e", "WUApiLib.UpdateType")]
	public enum UpdateType
	{
		utSoftware = 1,
		/// <summary>
		/// Takes the value 2 implicitly, following utSoftware.
		/// </summary>
		utDriver
	}
}
