/*
 * Describes an authentication request for a TURN operation and the answer to it. TurnAuthOperation
 * pairs each of its four constants with an assigned value and, during static initialisation,
 * builds a map from that value back to the constant. TurnAuthArgs carries the username, realm and
 * operation of a request. TurnAuthResult carries either a password or long-term key bytes, each
 * built by its own factory.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.nio;
using java.text;
using java.util;
using System;

namespace valmebex.mitavik {
    /// <summary>
    /// Ordinals run 0 to 3, while the assigned values are Allocate 1, CreatePermission 2, Refresh 3
    /// and ChannelBind 4. As a result, getAssignedValue is one more than the ordinal for each
    /// constant.
    /// </summary>
    [Serializable]
    [Signature("Ljava/lang/Enum<Lfm/mitavik/TurnAuthOperation;>;")]
    [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    public sealed class TurnAuthOperation
        : global::java.lang.Enum {

        /// <summary>
        /// The constants are internal fields; outside callers reach them through the read-only
        /// properties further down.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static valmebex.mitavik.TurnAuthOperation allocate;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static valmebex.mitavik.TurnAuthOperation createPermission;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static valmebex.mitavik.TurnAuthOperation refresh;

        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static | Modifiers.Enum)]
        internal static valmebex.mitavik.TurnAuthOperation channelBind;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private int value;

        /// <summary>
        /// Maps each assigned value to its constant. It is filled once in the static constructor
        /// and only read after that.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        [Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/TurnAuthOperation;>;")]
        private static global::java.util.Map lookup;

        /// <summary>
        /// Backing array for values(). It is handed out only as clones.
        /// </summary>
        [Modifiers(Modifiers.Final | Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
        private static valmebex.mitavik.TurnAuthOperation[] allValues;

        [Signature("(I)V")]
        [LineNumberTable(new byte[] { 159, 133, 66, 107, 104 })]
        
        private TurnAuthOperation(string str, int i, int value)
            : base(str, i) {
            this.value = value;
            GC.KeepAlive(this);
        }

        [LineNumberTable(46)]
        public int getAssignedValue() {
            return this.value;
        }

        [LineNumberTable(8)]
        
        public static valmebex.mitavik.TurnAuthOperation[] values() {
            // Returns a clone, so a caller writing into the returned array cannot replace or
            // reorder what later calls see.
            return (valmebex.mitavik.TurnAuthOperation[])allValues.Clone();
        }

        [LineNumberTable(8)]
        
        public static valmebex.mitavik.TurnAuthOperation valueOf(string name) {
            // Resolves by the constant name given to the base constructor, such as "Refresh";
            // matching is on that name, not on the field name.
            return (valmebex.mitavik.TurnAuthOperation)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.TurnAuthOperation>.Value, name);
        }

        [LineNumberTable(48)]
        
        public static valmebex.mitavik.TurnAuthOperation getByAssignedValue(int value) {
            // Boxes the value and looks it up. An unknown value such as 0 or 5 yields null instead
            // of throwing.
            return (valmebex.mitavik.TurnAuthOperation)lookup.get(java.lang.Integer.valueOf(value));
        }

        [LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 40, 255, 13, 97, 139, 127, 6, 122 })]
        static TurnAuthOperation() {
            // Each constant gets its name, its ordinal and its assigned value, in that order.
            allocate = new valmebex.mitavik.TurnAuthOperation("Allocate", 0, 1);
            createPermission = new valmebex.mitavik.TurnAuthOperation("CreatePermission", 1, 2);
            refresh = new valmebex.mitavik.TurnAuthOperation("Refresh", 2, 3);
            channelBind = new valmebex.mitavik.TurnAuthOperation("ChannelBind", 3, 4);
            allValues = new valmebex.mitavik.TurnAuthOperation[4]
            { allocate, createPermission, refresh, channelBind };
            // The map is filled only after every constant and allValues exist. The loop puts
            // 1→Allocate through 4→ChannelBind.
            lookup = new HashMap();
            java.util.Iterator iterator = EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.TurnAuthOperation>.Value).iterator();
            while (iterator.hasNext()) {
                valmebex.mitavik.TurnAuthOperation turnAuthOperation = (valmebex.mitavik.TurnAuthOperation)iterator.next();
                lookup.put(java.lang.Integer.valueOf(turnAuthOperation.getAssignedValue()), turnAuthOperation);
            }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.TurnAuthOperation Allocate {
            [HideFromJava]
            get {
                return valmebex.mitavik.TurnAuthOperation.allocate;
            }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static valmebex.mitavik.TurnAuthOperation CreatePermission {
            [HideFromJava]
            get {
                return valmebex.mitavik.TurnAuthOperation.createPermission;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Enum | Modifiers.Public)]
        public static valmebex.mitavik.TurnAuthOperation Refresh {
            [HideFromJava]
            get {
                return valmebex.mitavik.TurnAuthOperation.refresh;
            }
        }

        [Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Enum | Modifiers.Public)]
        public static valmebex.mitavik.TurnAuthOperation ChannelBind {
            [HideFromJava]
            get {
                return valmebex.mitavik.TurnAuthOperation.channelBind;
            }
        }

        /// <summary>
        /// Plain C# enum that mirrors the four constant names in ordinal order.
        /// </summary>
        [HideFromJava]
        [Serializable]
        public enum __Enum {
            Allocate,
            CreatePermission,
            Refresh,
            ChannelBind,
        }
    }

    /// <summary>
    /// Fixed after construction: the setters are private and only the constructor calls them. No
    /// argument is checked, so any field may be null.
    /// </summary>
    public class TurnAuthArgs {
        private TurnAuthOperation _operation;
        private string _realm;
        private string _username;

        [LineNumberTable(new byte[] { 159, 130, 98, 104 })]
        private void setUsername(string value) {
            this._username = value;
        }

        [LineNumberTable(new byte[] { 159, 131, 98, 104 })]
        private void setRealm(string value) {
            this._realm = value;
        }

        [LineNumberTable(new byte[] { 159, 132, 98, 104 })]
        private void setOperation(valmebex.mitavik.TurnAuthOperation value) {
            this._operation = value;
        }

        [LineNumberTable(19)]
        public virtual valmebex.mitavik.TurnAuthOperation getOperation() {
            return this._operation;
        }

        [LineNumberTable(28)]
        public virtual string getRealm() {
            return this._realm;
        }

        [LineNumberTable(37)]
        public virtual string getUsername() {
            return this._username;
        }

        [LineNumberTable(new byte[] { 159, 127, 98, 105, 104, 104, 106 })]
        public TurnAuthArgs(string username, string realm, valmebex.mitavik.TurnAuthOperation operation) {
            this.setUsername(username);
            this.setRealm(realm);
            this.setOperation(operation);
        }
    }

    /// <summary>
    /// Holds one of two credential forms. fromPassword sets only the password and
    /// fromLongTermKeyBytes sets only the key bytes, leaving the other null. A reader can tell the
    /// form by which getter returns a non-null value.
    /// </summary>
    public class TurnAuthResult {

        private byte[] _longTermKeyBytes;
        private string _password;

        /// <summary>
        /// Private, so the two factories are the only way to build an instance.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 125, 66, 105 })]
        private TurnAuthResult() {
        }

        [LineNumberTable(new byte[] { 159, 127, 66, 104 })]
        private void setLongTermKeyBytes(byte[] value) {
            this._longTermKeyBytes = value;
        }

        [LineNumberTable(new byte[] { 159, 126, 66, 104 })]
        private void setPassword(string value) {
            this._password = value;
        }

        /// <summary>
        /// The array is stored by reference as passed, so later changes the caller makes to it show
        /// through getLongTermKeyBytes.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 137, 98, 103, 104 })]
        public static valmebex.mitavik.TurnAuthResult fromLongTermKeyBytes(byte[] longTermKeyBytes) {
            valmebex.mitavik.TurnAuthResult authResult = new valmebex.mitavik.TurnAuthResult();
            authResult.setLongTermKeyBytes(longTermKeyBytes);
            return authResult;
        }

        [LineNumberTable(new byte[] { 159, 134, 130, 103, 104 })]
        public static valmebex.mitavik.TurnAuthResult fromPassword(string password) {
            valmebex.mitavik.TurnAuthResult turnAuthResult = new valmebex.mitavik.TurnAuthResult();
            turnAuthResult.setPassword(password);
            return turnAuthResult;
        }

        [LineNumberTable(47)]
        public virtual byte[] getLongTermKeyBytes() {
            return this._longTermKeyBytes;
        }

        [LineNumberTable(56)]
        public virtual string getPassword() {
            return this._password;
        }
    }
}
