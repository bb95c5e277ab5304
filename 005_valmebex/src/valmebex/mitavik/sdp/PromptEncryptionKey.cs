namespace valmebex.mitavik.sdp
{

/// <summary>
/// The method and value text is just "prompt" and carries no key data.
/// </summary>
public class PromptEncryptionKey : EncryptionKey
{
    /**
     * Initializes a new prompt encryption key.
     */
    public PromptEncryptionKey ()
    {
    }

    internal override string getMethodAndValue ()
    {
        return "prompt";
    }

}

}
