/*
 * Describes an Android intent broadcast for the MDM agent to send, as one kind of CommandData. It
 * covers the action, an optional target package and component, an optional permission, extra
 * key-value pairs and whether to wait for a reply. Schema attributes on each field carry the API
 * documentation, while the class itself only stores values through plain getters and setters with
 * no validation. genMockData returns null and getPermission returns one fixed permission constant.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using io.swagger.v3.oas.annotations.media;
using java.util;
using evsazo.security;

namespace com.evsazo.entities.commands
{
    [Serializable]
    public class CommandBroadcast : CommandData
    {
        /// <summary>
        /// Unlike the next three fields, its schema sets no requiredMode, yet nothing in this class
        /// checks that it is set before use.
        /// </summary>
        [Schema(description =
            "The action of the intent to be sent. This action shall be filtered and handled by the receiver app.",
            example = "com.example.MY_ACTION")]
        private string intentAction;

        [Schema(
            description =
                "The package name to which the intent will be sent. Omitting this will send a public broadcast.",
            example = "com.receiverapp.package", requiredMode = Schema.RequiredMode.NOT_REQUIRED)]
        private string packageName;

        [Schema(
            description =
                "The component name to which the intent will be sent. Omitting this will send a broadcast to the entire app.",
            example = "com.receiverapp.package.YourReceiver", requiredMode = Schema.RequiredMode.NOT_REQUIRED)]
        private string componentName;

        [Schema(
            description =
                "The declared permission for the intent action. The receiving app must declare this permission and be signed with the same key as the MDM agent app.",
            example = "com.yourapp.CUSTOM_BROADCAST_PERMISSION",
            requiredMode = Schema.RequiredMode.NOT_REQUIRED)]
        private string declaredPermission;

        /// <summary>
        /// Values are typed Object, so each extra can hold any value. setIntentExtras keeps the map
        /// it is given and getIntentExtras returns that same instance, so changes a caller makes
        /// afterwards are visible through this command.
        /// </summary>
        [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        [Schema(description = "Extra fields to be included with the intent.",
            example = "{\"key1\": \"value1\", \"key2\": \"value2\"}")]
        private HashMap intentExtras;

        /// <summary>
        /// As a C# bool this field starts false, which matches the schema default, and it cannot be
        /// null, unlike the boxed Boolean flag in CommandAfwSilentInstallUninstall.
        /// </summary>
        [Schema(description =
                "Whether the MDM agent needs to listen for a broadcast intent as a response. If true, a 'commandId' will be added to the broadcast intent as an extra. The response intent should be sent by the receiver with the action 'com.evsazo.mdm.COMMAND_BROADCAST_RECEIVER' and it must include the 'commandId' as an extra. If permission is enforced in the response, the response intent must be sent with the permission 'com.evsazo.mdm.COMMAND_BROADCAST_PERMISSION'.",
            example = "true", defaultValue = "false")]
        private bool waitForResponse;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(11)]
        public CommandBroadcast()
        {
        }

        [LineNumberTable(43)]
        public override CommandData genMockData()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(48)]
        public override ACLConsts.PermissionsAC1 getPermission()
        {
            // Fixed constant, so every broadcast command needs the same permission whatever its
            // target package, component or action.
            return ACLConsts.PermissionsAC1.ovk;
        }

        [LineNumberTable(52)]
        public virtual string getIntentAction()
        {
            return intentAction;
        }

        [LineNumberTable(new byte[] { 159, 128, 66, 104 })]
        public virtual void setIntentAction(string intentAction)
        {
            this.intentAction = intentAction;
        }

        [LineNumberTable(60)]
        public virtual string getPackageName()
        {
            return packageName;
        }

        [LineNumberTable(new byte[] { 159, 126, 66, 104 })]
        public virtual void setPackageName(string packageName)
        {
            this.packageName = packageName;
        }

        [LineNumberTable(68)]
        public virtual string getComponentName()
        {
            return componentName;
        }

        [LineNumberTable(new byte[] { 159, 124, 66, 104 })]
        public virtual void setComponentName(string componentName)
        {
            this.componentName = componentName;
        }

        [LineNumberTable(76)]
        public virtual string getDeclaredPermission()
        {
            return declaredPermission;
        }

        [LineNumberTable(new byte[] { 159, 122, 66, 104 })]
        public virtual void setDeclaredPermission(string declaredPermission)
        {
            this.declaredPermission = declaredPermission;
        }

        [LineNumberTable(84)]
        [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual HashMap getIntentExtras()
        {
            return intentExtras;
        }

        [LineNumberTable(new byte[] { 159, 120, 66, 104 })]
        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setIntentExtras(HashMap intentExtras)
        {
            this.intentExtras = intentExtras;
        }

        [LineNumberTable(92)]
        public virtual bool isWaitForResponse()
        {
            // Uses the is-prefix getter form for a boolean, so bean-style mappers expose the
            // property as waitForResponse.
            return waitForResponse;
        }

        [LineNumberTable(new byte[] { 159, 118, 65, 67, 104 })]
        public virtual void setWaitForResponse(bool waitForResponse)
        {
            this.waitForResponse = waitForResponse;
        }
    }
}
