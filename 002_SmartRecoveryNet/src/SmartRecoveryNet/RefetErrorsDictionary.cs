/*
 * Turns a COMException into English text: the low 16 bits of its ErrorCode are cast to the
 * RefetErrors enum and looked up in refetDictionary, and any code not listed gets a generic
 * message carrying the exception's own text. Each of the 33 enum members has a dictionary entry,
 * so every listed value resolves; a new member without an entry falls through to the generic text.
 */
using System.Collections.Generic;

namespace SmartRecoveryNet
{
   public class RefetErrorsDictionary
    {
        /// <summary>
        /// Values are compared after masking to 16 bits, so each must fit in 0x0000-0xFFFF and be
        /// unique there; the high byte groups related codes, e.g. 0x14xx for detect-path and 0x15xx
        /// for FolderSync errors.
        /// </summary>
        public enum RefetErrors
        {
            E_FET_INSTALLMODE = 0x1001,
            E_FET_REINSTALLING = 0x1002,
            E_FET_MUTIOSINSTALLING = 0x1003,
            E_FET_NOINSTALLRE = 0x1004,
            E_FET_NOFREELEVEL = 0x1005,
            E_FET_INVALIDLEVELNAME = 0x1112,
            E_FET_READLEVELINFO = 0x1113,
            E_FET_CALCDISKINFO = 0x1114,
            E_FET_INVALIDDATE = 0x1115,
            E_FET_NOTEXSITLEVEL = 0x1116,
            E_FET_FAILEDCHANGELEVELINFO = 0x1117,
            E_FET_SAVELEVEL0 = 0x1118,
            E_FET_DELETELEVEL = 0x1119,
            E_FET_EXISTLEVELNAME = 0x1120,
            E_FET_PASSWORDTOOLENGTH = 0x1121,
            E_FET_CALLINSTALLSHELLFAILED = 0x1122,
            E_FET_NOINSTALLMODE = 0x1123,
            E_FET_REPOINT_IS_LOCKED = 0x1202,
            E_FET_TRIALPERIOD_EXPIRED = 0x1301,
            E_FET_ALREADY_REGISTERD = 0x1302,
            /// <summary>
            /// Unlike the others these are low values, so a COMException whose ErrorCode ends in
            /// 0x0002 or 0x000d matches them whatever its upper 16 bits are.
            /// </summary>
            E_FET_INVALID_FILE = 0x0002,
            E_FET_INVALID_DATA = 0x000d,
            E_FET_INVALID_DETECT_PATH = 0x1401,
            E_FET_DETECT_PATH_ROOT = 0x1402,
            E_FET_DETECT_PATH_NOTINPROTECTED = 0x1403,
            E_FET_FOLDERSYNC_EXISTTASKNAME = 0x1501,
            E_FET_FOLDERSYNC_EXISTSYNCPATH = 0x1502,
            E_FET_FOLDERSYNC_SAMETYPE = 0x1503,
            E_FET_FOLDERSYNC_ENDLESSLOOPPATH = 0x1504,
            E_FET_FOLDERSET_FOLDERLOCKED = 0x1601,
            E_FET_FOLDERSET_SPECIALFOLDER = 0x1602,
            E_FET_FOLDERSET_FOLDER_NOTINPROTECTEDAREA = 0x1603,
            E_FET_FOLDERSET_FOLDER_NOTENOUGHSPACE = 0x1604
        }

       /// <summary>
       /// The dictionary is built once by the type initializer; a duplicate key would make
       /// Dictionary.Add throw there, which surfaces as a TypeInitializationException on first use
       /// of the class.
       /// </summary>
       public static Dictionary<RefetErrors, string> refetDictionary= new Dictionary<RefetErrors,string>()
       {
          {RefetErrors.E_FET_INSTALLMODE, "Currently under Install Mode. No recovery point information is available."},
	      {RefetErrors.E_FET_REINSTALLING, "Installing Recovery..."},
	      {RefetErrors.E_FET_MUTIOSINSTALLING, "Installing recovery module in multi-boot environment."},
	      {RefetErrors.E_FET_NOINSTALLRE, "Recovery module is not installed."},
	      {RefetErrors.E_FET_NOFREELEVEL, "Exceeded the maximum number of recovery points"},
	      {RefetErrors.E_FET_INVALIDLEVELNAME, "The new recovery point name is invalid."},
	      {RefetErrors.E_FET_READLEVELINFO, "failed to read level information!"},
	      {RefetErrors.E_FET_CALCDISKINFO, "failed to calc disk infomation!"},
	      {RefetErrors.E_FET_INVALIDDATE, "invalid reocvery point date!"},
	      {RefetErrors.E_FET_NOTEXSITLEVEL, "Recovery point doesnt exist"},
	      {RefetErrors.E_FET_FAILEDCHANGELEVELINFO, "faild to change recovery point name!"},
	      {RefetErrors.E_FET_SAVELEVEL0, "can't update primary recovery point based on primary recovery point!"},
	      {RefetErrors.E_FET_DELETELEVEL, "Recovery point cant be deleted"},
	      {RefetErrors.E_FET_EXISTLEVELNAME, "recovery point name already exists"},
	      {RefetErrors.E_FET_PASSWORDTOOLENGTH, "Password is too long, over 8 chars!"},
	      {RefetErrors.E_FET_CALLINSTALLSHELLFAILED, "Call CallUnInstallShell failed!"},
	      {RefetErrors.E_FET_NOINSTALLMODE, "Current is not install-mode state!"},
	      {RefetErrors.E_FET_REPOINT_IS_LOCKED, "Recovery point is locked."},
	      {RefetErrors.E_FET_TRIALPERIOD_EXPIRED, "The trial period is expired."},
	      {RefetErrors.E_FET_ALREADY_REGISTERD, "The product has been registerd already!"},
	      {RefetErrors.E_FET_INVALID_FILE, "The system cannot find the file specified."},
	      {RefetErrors.E_FET_INVALID_DATA, "The data is invalid."},
	      {RefetErrors.E_FET_INVALID_DETECT_PATH, "The detected path is invalid."},
	      {RefetErrors.E_FET_DETECT_PATH_ROOT, "The detected path is root directory."},
	      {RefetErrors.E_FET_DETECT_PATH_NOTINPROTECTED, "The detected path is not in protected sub areas."},
	      {RefetErrors.E_FET_FOLDERSYNC_EXISTTASKNAME, "The FolderSync taskName is exist."},
	      {RefetErrors.E_FET_FOLDERSYNC_EXISTSYNCPATH, "The FolderSync Path is exist in other task."},
	      {RefetErrors.E_FET_FOLDERSYNC_SAMETYPE, "The FolderSync Exclude type set is the same as Include type."},
	      {RefetErrors.E_FET_FOLDERSYNC_ENDLESSLOOPPATH, "The path set may lead to Endless loop."},
	      {RefetErrors.E_FET_FOLDERSET_FOLDERLOCKED, "The folder set is locked."},
	      {RefetErrors.E_FET_FOLDERSET_SPECIALFOLDER, "The folder set is a special folder."},
          { RefetErrors.E_FET_FOLDERSET_FOLDER_NOTINPROTECTEDAREA, "The folder is not in the protected area."},
	      { RefetErrors.E_FET_FOLDERSET_FOLDER_NOTENOUGHSPACE, "There is not enough space to set unprotected folder."}

       };

       public static string GetRefetErrorString(System.Runtime.InteropServices.COMException comEx)
       {
           // An unlisted value still casts without error because C# enum casts are unchecked, so
           // the miss is caught by TryGetValue rather than here; for example, an ErrorCode of
           // unchecked((int)0x80041113) masks to 0x1113, E_FET_READLEVELINFO.
           var err = (RefetErrors)RefetErrorsDictionary.CRefetErrorValueToInt(comEx);
           string errStr;
           if (refetDictionary.TryGetValue(err, out errStr))
           {
               return errStr;
           }
           else
           {
               // The exception's Message is embedded so an unlisted code still carries its own
               // description.
               return string.Format("Error not recognized[{0}]", comEx.Message);
           }
       }

       /// <summary>
       /// Masking clears the upper 16 bits, including the sign bit, so a negative HRESULT-style
       /// value gives a result from 0 to 65535.
       /// </summary>
       public static int CRefetErrorValueToInt(int intEx)
       {
           return intEx & 0xffff;
       }
       /// <summary>
       /// comEx must not be null, because its ErrorCode is read directly.
       /// </summary>
       public static int CRefetErrorValueToInt(System.Runtime.InteropServices.COMException comEx)
       {
           return CRefetErrorValueToInt(comEx.ErrorCode);
       }

    }
}
