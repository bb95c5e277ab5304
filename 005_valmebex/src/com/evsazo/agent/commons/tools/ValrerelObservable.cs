/*
 * An Observable whose notifyObservers overloads mark it changed first, so each call reaches the
 * registered observers instead of being skipped as unchanged.
 */
using java.util;

namespace com.evsazo.agent.commons.tools {

    public class ValrerelObservable : Observable {


        public ValrerelObservable() {
        }

        public override void notifyObservers(object data) {

            this.setChanged();
            base.notifyObservers(data);
        }

        public override void notifyObservers() {
            this.setChanged();
            base.notifyObservers();
        }
    }
}
