/*
 * Supplies the four ICE candidate type strings; CandidateAttribute compares against the host value
 * to decide whether to write the related address and port.
 */
using java.lang;

namespace valmebex.mitavik.sdp.ice
{
  public abstract class CandidateType : java.lang.Object
  {
    public static string getPeerReflexive()
    {
      return "prflx";
    }

    public static string getServerReflexive()
    {
      return "srflx";
    }

    public static string getRelayed()
    {
      return "relay";
    }

    public static string getHost()
    {
      return "host";
    }

    public CandidateType()
    {
    }
  }
}
