/*
 * Converts between StreamDirection instances and the tokens "sendrecv", "sendonly", "recvonly" and
 * "inactive", and switches the send or receive half of a direction. The methods that take a
 * StreamDirection compare against the shared constants. Each string overload parses with
 * directionFromString, calls the matching instance method and, where it returns a direction,
 * formats it back with directionToString. As a result, an unrecognized string becomes Unset and
 * comes back as "unset". The two setters read the current state with isSendDisabled or
 * isReceiveDisabled and call the matching toggle only when that state differs from the one
 * requested.
 */
using System;
namespace valmebex.mitavik
{
    public class StreamDirectionHelper : java.lang.Object
    {
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 98, 99, 142, 135, 142, 135, 142, 135, 142, 167 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection directionFromString(string directionString)
        {
            // Matching is exact and case-sensitive, so "SendRecv" or "SENDRECV" do not match and
            // fall through to Unset.
            if (global::java.lang.String.instancehelper_equals(directionString, (object)"sendrecv"))
            {
                return valmebex.mitavik.StreamDirection.sendReceive;
            }
            if (global::java.lang.String.instancehelper_equals(directionString, (object)"sendonly"))
            {
                return valmebex.mitavik.StreamDirection.sendOnly;
            }
            if (global::java.lang.String.instancehelper_equals(directionString, (object)"recvonly"))
            {
                return valmebex.mitavik.StreamDirection.receiveOnly;
            }
            if (global::java.lang.String.instancehelper_equals(directionString, (object)"inactive"))
            {
                return valmebex.mitavik.StreamDirection.inactive;
            }
            // Reached for "unset" and for every other unmatched string alike, so the caller cannot
            // tell a known "unset" from an unknown token.
            return valmebex.mitavik.StreamDirection.unset;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 131, 130, 99, 137, 135, 137, 135, 137, 135, 137, 167 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string directionToString(valmebex.mitavik.StreamDirection direction)
        {
            // Compares by reference against the shared constants. None is a separate instance, so
            // it falls through to "unset" with Unset.
            if (direction == valmebex.mitavik.StreamDirection.sendReceive)
            {
                return "sendrecv";
            }
            if (direction == valmebex.mitavik.StreamDirection.sendOnly)
            {
                return "sendonly";
            }
            if (direction == valmebex.mitavik.StreamDirection.receiveOnly)
            {
                return "recvonly";
            }
            if (direction == valmebex.mitavik.StreamDirection.inactive)
            {
                return "inactive";
            }
            // The four named directions round-trip through directionFromString, and Unset maps to
            // "unset", which parses back to Unset.
            return "unset";
        }
        
        [global::IKVM.Attributes.LineNumberTable(86)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool isReceiveDisabled(global::valmebex.mitavik.StreamDirection direction)
        {
            // True only when direction equals Inactive or SendOnly. SendReceive, ReceiveOnly and
            // Unset all give false.
            return global::valmebex.mitavik.Global.equals(direction, global::valmebex.mitavik.StreamDirection.Inactive) || global::valmebex.mitavik.Global.equals(direction, global::valmebex.mitavik.StreamDirection.SendOnly);
        }
        
        [global::IKVM.Attributes.LineNumberTable(108)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool isSendDisabled(global::valmebex.mitavik.StreamDirection direction)
        {
            // True only when direction equals Inactive or ReceiveOnly, the two directions that
            // have no send half.
            return global::valmebex.mitavik.Global.equals(direction, global::valmebex.mitavik.StreamDirection.Inactive) || global::valmebex.mitavik.Global.equals(direction, global::valmebex.mitavik.StreamDirection.ReceiveOnly);
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 109, 65, 67 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection setReceiveDisabled(global::valmebex.mitavik.StreamDirection direction, bool disabled)
        {
            // Returns the input unchanged when its receive state already matches disabled, and
            // toggles it otherwise. For example, (SendReceive, true) gives false versus true, so
            // it toggles to SendOnly. For Unset, true toggles to Unset and false returns Unset
            // unchanged, so Unset never changes.
            return global::valmebex.mitavik.Global.equals(global::java.lang.Boolean.valueOf(disabled), global::java.lang.Boolean.valueOf(valmebex.mitavik.StreamDirectionHelper.isReceiveDisabled(direction))) ? direction : valmebex.mitavik.StreamDirectionHelper.toggleReceive(direction);
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 162, 110, 135, 110, 135, 110, 135, 110, 135 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection toggleReceive(global::valmebex.mitavik.StreamDirection direction)
        {
            // Flips only the receive half and keeps the send half: Inactive and ReceiveOnly swap,
            // and SendReceive and SendOnly swap. Applying it twice returns the original for these
            // four.
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.inactive))
            {
                return valmebex.mitavik.StreamDirection.receiveOnly;
            }
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.receiveOnly))
            {
                return valmebex.mitavik.StreamDirection.inactive;
            }
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.sendReceive))
            {
                return valmebex.mitavik.StreamDirection.sendOnly;
            }
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.sendOnly))
            {
                return valmebex.mitavik.StreamDirection.sendReceive;
            }
            // Any other input, Unset and None included, yields Unset.
            return valmebex.mitavik.StreamDirection.unset;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 65, 67 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection setSendDisabled(global::valmebex.mitavik.StreamDirection direction, bool disabled)
        {
            // Same pattern as setReceiveDisabled. For example, (ReceiveOnly, false) finds sending
            // disabled, so true differs from false and it toggles to SendReceive.
            return global::valmebex.mitavik.Global.equals(global::java.lang.Boolean.valueOf(disabled), global::java.lang.Boolean.valueOf(valmebex.mitavik.StreamDirectionHelper.isSendDisabled(direction))) ? direction : valmebex.mitavik.StreamDirectionHelper.toggleSend(direction);
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 91, 98, 110, 135, 110, 135, 110, 135, 110, 135 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection toggleSend(global::valmebex.mitavik.StreamDirection direction)
        {
            // Flips only the send half: Inactive and SendOnly swap, and SendReceive and
            // ReceiveOnly swap. Other inputs yield Unset.
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.inactive))
            {
                return valmebex.mitavik.StreamDirection.sendOnly;
            }
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.sendOnly))
            {
                return valmebex.mitavik.StreamDirection.inactive;
            }
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.sendReceive))
            {
                return valmebex.mitavik.StreamDirection.receiveOnly;
            }
            if (global::valmebex.mitavik.Global.equals(direction, valmebex.mitavik.StreamDirection.receiveOnly))
            {
                return valmebex.mitavik.StreamDirection.sendReceive;
            }
            return valmebex.mitavik.StreamDirection.unset;
        }
        
        [global::IKVM.Attributes.LineNumberTable(75)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool isReceiveDisabled(string directionString)
        {
            // An unrecognized string parses to Unset, so this returns false for it.
            return valmebex.mitavik.StreamDirectionHelper.isReceiveDisabled(valmebex.mitavik.StreamDirectionHelper.directionFromString(directionString));
        }
        
        [global::IKVM.Attributes.LineNumberTable(97)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool isSendDisabled(string directionString)
        {
            // "recvonly" parses to ReceiveOnly and gives true, while unknown strings give false.
            return valmebex.mitavik.StreamDirectionHelper.isSendDisabled(valmebex.mitavik.StreamDirectionHelper.directionFromString(directionString));
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 112, 65, 67 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string setReceiveDisabled(string directionString, bool disabled)
        {
            // Example: ("sendrecv", true) parses to SendReceive, toggles to SendOnly and returns
            // "sendonly". An unknown string returns "unset".
            return valmebex.mitavik.StreamDirectionHelper.directionToString(valmebex.mitavik.StreamDirectionHelper.setReceiveDisabled(valmebex.mitavik.StreamDirectionHelper.directionFromString(directionString), disabled));
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 106, 65, 67 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string setSendDisabled(string directionString, bool disabled)
        {
            // Example: ("inactive", false) finds sending disabled, toggles to SendOnly and returns
            // "sendonly".
            return valmebex.mitavik.StreamDirectionHelper.directionToString(valmebex.mitavik.StreamDirectionHelper.setSendDisabled(valmebex.mitavik.StreamDirectionHelper.directionFromString(directionString), disabled));
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 102, 66, 105 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StreamDirectionHelper()
        {
        }
        
        [global::IKVM.Attributes.LineNumberTable(194)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string toggleReceive(string directionString)
        {
            // Example: "recvonly" toggles to Inactive and returns "inactive".
            return valmebex.mitavik.StreamDirectionHelper.directionToString(valmebex.mitavik.StreamDirectionHelper.toggleReceive(valmebex.mitavik.StreamDirectionHelper.directionFromString(directionString)));
        }
        
        [global::IKVM.Attributes.LineNumberTable(228)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string toggleSend(string directionString)
        {
            // Example: "sendrecv" toggles to ReceiveOnly and returns "recvonly". Any unknown token
            // returns "unset".
            return valmebex.mitavik.StreamDirectionHelper.directionToString(valmebex.mitavik.StreamDirectionHelper.toggleSend(valmebex.mitavik.StreamDirectionHelper.directionFromString(directionString)));
        }
    }
}
