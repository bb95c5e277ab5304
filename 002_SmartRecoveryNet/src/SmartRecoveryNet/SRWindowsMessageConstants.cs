/*
 * Holds string names for the message channels and messages about restore-mode changes (auto or
 * manual) and about registration.
 */
namespace SmartRecoveryNet
{
	public class SRWindowsMessageConstants
	{
		public const string CHANNEL_RESTORE_MODE_CHANGED = @"ChannelRestoreModeChanged";
		public const string MESSAGE_RESTORE_MODE_CHANGED_AUTO = @"MessageAuto";
		public const string MESSAGE_RESTORE_MODE_CHANGED_MANUAL = @"MessageManual";

		public const string CHANNEL_REGISTERED = @"ChannelRegistered";
		public const string MESSGAE_REGISTERED = @"MessageRegistered";
	}
}
