// Stand-in for the OutProcSite COM server (OUTPROCSITELib interop) that hands out the older snapshot engine's objects.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using SmartRecoveryEngine;

namespace OUTPROCSITELib
{
    public class OutProcComSiteClass
    {
        /// <summary>Fails as an unregistered COM class does when the engine is not installed.</summary>
        public OutProcComSiteClass()
        {
            if (!EngineStore.Installed)
                throw new COMException("Class not registered", EngineErrors.REGDB_E_CLASSNOTREG);
        }

        /// <summary>
        /// Returns the engine object for the interface asked for by its IID: the loaded interface
        /// declaration carrying that GUID, answered by the in-memory engine (E_NOINTERFACE when none).
        /// </summary>
        public object GetComObject(ref Guid iid)
        {
            Guid wanted = iid;
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => t.IsInterface && t.GUID == wanted);
            if (type == null)
                throw new COMException("No such interface supported", unchecked((int)0x80004002));
            return LateBoundProxy.Wrap(type, new LegacyRefetch());
        }
    }
}
