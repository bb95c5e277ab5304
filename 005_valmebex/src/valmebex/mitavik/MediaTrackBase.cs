using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a track on a media stream. 
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] {"fm.mitavik.GardaRaTrack"})]
	public abstract class MediaTrackBase : valmebex.mitavik.Dynamic, GardaRaTrack
	{
		///<summary>
		/// Destroy the track.
		///</summary>
		///<returns>Whether the track was successfully destroyed.</returns>
		public abstract bool destroy();
		
		///<summary>
		/// Get muted state.
		///</summary>
		///<returns>Whether the track is muted.</returns>
		public abstract bool getMuted();
		
		///<summary>
		/// Set muted state.
		///</summary>
		public abstract void setMuted(bool b);
		
		/// <summary>
		/// Add an event handler for the OnDestroyed event.
		/// </summary>
		public abstract void addOnDestroyed(IAction0 ia);
		
		/// <summary>
		/// Add an event handler for the OnStarted event.
		/// </summary>
		public abstract void addOnStarted(IAction0 ia);
		
		/// <summary>
		/// Add an event handler for the OnStopped event.
		/// </summary>
		public abstract void addOnStopped(IAction0 ia);
		
		///<summary>
		/// Change the track sink output.
		///</summary>
		public abstract valmebex.mitavik.Future/*<object>*/ changeSinkOutput(valmebex.mitavik.SinkOutput so);
		
		///<summary>
		/// Change the track source input.
		///</summary>
		public abstract valmebex.mitavik.Future/*<object>*/ changeSourceInput(valmebex.mitavik.SourceInput si);
		
		///<summary>
		/// Return the sink output.
		///</summary>
		public abstract valmebex.mitavik.SinkOutput getSinkOutput();
		
		///<summary>
		/// Return the list of available sink outputs.
		///</summary>
		public abstract valmebex.mitavik.Future/*<SinkOutput[]>*/ getSinkOutputs();
		
		///<summary>
		/// Return the source input.
		///</summary>
		public abstract valmebex.mitavik.SourceInput getSourceInput();
		
		///<summary>
		/// Return the list of available source inputs.
		///</summary>
		public abstract valmebex.mitavik.Future/*<SourceInput[]>*/ getSourceInputs();
		
		/// <summary>
		/// Remove all event handlers for the OnDestroyed event.
		/// </summary>
		public abstract void removeOnDestroyed(IAction0 ia);
		
		/// <summary>
		/// Remove all event handlers for the OnStarted event.
		/// </summary>
		public abstract void removeOnStarted(IAction0 ia);
		
		/// <summary>
		/// Remove all event handlers for the OnStopped event.
		/// </summary>
		public abstract void removeOnStopped(IAction0 ia);
		
		///<summary>
		/// Set the sink output.
		///</summary>
		public abstract void setSinkOutput(valmebex.mitavik.SinkOutput so);
		
		///<summary>
		/// Set the source input.
		///</summary>
		public abstract void setSourceInput(valmebex.mitavik.SourceInput si);
		
		// Only subclasses and code in this assembly can construct a track base. Every member is
		// abstract, so a subclass must supply muting, destruction, the started, stopped and
		// destroyed handler lists, and the source input and sink output calls. The change and list
		// calls return a Future, so their result arrives later. The get and set calls return or
		// take a value directly. A subclass must keep both paths consistent for the same device.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal MediaTrackBase()
		{
		}
	}
}
