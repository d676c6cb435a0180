// Replaces the media library service and its client: the outcome of a service call.
namespace ShareFaithClient
{
    /// <summary>Outcome of a call. Success and None are the same value.</summary>
    public enum ErrorTypes
    {
        None = 0,
        Success = None,
        MemberInvalidCredentials,
        TokenRejected,
        AssetNotFound
    }
}
