using System;
using System.Collections.Generic;
using System.Linq;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// Track base class.
	/// </summary>
	public abstract class MediaTrack : MediaTrackBase, GardaRaTrack, GardaRaElement, IElement
	{
		private string __id;
		/// <summary>
		/// Gets the ID.
		/// </summary>
		/// <returns>
		/// The ID.
		/// </retunrs>
		public virtual string getId() {
			return __id;
		}

		/// <summary>
		/// Gets the elements in the track.
		/// </summary>
		/// <returns>
		/// The elements in the track.
		/// </retunrs>
		public abstract GardaRaElement[] getElements();

		/// <summary>
		/// Adds a media element to the back of this track.
		/// </summary>
		/// <param name="next">
		/// The next element in the track.
		/// </param>
		/// <returns>
		/// The track.
		/// </returns>
		public virtual MediaTrack next(GardaRaInput next) {
			if (next != null) {
				// Streams are rejected before any wiring is done, so a failed call leaves the
				// track unchanged.
				if (isStream(next)) {
					throw new RuntimeException(new java.lang.Exception("A stream cannot belong to a media track."));
				}
				else {
					if (!getIsTerminated()) {

						// On an empty track nothing is wired, and the element simply becomes the
						// first element.
						if (!getIsEmpty()) {
							// When the track ends in a branch, the new element becomes an output
							// of every open track in that branch, so the branches merge into it.
							if (getIsBranched()) {
								addToBranch((MediaBranch)getLastElement(), next);
							}
							else {
								((GardaRaOutput)getLastElement()).addOutput(next);
							}
						}
					}
					else {
						throw new RuntimeException(new java.lang.Exception("Cannot add to a terminated track."));
					}
				}
				// The element is appended only after it is wired, and only if none of the checks
				// above threw.
				addElement(next);
			}
			return this;
		}

		/// <summary>
		/// Adds outputs to a branch.
		/// </summary>
		/// <param name="next">
		/// The next element in the track.
		/// </param>
		private void addToBranch(MediaBranch branch, GardaRaInput next) {
			// This recurses through nested branches. Null, empty and terminated tracks are
			// skipped. Example: in a branch of track A ending in a pipe and track B ending in a
			// sink, only A's last element gets the new output.
			MediaTrack[] tracks = branch.getTracks();
			for (int i = 0; i < tracks.Length; i++) {
				MediaTrack track = tracks[i];
				if (track != null && !track.getIsTerminated() && !track.getIsEmpty()) {
					if (track.getIsBranched()) {
						addToBranch((MediaBranch)track.getLastElement(), next);
					}
					else {
						((GardaRaOutput)track.getLastElement()).addOutput(next);
					}
				}
			}
		}

		/// <summary>
		/// Adds a branching media element to the back of this track.
		/// </summary>
		/// <param name="branch">
		/// The next branching element in the track.
		/// </param>
		/// <returns>
		/// The track.
		/// </returns>
		public virtual MediaTrack next(MediaBranch branch) {
			if (branch != null) {
				// A track may end in at most one branch. Further elements must first be merged
				// with next(GardaRaInput).
				if (!getIsBranched()) {

					if (!getIsTerminated()) {

						if (!getIsEmpty()) {

							MediaTrack[] tracks = branch.getTracks();
							for (int i = 0; i < tracks.Length; i++) {
								MediaTrack track = tracks[i];
								// The first element of each non-null, non-empty track becomes an
								// output of this track's last element. If this track is empty, the
								// branch is stored without any wiring.
								if (track != null && !track.getIsEmpty()) {
									((GardaRaOutput) getLastElement()).addOutput((GardaRaInput)track.getFirstElement());
								}
							}
						}
					}
					else {
						throw new RuntimeException(new java.lang.Exception("Cannot branch a terminated track."));
					}
				}
				else {
					throw new RuntimeException(new java.lang.Exception("Cannot branch a branched track. Try merging first."));
				}
				addElement(branch);
			}
			return this;
		}

		/// <summary>
		/// Adds any number of tracks to the back of this track.
		/// </summary>
		/// <param name="tracks">
		/// The next tracks in the track.
		/// </param>
		/// <returns>
		/// The track.
		/// </returns>
		public virtual MediaTrack next(MediaTrack[] tracks) {
			// The subclass wraps the tracks in a branch, so every rule of next(MediaBranch)
			// applies here too.
			return this.next(this.branchFromTracks(tracks));
		}

		/// <summary>
		/// Create a branch from tracks.
		/// </summary>
		/// <param name="tracks">
		/// The tracks
		/// </param>
		/// <returns>
		/// The branch.
		/// </returns>
		protected internal abstract MediaBranch branchFromTracks(MediaTrack[] tracks);

		/// <summary>
		/// Adds an element to the track.
		/// </summary>
		/// <param name="ime">
		/// The element.
		/// </param>
		protected internal abstract void addElement(GardaRaElement ime);

		/// <summary>
		/// Destroys the track.
		/// </summary>
		/// <returns>
		/// Whether the track was destroyed.
		/// </returns>
		public override bool destroy() {
			// Persistent elements are skipped. Listeners fire once, after all elements are
			// processed, and only if at least one element reported that it was destroyed.
			bool wasDestroyed = false;
			GardaRaElement[] elements = getElements();
			foreach (GardaRaElement element in elements) {
				if (!element.getPersistent()) {
					if (element.destroy()) {
						wasDestroyed = true;
					}
				}
			}
			if (wasDestroyed) {
				// The field is copied to a local first, so a removal that clears it between the
				// check and the call cannot cause a null dereference.
				IAction0 onDestroyed = _onDestroyed;
				if (onDestroyed != null) {
					onDestroyed.invoke();
				}
			}
			return wasDestroyed;
		}

		private List __onDestroyed;
		private IAction0 _onDestroyed;
		/// <summary>
		/// Adds an action to execute when the element is destroyed.
		/// </summary>
		/// <param name="value">
		/// The action.
		/// </param>
		public override void addOnDestroyed(IAction0 value) {
			if (value != null) {
				if (_onDestroyed == null) {
					// The invoker is created on the first add only. It reads the track's list each
					// time it is invoked, so one invoker serves every listener added later.
					_onDestroyed = new OnDestroyedInvoker(this);
				}
				__onDestroyed.add(value);
			}
		}

		/// <summary>
		/// Removes an action to execute when the element is destroyed.
		/// </summary>
		/// <param name="value">
		/// The action.
		/// </param>
		public override void removeOnDestroyed(IAction0 value) {
			if (value is IActionDelegate0) {
				// A delegate wrapper passed to remove is usually a new object that is not equal to
				// the stored one. The stored wrapper with the same ID is looked up so that remove
				// finds it. If no stored wrapper has that ID, the given value is removed as is.
				IAction0 valueWithId = Global.findIActionDelegate0WithId(__onDestroyed, ((IActionDelegate0)value).getId());
				if (valueWithId != null) {
					value = valueWithId;
				}
			}
			__onDestroyed.remove(value);
			if (__onDestroyed.size() == 0) {
				// A null invoker is how destroy and the raise methods know there are no listeners,
				// so it is cleared once the last listener is removed. Removing a listener that is
				// not in the list leaves the size, and the invoker, unchanged.
				_onDestroyed = null;
			}
		}

		private List __onStarted;
		private IAction0 _onStarted;
		/// <summary>
		/// Adds an action to execute when the element is started.
		/// </summary>
		/// <param name="value">
		/// The action.
		/// </param>
		public override void addOnStarted(IAction0 value) {
			if (value != null) {
				if (_onStarted == null) {
					_onStarted = new OnStartedInvoker(this);
				}
				__onStarted.add(value);
			}
		}

		protected internal virtual void raiseOnStarted() {
			IAction0 onStarted = _onStarted;
			if (onStarted != null) {
				onStarted.invoke();
			}		
		}

		/// <summary>
		/// Removes an action to execute when the element is started.
		/// </summary>
		/// <param name="value">
		/// The action.
		/// </param>
		public override void removeOnStarted(IAction0 value) {
			if (value is IActionDelegate0) {
				IAction0 valueWithId = Global.findIActionDelegate0WithId(__onStarted, ((IActionDelegate0)value).getId());
				if (valueWithId != null) {
					value = valueWithId;
				}
			}
			__onStarted.remove(value);
			if (__onStarted.size() == 0) {
				_onStarted = null;
			}
		}

		private List __onStopped;
		private IAction0 _onStopped;
		/// <summary>
		/// Adds an action to execute when the element is stopped.
		/// </summary>
		/// <param name="value">
		/// The action.
		/// </param>
		public override void addOnStopped(IAction0 value) {
			if (value != null) {
				if (_onStopped == null) {
					_onStopped = new OnStoppedInvoker(this);
				}
				__onStopped.add(value);
			}
		}
		protected internal virtual void raiseOnStopped() {
			IAction0 onStopped = _onStopped;
			if (onStopped != null) {
				onStopped.invoke();
			}
		}

		/// <summary>
		/// Removes an action to execute when the element is stopped.
		/// </summary>
		/// <param name="value">
		/// The action.
		/// </param>
		public override void removeOnStopped(IAction0 value) {
			if (value is IActionDelegate0) {
				IAction0 valueWithId = Global.findIActionDelegate0WithId(__onStopped, ((IActionDelegate0)value).getId());
				if (valueWithId != null) {
					value = valueWithId;
				}
			}
			__onStopped.remove(value);
			if (__onStopped.size() == 0) {
				_onStopped = null;
			}
		}

		/// <summary>
		/// Changes the sink output format on the active sink.
		/// </summary>
		/// <param name="sinkOutput">
		/// The format.
		/// </param>
		/// <returns>
		/// The promise.
		/// </returns>
		public override Future changeSinkOutput(SinkOutput sinkOutput) {
			MediaSink activeSink = getActiveSink();
			if (activeSink != null) {
				return activeSink.changeOutput(sinkOutput);
			}
			// With no active sink, the call returns a rejected promise instead of throwing, so
			// callers handle both outcomes through the promise.
			Promise promise = new Promise();
			promise.reject(new java.lang.Exception("Track has no active sink."));
			return promise;
		}

		/// <summary>
		/// Gets the sink output mimetype of the active sink.
		/// </summary>
		/// <returns>
		/// The sink output.
		/// </returns>
		public override SinkOutput getSinkOutput() {
			MediaSink activeSink = getActiveSink();
			if (activeSink != null) {
				return activeSink.getOutput();
			}
			return null;
		}

		/// <summary>
		/// Sets the sink output mimetype of the active sink.
		/// </summary>
		/// <param name="value">
		/// The sink output mimetype.
		/// </param>
		public override void setSinkOutput(SinkOutput value) {
			MediaSink activeSink = getActiveSink();
			if (activeSink != null) {
				activeSink.setOutput(value);
			}
		}

		/// <summary>
		/// Gets the sink output mimetypes of the track.
		/// </summary>
		/// <returns>
		/// The sink output mimetypes.
		/// </returns>
		public override Future getSinkOutputs() {
			MediaSink activeSink = getActiveSink();
			if (activeSink != null) {
				return activeSink.getOutputs();
			}
			Promise promise = new Promise();
			// Having no sink means there are no formats to offer, which is not an error. The
			// promise therefore resolves with an empty array, whereas the change method rejects.
			promise.resolve(new SinkOutput[0]);
			return promise;
		}

		/// <summary>
		/// Changes the source input type on the active source.
		/// </summary>
		/// <param name="sourceInput">
		/// The type.
		/// </param>
		/// <returns>
		/// The promise.
		/// </returns>
		public override Future changeSourceInput(SourceInput sourceInput) {
			MediaSource source = getSource();
			if (source != null) {
				return source.changeInput(sourceInput);
			}
			Promise promise = new Promise();
			promise.reject(new java.lang.Exception("Track has no source."));
			return promise;
		}

		/// <summary>
		/// Gets the source input type of the active source.
		/// </summary>
		/// <returns>
		/// The source input type.
		/// </returns>
		public override SourceInput getSourceInput() {
			MediaSource source = getSource();
			if (source != null) {
				return source.getInput();
			}
			return null;
		}

		/// <summary>
		/// Sets the source input type of the active source.
		/// </summary>
		/// <param name="value">
		/// The source input type.
		/// </param>
		public override void setSourceInput(SourceInput value) {
			MediaSource source = getSource();
			if (source != null) {
				source.setInput(value);
			}
		}

		/// <summary>
		/// Gets the source input types of the source.
		/// </summary>
		/// <returns>
		/// The source input types.
		/// </returns>
		public override Future getSourceInputs() {
			MediaSource source = getSource();
			if (source != null) {
				return source.getInputs();
			}
			Promise promise = new Promise();
			// As with the sink outputs, a missing source resolves with an empty array rather than
			// rejecting.
			promise.resolve(new SourceInput[0]);
			return promise;
		}

		/// <summary>
		/// Gets whether the element is muted.
		/// </summary>
		/// <returns>
		/// Whether the element is muted.
		/// </returns>
		public override bool getMuted() {
			GardaRaElement[] elements = getElements();
			foreach (GardaRaElement element in elements) {
				// The track counts as muted if any single element is muted.
				if (element.getMuted()) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets whether the element is muted.
		/// </summary>
		/// <param name="value">
		/// Whether the element is muted.
		/// </param>
		public override void setMuted(bool value) {
			bool mute = value;
			GardaRaElement[] elements = getElements();
			foreach (GardaRaElement element in elements) {
				// Every element is set, persistent ones included.
				element.setMuted(mute);
			}
		}

		/// <summary>
		/// Gets an element that matches the given query.
		/// </summary>
		/// <param name="where">
		/// The query.
		/// </param>
		/// <param name="recurse">
		/// Whether to recurse.
		/// </param>
		/// <returns>
		/// The element.
		/// </returns>
		public virtual GardaRaElement findElement(IFunction1 where, bool recurse) {
			java.util.ArrayList tmp_elements = findElements(where, recurse);
			// An empty result gives null rather than an exception.
			if (ArrayListExtensions.getCount(tmp_elements) == 0) {
				return null;
			}
			return (GardaRaElement)ArrayListExtensions.getItem(tmp_elements).get(0);
		}

		/// <summary>
		/// Gets an element that matches the given query.
		/// </summary>
		/// <param name="where">
		/// The query.
		/// </param>
		/// <returns>
		/// The element.
		/// </returns>
		public virtual GardaRaElement findElement(IFunction1 where) {
			return this.findElement(where, true);
		}

		/// <summary>
		/// Gets elements that match the given query.
		/// </summary>
		/// <param name="where">
		/// The query.
		/// </param>
		/// <param name="recurse">
		/// Whether to recurse.
		/// </param>
		/// <returns>
		/// The elements.
		/// </returns>
		public virtual java.util.ArrayList findElements(IFunction1 where, bool recurse) {
			java.util.ArrayList elements = new java.util.ArrayList();

			GardaRaElement[] arr = getElements();
			foreach (GardaRaElement element in arr) {
				// The predicate must return a java.lang.Boolean, or the cast throws. A branch
				// element can match itself, and it is listed before the elements of its tracks.
				if (((java.lang.Boolean)where.invoke(element)).booleanValue()) {
					elements.add(element);
				}
				// The search is depth-first and keeps track order, so the first match is the
				// earliest element along the first matching path.
				if (recurse && isBranch(element)) {
					MediaBranch branch = (MediaBranch)element;
					MediaTrack[] tracks = branch.getTracks();
					foreach (MediaTrack track in tracks) {
						if (track != null) {
							ArrayListExtensions.addRange(elements, track.findElements(where, recurse));
						}
					}
				}
			}

			return elements;
		}

		/// <summary>
		/// Gets elements that match the given query.
		/// </summary>
		/// <param name="where">
		/// The query.
		/// </param>
		/// <returns>
		/// The elements.
		/// </returns>
		public virtual java.util.ArrayList findElements(IFunction1 where) {
			return this.findElements(where, true);
		}

		/// <summary>
		/// Gets the input.
		/// </summary>
		/// <returns>
		/// The input.
		/// </returns>
		public virtual GardaRaInput getInput() {
			// When the track starts with a branch, this is the first input of its first track that
			// has one.
			GardaRaInput[] inputs = getInputs();
			if (inputs.Length == 0) {
				return null;
			}
			return inputs[0];
		}

		/// <summary>
		/// Gets the input format.
		/// </summary>
		/// <returns>
		/// The format.
		/// </returns>
		public virtual MediaFormat getInputFormat() {
			// This looks only at the first element itself and does not descend into a branch the
			// way getInputs does.
			GardaRaElement first = getFirstElement();
			if (first != null) {
				if (isInput(first)) {
					GardaRaInput input = (GardaRaInput)first;
					return input.getInputFormat();
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the output.
		/// </summary>
		/// <returns>
		/// The output.
		/// </returns>
		public virtual GardaRaOutput getOutput() {
			GardaRaOutput[] outputs = getOutputs();
			if (outputs.Length == 0) {
				return null;
			}
			return outputs[0];
		}

		/// <summary>
		/// Gets the output format.
		/// </summary>
		/// <returns>
		/// The format.
		/// </returns>
		public virtual MediaFormat getOutputFormat() {
			// This looks only at the last element. A track that ends in a branch does not report
			// its tracks' formats here, even though getOutputs descends into them.
			GardaRaElement last = getLastElement();
			if (last != null) {
				if (isOutput(last)) {
					GardaRaOutput output = (GardaRaOutput)last;
					return output.getOutputFormat();
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the inputs.
		/// </summary>
		/// <returns>
		/// The inputs.
		/// </returns>
		public virtual GardaRaInput[] getInputs() {
			java.util.ArrayList inputs = new java.util.ArrayList();

			GardaRaElement first = getFirstElement();
			if (isInput(first)) {
				inputs.add((GardaRaInput)first);
			}
			else if (isBranch(first)) {
				MediaBranch branch = (MediaBranch)first;
				MediaTrack[] tracks = branch.getTracks();
				foreach (MediaTrack track in tracks) {
					if (track != null) {
						ArrayListExtensions.addRange(inputs, track.getInputs());
					}
				}
			}

			return arrayFromInputs(inputs);
		}

		/// <summary>
		/// Create an array from input elements.
		/// </summary>
		/// <param name="al">
		/// The ArrayList.
		/// </param>
		/// <returns>
		/// The input elements.
		/// </returns>
		protected internal abstract GardaRaInput[] arrayFromInputs(java.util.ArrayList al);

		/// <summary>
		/// Gets the outputs.
		/// </summary>
		/// <returns>
		/// The outputs.
		/// </returns>
		public virtual GardaRaOutput[] getOutputs() {
			java.util.ArrayList outputs = new java.util.ArrayList();

			GardaRaElement last = getLastElement();
			// Outputs of nested branches are flattened into one array. Example: a branch of two
			// tracks that each end in a pipe gives two outputs.
			if (isOutput(last)) {
				outputs.add((GardaRaOutput)last);
			}
			else if (isBranch(last)) {
				MediaBranch branch = (MediaBranch)last;
				MediaTrack[] tracks = branch.getTracks();
				foreach (MediaTrack track in tracks) {
					if (track != null) {
						ArrayListExtensions.addRange(outputs, track.getOutputs());
					}
				}
			}

			return arrayFromOutputs(outputs);
		}

		/// <summary>
		/// Create an array from output elements.
		/// </summary>
		/// <param name="al">
		/// The ArrayList.
		/// </param>
		/// <returns>
		/// The output elements.
		/// </returns>
		protected internal abstract GardaRaOutput[] arrayFromOutputs(java.util.ArrayList al);

		/// <summary>
		/// Gets the last element in the track.
		/// </summary>
		/// <returns>
		/// The last element.
		/// </returns>
		public virtual GardaRaElement getLastElement() {
			return (GardaRaElement)Utility.lastOrDefault(getElements());
		}

		/// <summary>
		/// Gets the first element in the track.
		/// </summary>
		/// <returns>
		/// The first element in the track.
		/// </returns>
		public virtual GardaRaElement getFirstElement() {
			return (GardaRaElement)Utility.firstOrDefault(getElements());
		}

		/// <summary>
		/// Gets whether the track is empty.
		/// </summary>
		/// <returns>
		/// Whether the track is empty.
		/// </returns>
		public virtual bool getIsEmpty() {
			// A track is empty exactly when getFirstElement returns null, and getIsBranched and
			// getIsTerminated both depend on this check.
			return (getFirstElement() == null);
		}

		/// <summary>
		/// Gets whether the track is branched.
		/// </summary>
		/// <returns>
		/// Whether the track is branched.
		/// </returns>
		public virtual bool getIsBranched() {
			return (!getIsEmpty() && isBranch(getLastElement()));
		}

		/// <summary>
		/// Gets whether the track is terminated.
		/// </summary>
		/// <returns>
		/// Whether the track is terminated.
		/// </returns>
		public virtual bool getIsTerminated() {
			// A track whose last element is a sink is terminated, and next rejects any further
			// additions to it.
			return (!getIsEmpty() && isSink(getLastElement()));
		}

		/// <summary>
		/// Gets whether the given object is a branch element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is a branch element.
		/// </returns>
		protected internal abstract bool isBranch(GardaRaElement ime);

		/// <summary>
		/// Gets whether the given object is an input element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is an input element.
		/// </returns>
		protected internal abstract bool isInput(GardaRaElement ime);

		/// <summary>
		/// Gets whether the given object is an output element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is an output element.
		/// </returns>
		protected internal abstract bool isOutput(GardaRaElement ime);

		/// <summary>
		/// Gets whether the given object is a stream element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is a stream element.
		/// </returns>
		protected internal abstract bool isStream(GardaRaElement ime);

		/// <summary>
		/// Gets whether the given object is a pipe element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is a pipe element.
		/// </returns>
		protected internal abstract bool isPipe(GardaRaElement ime);

		/// <summary>
		/// Gets whether the given object is a sink element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is a sink element.
		/// </returns>
		protected internal abstract bool isSink(GardaRaElement ime);

		/// <summary>
		/// Gets whether the given object is a source element.
		/// </summary>
		/// <param name="ime">
		/// The object to test.
		/// </param>
		/// <returns>
		/// Whether the object is a source element.
		/// </returns>
		protected internal abstract bool isSource(GardaRaElement ime);

		/// <summary>
		/// Gets a string label for this element.
		/// </summary>
		/// <returns>
		/// The string.
		/// </returns>
		public abstract string getLabel();

		/// <summary>
		/// Gets the active sink in the track. If the active track is branched, 
		/// this will recurse until an active track is found that is not branch.
		/// </summary>
		/// <returns>
		/// The sink.
		/// </returns>
		public virtual MediaSink getActiveSink() {
			// The track's own sink is preferred only when it is enabled. Otherwise, only the
			// branch's active track is followed, so sinks on the other tracks are never returned.
			MediaSink sink = getSink();
			if (sink != null && !sink.getDisabled()) {
				return sink;
			}
			else {
				GardaRaElement last = getLastElement();
				if (isBranch(last)) {
					MediaBranch branch = (MediaBranch)last;
					MediaTrack activeTrack = branch.getActiveTrack();
					if (activeTrack != null) {
						return activeTrack.getActiveSink();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Create an array from sink elements.
		/// </summary>
		/// <param name="al">
		/// The ArrayList.
		/// </param>
		/// <returns>
		/// The sink elements.
		/// </returns>
		protected internal abstract MediaSink[] arrayFromSinks(java.util.ArrayList al);

		/// <summary>
		/// Gets the sinks.
		/// </summary>
		/// <returns>
		/// The sinks.
		/// </returns>
		public virtual MediaSink[] getSinks() {
			java.util.ArrayList sinks = new java.util.ArrayList();

			GardaRaElement last = getLastElement();
			// Unlike getActiveSink, this collects every sink in every branch, including disabled
			// ones.
			if (isSink(last)) {
				sinks.add((MediaSink)last);
			}
			else if (isBranch(last)) {
				MediaBranch branch = (MediaBranch)last;
				MediaTrack[] tracks = branch.getTracks();
				foreach (MediaTrack track in tracks) {
					if (track != null) {
						ArrayListExtensions.addRange(sinks, track.getSinks());
					}
				}
			}

			return arrayFromSinks(sinks);
		}

		/// <summary>
		/// Gets the sink.
		/// </summary>
		/// <returns>
		/// The sink.
		/// </returns>
		public virtual MediaSink getSink() {
			GardaRaElement last = getLastElement();
			if (last != null && isSink(last)) {
				return (MediaSink)last;
			}
			return null;
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <returns>
		/// The source.
		/// </returns>
		public virtual MediaSource getSource() {
			GardaRaElement first = getFirstElement();
			if (first != null && isSource(first)) {
				return (MediaSource)first;
			}
			return null;
		}

		/// <summary>
		/// Sets whether the track is persistent.
		/// </summary>
		/// <param name="value">
		/// The value.
		/// </param>
		public virtual void setPersistent(bool value) {
			// This sets only the track's own flag. destroy checks each element's getPersistent,
			// not this flag.
			bool persistent = value;
			this._persistent = persistent;
		}
		private bool _persistent;


		/// <summary>
		/// Gets whether the track is persistent.
		/// </summary>
		/// <returns>
		/// The value.
		/// </retunrs>
		public virtual bool getPersistent() {
			return this._persistent;
		}


		/// <summary>
		/// Gets whether the track is disabled.
		/// </summary>
		/// <returns>
		/// Whether the track is disabled.
		/// </returns>
		public virtual bool getDisabled() {
			GardaRaElement first = getFirstElement();
			// Only the first element decides, and an empty track is never disabled.
			return (first != null && first.getDisabled());
		}

		/// <summary>
		/// Gets the pipeline JSON.
		/// </summary>
		/// <returns>
		/// The pipeline JSON.
		/// </returns>
		public virtual string getPipelineJson() {
			GardaRaElement first = getFirstElement();
			if (first != null) {
				return first.getPipelineJson();
			}
			// The string "null" keeps the result valid JSON for an empty track.
			return "null";
		}

		/// <summary>
		/// Initializes a new track.
		/// </summary>
		protected internal MediaTrack() {
			// The lists exist from construction, so add and remove never see a null list. Only the
			// invokers are created lazily.
			this.__onDestroyed = new java.util.ArrayList();
			this.__onStarted = new java.util.ArrayList();
			this.__onStopped = new java.util.ArrayList();

			_onDestroyed = null;
			_onStarted = null;
			_onStopped = null;
			// The ID is the GUID text with its hyphens removed. If the GUID text has the usual
			// 36-character form, the ID is 32 characters.
			__id = Guid.newGuid().toString().Replace("-", "");
		}

		internal class OnDestroyedInvoker : java.lang.Object, IAction0 {
			private readonly MediaTrack track;

			internal OnDestroyedInvoker(MediaTrack track) {
				this.track = track;
			}

			public virtual void invoke() {
				// Iterating a copy lets a listener add or remove listeners while the event is
				// firing. Changing the live java.util.ArrayList during iteration would throw
				// ConcurrentModificationException.
				Iterator iterator = new java.util.ArrayList(track.__onDestroyed).iterator();
				while (iterator.hasNext()) {
					IAction0 action = (IAction0)iterator.next();
					action.invoke();
				}
			}
		}

		internal class OnStartedInvoker : java.lang.Object, IAction0 {
			private readonly MediaTrack track;

			internal OnStartedInvoker(MediaTrack track) {
				this.track = track;
			}

			public virtual void invoke() {
				Iterator iterator = new java.util.ArrayList(track.__onStarted).iterator();
				while (iterator.hasNext()) {
					IAction0 action = (IAction0)iterator.next();
					action.invoke();
				}
			}
		}

		internal class OnStoppedInvoker : java.lang.Object, IAction0 {
			private readonly MediaTrack track;

			internal OnStoppedInvoker(MediaTrack track) {
				this.track = track;
			}

			public virtual void invoke() {
				Iterator iterator = new java.util.ArrayList(track.__onStopped).iterator();
				while (iterator.hasNext()) {
					IAction0 action = (IAction0)iterator.next();
					action.invoke();
				}
			}
		}
	}
}
