namespace valmebex
{
    /// <summary>
    /// Kinds of WebSocket frame (RFC 6455 opcodes); Unknown marks an opcode WebSocket does not
    /// handle. Written from its caller (WebSocket).
    /// </summary>
    public enum WebSocketFrameType
    {
        Unknown,
        Continuation,
        Text,
        Binary,
        Close,
        Ping,
        Pong
    }
}
