namespace SmartRecoveryNet
{
    /// <summary>
    /// Outcome of RadixActivation.Activate: ErrorCode is the service's code or an AS_ code, for
    /// RadixActivation.ErrorSupportCode and ErrorMessageText.
    /// </summary>
    public class ActivationResult
    {
        public bool Success { get; set; }
        public string ErrorCode { get; set; }
        public string Message { get; set; }
    }
}
