// Stand-in for the CoreTweet library and the Twitter service behind it, which can't be had here.
// It holds only the members MultiPostTool calls, and writes each accepted post to standard output.
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;

namespace CoreTweet
{
    public class TwitterException : Exception
    {
        public TwitterException(string message) : base(message)
        {
        }
    }

    public class MediaUploadResult
    {
        public long MediaId { get; set; }
    }

    public class Tokens
    {
        static long lastMediaId;

        public string AccessToken { get; private set; }
        public string AccessTokenSecret { get; private set; }
        public StatusesApi Statuses { get; private set; }
        public MediaApi Media { get; private set; }

        public static Tokens Create(string consumerKey, string consumerSecret, string accessToken, string accessTokenSecret)
        {
            Tokens tokens = new Tokens { AccessToken = accessToken, AccessTokenSecret = accessTokenSecret };
            tokens.Statuses = new StatusesApi(tokens);
            tokens.Media = new MediaApi();
            return tokens;
        }

        public class StatusesApi
        {
            readonly Tokens tokens;

            internal StatusesApi(Tokens tokens)
            {
                this.tokens = tokens;
            }

            // Each parameter is a lambda whose parameter name is the API's field name and whose body is its value.
            public void Update(params Expression<Func<string, object>>[] parameters)
            {
                string status = "";
                string mediaIds = "";
                foreach (Expression<Func<string, object>> parameter in parameters)
                {
                    object value = parameter.Compile()(null);
                    if (parameter.Parameters[0].Name == "status")
                        status = (string)value ?? "";
                    else if (parameter.Parameters[0].Name == "media_ids")
                        mediaIds = string.Join(",", ((System.Collections.IEnumerable)value).Cast<object>());
                }
                if (status == "" && mediaIds == "")
                    throw new TwitterException("Missing required parameter: status.");
                // Unlike CoreTweet, which sends the status to Twitter, this stub only prints it
                // with CRLF shown as \n, and it prints the access token itself.
                Console.WriteLine("Twitter twitter.com token={0} status=\"{1}\" media_ids={2}", tokens.AccessToken, status.Replace("\r\n", "\\n"), mediaIds);
            }
        }

        public class MediaApi
        {
            public MediaUploadResult Upload(FileInfo media)
            {
                File.ReadAllBytes(media.FullName);
                // Unlike CoreTweet's upload, nothing is sent: the file is only read, and ids count
                // up from 1 across all Tokens.
                return new MediaUploadResult { MediaId = ++lastMediaId };
            }
        }
    }

    public static class OAuth
    {
        public class OAuthSession
        {
            internal string ConsumerKey;
            internal string ConsumerSecret;
            internal string RequestToken;

            public Uri AuthorizeUri
            {
                get { return new Uri("https://api.twitter.com/oauth/authorize?oauth_token=" + RequestToken); }
            }

            // The service gives a PIN of digits; anything else is refused, as a wrong PIN is.
            public Tokens GetTokens(string pin)
            {
                if (pin == "" || !pin.All(char.IsDigit))
                    throw new TwitterException("Invalid oauth_verifier parameter");
                return Tokens.Create(ConsumerKey, ConsumerSecret, Derive(RequestToken, pin), Derive(RequestToken, pin, "secret"));
            }
        }

        public static OAuthSession Authorize(string consumerKey, string consumerSecret)
        {
            // CoreTweet asks Twitter for a request token; here it is a hash of the two keys.
            return new OAuthSession { ConsumerKey = consumerKey, ConsumerSecret = consumerSecret, RequestToken = Derive(consumerKey, consumerSecret) };
        }

        static string Derive(params string[] parts)
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", parts)))).Replace("-", "").Substring(0, 32).ToLower();
        }
    }
}
