/*
 * Extends a Promise of Candidate so that it also carries the remote candidate it was created for.
 * The constructor stores the candidate once through a private setter, so getRemoteCandidate
 * returns that same reference for the promise's whole lifetime.
 */
#pragma warning disable 109


using System.Runtime.CompilerServices;

namespace valmebex.mitavik {
	[global::IKVM.Attributes.Signature("Lfm/mitavik/Promise<Lfm/mitavik/Candidate;>;")]
	internal class RemoteCandidatePromise: global::valmebex.mitavik.Promise {
		
		private global::valmebex.mitavik.Candidate _remoteCandidate;
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 162, 105, 106 })]
		public RemoteCandidatePromise(global::valmebex.mitavik.Candidate remoteCandidate) {
			setRemoteCandidate(remoteCandidate);
		}
		
		[global::IKVM.Attributes.LineNumberTable(7)]
		public virtual global::valmebex.mitavik.Candidate getRemoteCandidate() {
			return this._remoteCandidate;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 66, 104 })]
		private void setRemoteCandidate(global::valmebex.mitavik.Candidate value) {
			this._remoteCandidate = value;
		}
	}
}
