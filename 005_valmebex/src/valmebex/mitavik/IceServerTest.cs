/*
 * Runs a one-shot ICE candidate gathering against a single STUN or TURN server and reports the
 * gathered candidates through a promise. run() hands the work to ManagedThread.dispatch, where
 * RunAction refuses overlapping runs, builds a fresh IceGatherer, and wires two handlers to it
 * before starting it. LocalCandidateAction and StateChangeAction share one candidate list per run:
 * the first appends each gathered candidate, and the second turns the list into an
 * IceServerTestResult when gathering completes or rejects the promise when it fails. The _running
 * flag is set under _runningLock and cleared on each outcome, so the same instance can be run
 * again after a run settles.
 */
namespace valmebex.mitavik
{
    ///<summary>
    /// A class that can be used to test ICE between a STUN and/or TURN server
    /// using the given ICE server information.
    ///</summary>
    public class IceServerTest : java.lang.Object
    {
        private valmebex.mitavik.AddressType[] _iceAddressTypes;

        /// <summary>
        /// Replaced with a new gatherer on every run; the current run's handlers are registered on
        /// this gatherer.
        /// </summary>
        private valmebex.mitavik.IceGatherer _iceGatherer;

        private valmebex.mitavik.IcePortRange _icePortRange;

        private valmebex.mitavik.IceServer _iceServer;

        /// <summary>
        /// True from the start of a run until the gatherer completes or fails; it is volatile, and
        /// the handlers clear it without taking _runningLock.
        /// </summary>
        private volatile bool _running;

        /// <summary>
        /// Used only around the check-and-set of _running in RunAction, so two dispatched runs
        /// cannot both pass the check.
        /// </summary>
        private object _runningLock;

        ///<summary>
        /// Gets the ICE server to test.
        ///</summary>
        public virtual valmebex.mitavik.IceServer getIceServer()
        {
            return _iceServer;
        }

        ///<summary>
        /// Gets the ICE port range to use.
        ///</summary>
        public virtual valmebex.mitavik.IcePortRange getIcePortRange()
        {
            return _icePortRange;
        }

        ///<summary>
        /// Gets the ICE address types to use.
        ///</summary>
        public virtual valmebex.mitavik.AddressType[] getIceAddressTypes()
        {
            return _iceAddressTypes;
        }

        private void setIceGatherer(valmebex.mitavik.IceGatherer value)
        {
            _iceGatherer = value;
        }

        private valmebex.mitavik.IceGatherer getIceGatherer()
        {
            return _iceGatherer;
        }

        private void setIceServer(valmebex.mitavik.IceServer value)
        {
            _iceServer = value;
        }

        private void setIcePortRange(valmebex.mitavik.IcePortRange value)
        {
            _icePortRange = value;
        }

        private void setIceAddressTypes(valmebex.mitavik.AddressType[] value)
        {
            _iceAddressTypes = value;
        }

        public IceServerTest(valmebex.mitavik.IceServer iceServer, valmebex.mitavik.IcePortRange icePortRange, valmebex.mitavik.AddressType[] iceAddressTypes)
            : base()
        {
            _running = false;
            _runningLock = new java.lang.Object();
            // A null port range becomes a default IcePortRange, and a null address-type array
            // becomes IPv4 plus IPv6, so the gatherer options never receive null for either.
            if (ReferenceEquals(icePortRange, null))
            {
                icePortRange = new valmebex.mitavik.IcePortRange();
            }

            if (ReferenceEquals(iceAddressTypes, null))
            {
                iceAddressTypes = new valmebex.mitavik.AddressType[] { valmebex.mitavik.AddressType.IPv4, valmebex.mitavik.AddressType.IPv6 };
            }

            setIceServer(iceServer);
            setIcePortRange(icePortRange);
            setIceAddressTypes(iceAddressTypes);
        }

        public IceServerTest(valmebex.mitavik.IceServer iceServer, valmebex.mitavik.IcePortRange icePortRange)
            : this(iceServer, icePortRange, null)
        {
        }

        ///<summary>
        /// Runs the test.
        ///</summary>
        private Promise doRun(Promise promise)
        {
            // Errors raised inside RunAction are reported as rejections of this same promise
            // rather than thrown from run().
            ManagedThread.dispatch(new RunAction(this, promise));

            return promise;
        }

        public IceServerTest(valmebex.mitavik.IceServer iceServer)
            : this(iceServer, null)
        {
        }

        ///<summary>
        /// Runs the test.
        ///</summary>
        public virtual valmebex.mitavik.Future run()
        {
            // Each call gets its own promise, and RunAction or StateChangeAction settles the
            // returned Future.
            return doRun(new Promise());
        }

        private void doRun(Promise promise, java.util.ArrayList candidates)
        {
            // Both handlers are registered before start(), so events raised while the gatherer
            // starts reach them; both share the same candidates list.
            getIceGatherer().addOnStateChange(new StateChangeAction(this, promise, candidates));

            getIceGatherer().addOnLocalCandidate(new LocalCandidateAction(this, candidates));

            // A false return becomes an exception, which RunAction's catch turns into a rejection
            // of the promise.
            if (!getIceGatherer().start())
            {
                throw new java.lang.RuntimeException(new java.lang.Exception("Could not start ICE gatherer."));
            }
        }

        internal class RunAction : java.lang.Object, IAction0
        {
            internal valmebex.mitavik.Promise promise;

            internal valmebex.mitavik.IceServerTest test;

            internal RunAction(valmebex.mitavik.IceServerTest test, valmebex.mitavik.Promise promise) : base()
            {
                this.test = test;
                this.promise = promise;
            }

            public virtual void invoke()
            {
                try
                {
                    object runningLock = test._runningLock;

                    // The check and the set of _running happen together under the lock, so a
                    // second run on this instance is refused while one is in progress.
                    lock (runningLock)
                    {
                        if (test._running)
                        {
                            throw new java.lang.RuntimeException(new java.lang.Exception("Test is already running."));
                        }

                        test._running = true;
                    }

                    // The same plain object is passed as the gatherer's first argument and is also
                    // wrapped in a Scheduler for its second argument.
                    object scheduler = new java.lang.Object();
                    // With no ICE server, the options get a null server array rather than an array
                    // holding a null entry.
                    valmebex.mitavik.IceServer[] iceServer = !(test.getIceServer() is null) ? new valmebex.mitavik.IceServer[]
                        {
                            test.getIceServer(),
                        } :
                                                      null;
                    // A new gatherer and a new candidate list are made for each run, so candidates
                    // from an earlier run never appear in a later result.
                    test.setIceGatherer(new valmebex.mitavik.IceGatherer(scheduler, new Scheduler(scheduler), new valmebex.mitavik.IceGatherOptions(valmebex.mitavik.IceGatherPolicy.getOnce(), iceServer, test.getIcePortRange(), test.getIceAddressTypes())));
                    test.doRun(promise, new java.util.ArrayList());
                }
                catch (System.Exception e)
                {
                    // Clears the flag so the instance can be run again, and maps the .NET
                    // exception to a Java exception for the rejection.
                    test._running = false;
                    promise.reject(ikvm.runtime.Util.mapException(e) as java.lang.Exception);
                }
            }
        }

        internal class StateChangeAction : java.lang.Object, IAction1
        {
            internal valmebex.mitavik.Promise promise;

            internal java.util.ArrayList candidates;

            internal valmebex.mitavik.IceServerTest test;

            internal StateChangeAction(valmebex.mitavik.IceServerTest test, valmebex.mitavik.Promise promise, java.util.ArrayList candidates) : base()
            {
                this.test = test;
                this.promise = promise;
                this.candidates = candidates;
            }

            public virtual void invoke(valmebex.mitavik.IceGatherer g)
            {
                // On Failed, the message gets the gatherer error's message appended after a space,
                // or nothing when getError() is null; for example, an error message "timeout"
                // gives "ICE gatherer failed. timeout".
                if (valmebex.mitavik.Global.equals(g.getState(), valmebex.mitavik.IceGatheringState.Failed))
                {
                    test._running = false;
                    this.promise.reject(new java.lang.Exception(StringExtensions.format("ICE gatherer failed.{0}", g.getError() != null ? StringExtensions.concat(" ", java.lang.Throwable.instancehelper_getMessage(g.getError().getException())) : StringExtensions.empty)));
                }
                else
                {
                    // Only Failed and Complete settle the promise; all other states are ignored.
                    if (valmebex.mitavik.Global.equals(g.getState(), valmebex.mitavik.IceGatheringState.Complete))
                    {
                        test._running = false;
                        // The result holds an array copy of the candidates gathered so far, and
                        // the gatherer is stopped only after the promise resolves.
                        this.promise.resolve(new IceServerTestResult((Candidate[])this.candidates.toArray(new Candidate[0])));
                        g.stop();
                    }
                }
            }

            public virtual void invoke(object obj)
            {
                // Untyped entry point that casts its argument and forwards to the typed overload.
                invoke((valmebex.mitavik.IceGatherer)obj);
            }
        }

        internal class LocalCandidateAction : java.lang.Object, IAction2
        {
            internal java.util.ArrayList candidates;

            internal valmebex.mitavik.IceServerTest test;

            internal LocalCandidateAction(valmebex.mitavik.IceServerTest test, java.util.ArrayList candidates) : base()
            {
                this.test = test;
                this.candidates = candidates;
            }

            public virtual void invoke(valmebex.mitavik.IceGatherer g, valmebex.mitavik.IceCandidate iceCandidate)
            {
                // Each local candidate is converted with toCandidate(1, 0) and appended to the
                // list that StateChangeAction later turns into the result.
                this.candidates.@add((object)(iceCandidate.toCandidate(1, 0)));
            }

            public virtual void invoke(object obj1, object obj2)
            {
                // Untyped entry point that casts both arguments and forwards to the typed
                // overload.
                invoke((valmebex.mitavik.IceGatherer)obj1, (valmebex.mitavik.IceCandidate)obj2);
            }
        }
    }
}
