using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartRecoveryEngine;
using SmartRecoveryNet.Exceptions;

namespace SmartRecoveryNet.V11
{
    /// <summary>
    /// Thin layer over the SmartRecovery 11 engine's COM object: same calls, the engine's JSON replies
    /// turned into dictionaries, and its failures turned into this library's exceptions where there is
    /// one (other engine errors stay COMException; RefetErrorsDictionary gives their text).
    /// </summary>
    internal class SmartRecovery11ComWrapper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SmartRecovery11ComWrapper));
        private readonly RecoveryEngine engine;

        /// <exception cref="RefetNetExceptionNotInstalled">the engine's COM class can't be created (driver absent)</exception>
        public SmartRecovery11ComWrapper()
        {
            try
            {
                engine = new RecoveryEngine();
            }
            catch (COMException e)
            {
                log.Debug("failed to create the engine object", e);
                throw new RefetNetExceptionNotInstalled();
            }
        }

        public string checkpassword(string pw)
        {
            return engine.checkpassword(pw);
        }

        public int getmaxcount()
        {
            return engine.getmaxcount();
        }

        public int getcount()
        {
            return engine.getcount();
        }

        public void save(string name, string desc, bool onSubsystem, bool showWinUI, bool lockRp, string guidToUnlock, bool restart)
        {
            try
            {
                engine.save(name, desc, onSubsystem, showWinUI, lockRp, guidToUnlock, restart);
            }
            catch (COMException cex) when (RefetErrorsDictionary.CRefetErrorValueToInt(cex) == (int)RefetErrorsDictionary.RefetErrors.E_FET_EXISTLEVELNAME)
            {
                throw new SnapshotAlreadyExists(RefetErrorsDictionary.GetRefetErrorString(cex) + ": " + name);
            }
        }

        /// <exception cref="RefetNetExceptionSnapshotNotFound">no point has that name</exception>
        public string getguid(string name)
        {
            try
            {
                return engine.getguid(name);
            }
            catch (COMException cex) when (RefetErrorsDictionary.CRefetErrorValueToInt(cex) == (int)RefetErrorsDictionary.RefetErrors.E_FET_NOTEXSITLEVEL)
            {
                throw new RefetNetExceptionSnapshotNotFound(cex, name);
            }
        }

        public void recover(string guid, bool restart)
        {
            engine.recover(guid, restart);
        }

        /// <summary>updates the baseline</summary>
        public void update(bool restart)
        {
            engine.update(null, restart);
        }

        public void update(string guid, bool restart)
        {
            engine.update(guid, restart);
        }

        public void setpassword(string pw)
        {
            engine.setpassword(pw);
        }

        public void setmode(string mode, object days, object hour, object minute, object weekday, object reserved)
        {
            engine.setmode(mode, days, hour, minute, weekday, reserved);
        }

        public Dictionary<string, object> getmode()
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(engine.getmode());
        }

        public void uninstall(string guid, bool restart)
        {
            engine.uninstall(guid, restart);
        }

        /// <summary>uninstalls the current point</summary>
        public void uninstall(bool restart)
        {
            engine.uninstall(null, restart);
        }

        public void register(string orgName, string serial)
        {
            string reply = engine.register(orgName, serial);
            switch (reply)
            {
                case "success": return;
                case "serial_not_found": throw new RefetNetExceptionRegistrationSerialNotFound();
                case "no_more_activations": throw new RefetNetExceptionRegistrationNoMoreActivations();
                case "cant_connect": throw new RefetNetExceptionRegistrationCantConnectToServer();
                default: throw new RefetNetExceptionRegistration("Registration failed: " + reply);
            }
        }

        public void register(string serial)
        {
            register(null, serial);
        }

        /// <summary>licence state; a trial's "remain" countdown stays a JObject</summary>
        public Dictionary<string, object> getstate()
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(engine.getstate());
        }

        public int getwarning()
        {
            return engine.getwarning();
        }

        public void setwarning(int warning)
        {
            engine.setwarning(warning);
        }

        /// <param name="sortby">null (the engine's order), "asctime" or "desctime"</param>
        public List<Dictionary<string, object>> getinfo(string sortby)
        {
            return JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(engine.getinfo(sortby));
        }

        /// <summary>disks, each with its "partitions" as a list of dictionaries</summary>
        public IEnumerable<Dictionary<string, object>> disk_getinfo()
        {
            List<Dictionary<string, object>> disks = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(engine.disk_getinfo());
            foreach (Dictionary<string, object> disk in disks)
            {
                JArray partitions = disk.ContainsKey("partitions") ? disk["partitions"] as JArray : null;
                if (partitions != null)
                    disk["partitions"] = partitions.ToObject<List<Dictionary<string, object>>>();
            }
            return disks;
        }

        public void dos_setinfo(bool showUI, object hotkey, object timeout, int x, int y, string background)
        {
            engine.dos_setinfo(showUI, hotkey, timeout, x, y, background);
        }

        public string re_getstate()
        {
            return engine.re_getstate();
        }

        public void im_enater(string guid)
        {
            engine.im_enter(guid);
        }

        public void im_exit(string[] partitions)
        {
            engine.im_exit(partitions);
        }

        public int getAutoDetectWU()
        {
            return engine.getAutoDetectWU();
        }

        public void setAutoDetectWU(bool autoDetectWU)
        {
            engine.setAutoDetectWU(autoDetectWU);
        }
    }
}
