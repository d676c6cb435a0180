// Replaces the media library service and its client: the member token pair handed out at sign-in.
namespace ShareFaithClient.Model
{
    /// <summary>A member's access token pair, as returned by OAuthClient and passed to every ApiClient call.</summary>
    public class AccessToken
    {
        public string TokenValue { get; set; }

        public string TokenSecret { get; set; }
    }
}
