/*
 * Plain property bag for an access token reply; the snake_case property names carry no
 * serialization attributes.
 */
namespace BrazilFootballGameDomainModel.DataContract
{
    public class AccessTokenResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        public string scope { get; set; }
    }
}
