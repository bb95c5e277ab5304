/*
 * Keeps an SDP frame-rate attribute value as the raw string it was given, with no numeric parsing,
 * and writes it back out unchanged.
 */
namespace valmebex.mitavik.sdp {
  /// Frame Rate SDP attribute.
  public class FrameRateAttribute : Attribute {
    public static FrameRateAttribute fromAttributeValue(string value) {
      return new FrameRateAttribute(value);
    }

    private string _frameRate;
    public virtual string getFrameRate() {
      return _frameRate;
    }

    private void setFrameRate(string value) {
      _frameRate = value;
    }

    public FrameRateAttribute(string frameRate) {
      setAttributeType(valmebex.mitavik.sdp.AttributeType.framerate);
      // Null is rejected with a RuntimeException wrapping the message, so getFrameRate never
      // returns null.
      if (frameRate == null) {
        java.lang.Exception e = new java.lang.Exception("frameRate cannot be null.");
        throw new java.lang.RuntimeException(e);
      }
      setFrameRate(frameRate);
    }

    protected internal override string getAttributeValue() {
      return getFrameRate();
    }
  }
}
