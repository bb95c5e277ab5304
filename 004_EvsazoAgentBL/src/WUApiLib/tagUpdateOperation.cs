/*
 * Embedded interop enum, matched by its type identifier, that names an install or uninstall
 * operation.
 */
using System.Runtime.InteropServices;

namespace WUApiLib
{
	[TypeIdentifier("b596cc9f-56e5-419e-a622-e01bb457431e", "WUApiLib.tagUpdateOperation")]
	public enum tagUpdateOperation
	{
		uoInstallation = 1,
		/// <summary>
		/// Takes the value 2 implicitly, following uoInstallation.
		/// </summary>
		uoUninstallation
	}
}
