// Replaces the media library service and its client: member sign-in that hands out the token pair.
using ShareFaithClient.Model;

namespace ShareFaithClient
{
    /// <summary>Signs members in against the accounts data; nothing is sent anywhere.</summary>
    public class OAuthClient
    {
        public OAuthClient(string apiUrl, string consumerKey, string consumerSecret)
        {
        }

        /// <summary>
        /// The member's token pair for the right email and password; otherwise
        /// MemberInvalidCredentials with advice "INVALID_MEMBER_CREDENTIALS". The same account
        /// always gets the same pair.
        /// </summary>
        public ApiResponse<AccessToken> ExchangeCredentialsForXAuthAccessToken(string userName, string password)
        {
            var account = ServiceData.FindAccount(userName);
            if (account == null || (string)account.Attribute("password") != password)
            {
                return ApiResponse<AccessToken>.Fail(ErrorTypes.MemberInvalidCredentials, "INVALID_MEMBER_CREDENTIALS");
            }
            AccessToken token = ServiceData.TokenFor(account);
            return ApiResponse<AccessToken>.Ok(token, "oauth_token=" + token.TokenValue + "&oauth_token_secret=" + token.TokenSecret);
        }
    }
}
