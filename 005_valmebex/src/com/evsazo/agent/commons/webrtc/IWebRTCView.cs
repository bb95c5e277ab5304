namespace com.evsazo.agent.commons.webrtc
{
	/// <summary>
	/// The view a WebRTC room renders into (the remote video and the local preview); the platform
	/// supplies it when it creates a room's client.
	/// </summary>
	public interface IWebRTCView
	{
	}
}
