/*
 * The field names follow the OAuth 2.0 token response, with message, status and expireTime added.
 */
using System;

namespace Entity
{
    public class NetworkArgs
    {
        public string message { get; set; }
        public string status { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public string error_description { get; set; }
        public string error { get; set; }

        public Int32 expires_in { get; set; }
        /// <summary>
        /// Nothing here derives this value from expires_in.
        /// </summary>
        public DateTime expireTime { get; set; }
    }
}
