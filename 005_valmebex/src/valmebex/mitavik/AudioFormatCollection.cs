namespace valmebex.mitavik{
    /**
     * Represents a collection of audio formats.
     */
    public class AudioFormatCollection : MediaFormatCollection{[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]protected internal virtual object[] __nd1a9fba65c766851c70e0484 (java.util.ArrayList al){return this.arrayFromList (al);}[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]protected internal virtual valmebex.mitavik.Collection __nfdb18661d34b1a4dcf08081c (){return this.createCollection ();}

        /**
         * Create a new instance of AudioFormatCollection.
         * @return Audio format collection.
         */
        protected internal override valmebex.mitavik.Collection createCollection(){
            return new AudioFormatCollection();
        }

        /**
         * Converts an array list or audio format's to an array of audio formats.
         * @param list The list to convert to an array.
         * @return Audio formats.
         */
        protected internal override object[] arrayFromList(java.util.ArrayList list){
            // A zero-length typed array makes toArray return an AudioFormat[] of the list's size.
            // Every item must be an AudioFormat, or the copy fails with ArrayStoreException.
            return (valmebex.mitavik.AudioFormat[])((object[])list.toArray(new valmebex.mitavik.AudioFormat[0]));
        }

        /**
         * Initializes a new instance of the AudioFormatCollection class.
         */
        public AudioFormatCollection(){}
    }
}
