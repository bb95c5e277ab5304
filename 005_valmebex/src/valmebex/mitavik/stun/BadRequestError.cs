namespace valmebex.mitavik.stun
{
    /// <summary>
    /// STUN error 400 Bad Request: the request was malformed.
    /// </summary>
    public class BadRequestError : Error
    {
        public BadRequestError(string message) : base(valmebex.mitavik.ErrorCode.StunBadRequest, message)
        {
        }

        public BadRequestError() : this(null)
        {
        }

        public override string getDescription()
        {
            string text = base.getErrorCode().toString();
            if (base.getMessage() == null)
            {
                base.setMessage("Server responded with 400 Bad Request.");
            }
            return valmebex.StringExtensions.concat(text, " ", global::java.lang.String.instancehelper_trim(base.getMessage()));
        }
    }
}
