/*
 * Declares managed views of a COM recovery component's automation interfaces and two of its enums
 * for use through interop. IRefetch exposes state, sub-objects and the save, recover, uninstall,
 * delete, register and password operations, while IConfiguration holds the password, the
 * recovery-point limit and the mode setters. The runtime binds each member by its DispId, so
 * Guids, DispIds and parameter order must match the component exactly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Zalneren
{

    /// <summary>
    /// The Guid is the interface identifier requested from the COM object, and TypeIdentifier makes
    /// this an embedded type matched by that identity rather than by its assembly.
    /// </summary>
    [ComImport, TypeIdentifier, CompilerGenerated]
    [Guid("681BBFA7-6755-474E-8B5C-54E67C0F0FAA")]
    public interface IRefetch
    {
        // Get Info ////////////////////////////////////////////////////
        [DispId(1)]
        string VersionInfo { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; }

        [DispId(2)]
        REF_STATE State { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }

        [DispId(3)]
        REF_TRIAL Trial { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get; }

        [DispId(4)]
        string RegisterInfo { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return: MarshalAs(UnmanagedType.BStr)]get; }

        [DispId(5)]
        Configuration Configuration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        PartitionInfo PartInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        RePoint RecoveryPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Manipulation ////////////////////////////////////////////////
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void Save([In] REF_ACTION action, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.Struct)] object vtReserver, [In] int toRp, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vRestart);


        /// <summary>
        /// vRestart is marshalled as a VARIANT and, being Optional, may be omitted, in which case
        /// interop passes it as a missing argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void Recover([In] int toRp, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vRestart);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        void Uninstall([In] int toRp, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vRestart);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        void Delete([In] int toRp, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vRestart);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        void Register([In][MarshalAs(UnmanagedType.BStr)] string bstrOrganizedName, [In][MarshalAs(UnmanagedType.BStr)] string bstrSerialCode);


        /// <summary>
        /// Returns the component's answer as a bool, with the password sent across as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        bool CheckPassword([In][MarshalAs(UnmanagedType.BStr)] string bstrPwd);

        /// <summary>
        /// Adds a uint flag word and an optional BSTR path to the Save parameters, and action
        /// chooses between the two REF_ACTION values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        void SaveEx([In] REF_ACTION action, [In][MarshalAs(UnmanagedType.BStr)] string bstrName, [In][MarshalAs(UnmanagedType.Struct)] object vtReserver, [In] int toRp, [In] uint dwFlag, [In][Optional][MarshalAs(UnmanagedType.BStr)] string bstrTipImgPath);
    }



    /// <summary>
    /// A second automation interface with its own Guid, exposing the password, the recovery-point
    /// limit and the mode setters.
    /// </summary>
    [ComImport, Guid("8271981F-DB6A-49E7-9A18-B15109816936"), TypeIdentifier, CompilerGenerated]
    public interface IConfiguration
    {
        /// <summary>
        /// Both the read and the write go through DispId 3, and each is marshalled as a BSTR.
        /// </summary>
        [DispId(3)]
        string Password
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        int MaxRpCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// vDays is an optional VARIANT, so a mode can be set with or without a day count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        void SetRemode([In] REF_CONF_RM mode, [In][Optional][MarshalAs(UnmanagedType.Struct)] object vDays);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void SetAutoParam([In] ReAutoType type, [In] int nDays, [In] int nTimeHour, [In] int nTimeMinutes);
    }



    /// <summary>
    /// With no explicit values, SAVE is 0 and FLUSH is 1, and the scope GUID and name string in
    /// TypeIdentifier must stay as they are for type equivalence to hold.
    /// </summary>
    [TypeIdentifier("b9cee2f6-0aa7-4e33-8ece-3c13a5b5d097", "Zalneren.REF_ACTION")]
    public enum REF_ACTION
    {
        REF_ACTION_SAVE, 
        REF_ACTION_FLUSH
    }



    /// <summary>
    /// Values run from 0 to 3 in declaration order, so reordering the members changes the number
    /// the component receives.
    /// </summary>
    [TypeIdentifier("b9cee2f6-0aa7-4e33-8ece-3c13a5b5d097", "Zalneren.REF_CONF_RM")]
    public enum REF_CONF_RM
    {
        REF_CONF_RM_AUTORECOVERY, 
        REF_CONF_RM_TIMERECOVERY, 
        REF_CONF_RM_NORECVOERY, 
        REF_CONF_RM_AUTOSAVE
    }
}
