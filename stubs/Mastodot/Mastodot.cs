// Stand-in for the Mastodot library and the Mastodon server behind it, which can't be had here.
// It holds only the members MultiPostTool calls, and writes each accepted post to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Mastodot.Entities;
using Mastodot.Enums;

namespace Mastodot.Enums
{
    public enum Visibility
    {
        Public
    }

    [Flags]
    public enum Scope
    {
        Read = 1,
        Write = 2
    }
}

namespace Mastodot.Entities
{
    public class Attachment
    {
        public int Id { get; set; }
    }

    public class TokenInfo
    {
        public string AccessToken { get; set; }
    }
}

namespace Mastodot
{
    public class MastodonClient
    {
        static int lastMediaId;

        readonly string host;
        readonly string accessToken;

        public MastodonClient(string host, string accessToken)
        {
            this.host = host;
            this.accessToken = accessToken;
        }

        public Task<Attachment> UploadMedia(string filePath)
        {
            File.ReadAllBytes(filePath);
            // Unlike Mastodot, nothing is sent to a server: the file is only read, and ids count
            // up from 1.
            return Task.FromResult(new Attachment { Id = ++lastMediaId });
        }

        public Task PostNewStatus(string status, int? inReplyToId = null, IEnumerable<int> mediaIds = null, bool? sensitive = null, string spoilerText = null, Visibility? visibility = null)
        {
            string ids = mediaIds == null ? "" : string.Join(",", mediaIds);
            if (status == "" && ids == "")
                throw new InvalidOperationException("422 Validation failed: Text can't be blank");
            Console.WriteLine("Mastodon {0} token={1} status=\"{2}\" media_ids={3} visibility={4}", host, accessToken, status.Replace("\r\n", "\\n"), ids, visibility ?? Visibility.Public);
            return Task.FromResult(0);
        }
    }
}

namespace Mastodot.Utils
{
    public static class ApplicationManager
    {
        // The server's password grant: a sign-in with an empty e-mail or password is refused.
        public static Task<TokenInfo> GetAccessTokenByEmail(string host, string clientId, string clientSecret, Scope scope, string email, string password)
        {
            if (email == "" || password == "")
                throw new InvalidOperationException("401 invalid_grant");
            // Mastodot asks the server for the token; here it is a hash of all the arguments, so
            // equal arguments give an equal token.
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", host, clientId, clientSecret, scope, email, password)));
                return Task.FromResult(new TokenInfo { AccessToken = BitConverter.ToString(hash).Replace("-", "").ToLower() });
            }
        }
    }
}
