namespace valmebex.mitavik {

///<summary>
/// A class that represents an SCTP stream.
///</summary>
internal class SctpStream : java.lang.Object {
/// <returns> the id<int></returns>
public virtual int getId() { return _id; }

/// <returns> the next_ssn<int></returns>
public virtual int getNextSsn() { return _nextSsn; }

/// <param name="value"> the id to set.</param>
private void setId(int value) {
_id = value;
}


/// <param name="value"> the next_ssn to set.</param>
public virtual void setNextSsn(int value) {
_nextSsn = value;
}


/// <param name="idValue"> the id</param>
public SctpStream(int idValue) {
// Every stream starts with SSN 0. The id cannot change after construction because setId is
// private.
setNextSsn(0);setId(idValue);
}


private int _id;
private int _nextSsn;}
}
