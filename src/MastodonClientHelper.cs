/*
 * Picks a registered client ID and client secret for a server host name, and encrypts or decrypts
 * strings with a key that comes from a password. setMastodonClient writes its result into the
 * static fields MainForm.mClientID and MainForm.mClientSecret instead of returning it, so any code
 * that reads those fields sees the pair from the most recent call. EncryptString and DecryptString
 * form a round trip: each derives the Rijndael key and IV from the password through
 * GenerateKeyFromPassword, with a fixed salt and iteration count, so the same password always
 * yields the same key and IV. Ciphertext crosses the string boundary as Base64 of the encrypted
 * UTF-8 bytes. The empty string maps to itself in both directions.
 */
using System;
using System.Security.Cryptography;
using System.Text;




namespace MultiPostTool
{
    /// <summary>
    /// Mastodonクライアント情報の設定と文字列の暗号化を行うクラス
    /// </summary>
    class MastodonClientHelper
    {
		/// <summary>
		/// 接続先ホストに対応するクライアントIDとクライアントシークレットを設定する
		/// </summary>
		/// <param name="strHost"></param>
		public static void setMastodonClient(string strHost)
		{

            // The match is an exact, case-sensitive comparison on the whole string, so "MSTDN.JP",
            // a trailing slash, a port or surrounding spaces will not match any case and fall
            // through to default. A null strHost matches no case label and also goes to default
            // rather than throwing.
            switch (strHost)
            {

                // Each listed host sets both fields and then breaks. Nothing clears the fields
                // before the switch, so a case that set only one of them would leave the other
                // field holding the previous host's value. To add a host, add a full case like
                // this one with both assignments.
                case "mstdn.jp":
                    // These are static members of MainForm, so this assignment is visible
                    // program-wide. A caller that needs the pair for a given host must call this
                    // method for that host before reading the fields.
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    // The secret is set together with the ID so the two fields always describe the
                    // same host after the call returns. Setting one without the other would leave
                    // them mismatched.
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "pawoo.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "friends.nico":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "kirakiratter.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn-workers.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.io":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.network":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.xyz":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "hokutodon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mimumedon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.tokyo":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mathtod.online":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "horiedon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "masutabedon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.yokohama":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "kabutodon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "otajodon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.juggler.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.nara.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "imastodon.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "gensokyo.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "niu.moe":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.kemono-friends.info":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "vocalodon.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "otoya.space":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.osaka":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.social":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "tuner.1242.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn-football.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "m6n.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "kinugasa.me":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.club":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.guru":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "tanudon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.hokkaido.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "ffxiv-mastodon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "socialgame.mstdn.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.awa.sfc.keio.ac.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "gamecreate.mstdn.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "tablegame.mstdn.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "3.nu":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.yuritopia.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.maud.io":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "ika.moe":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "ika.queloud.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "ftb.moe":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodol.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "4com.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "gbtdn.tokyo":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.yjsnpi.nu":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.fm":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mast.moe":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.bitbank.cc":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "7144.party":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.robotstart.info":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.onosendai.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "aidon.club":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "m6n.onsen.tech":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "lovelive-anime.tk":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "unnerv.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "eigadon.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "eletusk.club":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "www.mstddntfdn.online":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mangadon.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "z-socialgame.mstdn.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "photodn.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "summoners-riftodon.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "vastodon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "konkat.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "ro-mastodon.puyo.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "toot.oekaki.st":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "catdon.life":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "sns.gdgd.jp.net":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mcdev.tech":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "open2.ch":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "jp-mstdn.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "nijiura.xyz":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "dq10.online":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mikumikudance.cloud":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mustardon.tokyo":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.goziline.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.cosmicanimal.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "eizodon.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "avidol.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mtgdon.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.oresys.nagoya":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "fgochiho.vip":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.ingress-enl.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.blue":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "kemonodon.club":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "don.fgc.fun":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "vkdn.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "audiophile-mastodon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.dqfan.club":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "affilidon.com":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "ekimemo.info":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon-startup.org":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "dtp-mstdn.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mldn.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "pritter.tk":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "kero.ccsakura.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mastodon.noraworld.jp":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                case "mstdn.techdrive.top":
                    MainForm.mClientID = "YOUR_CLIENT_ID";
                    MainForm.mClientSecret = "YOUR_CLIENT_SECRET";
                    break;
                // Every host not listed above ends here, including null and the empty string. Host
                // names differing only in letter case also end here.
                default:
                    // Both fields are overwritten here rather than left alone, so an unknown host
                    // does not keep the ID and secret chosen by an earlier call for some other
                    // host.
                    MainForm.mClientID = "";
                    MainForm.mClientSecret = "";
                    break;

            }


        }

        /// <summary>
        /// 文字列を暗号化する
        /// </summary>
        /// <param name="sourceString">暗号化する文字列</param>
        /// <param name="password">暗号化に使用するパスワード</param>
        /// <returns>暗号化された文字列</returns>
        public static string EncryptString(string sourceString, string password)
        {
            // This is an instance call, so a null sourceString throws a NullReferenceException
            // here, before the password is examined or any key is derived.
            if (sourceString.Equals(""))
            {
                // Empty input skips encryption entirely. Without this shortcut, the default PKCS7
                // padding would turn zero bytes into one full 16-byte block, giving a 24-character
                // Base64 string. The check in DecryptString mirrors this one so that ""
                // round-trips to "".
                return "";
            }
            //RijndaelManagedオブジェクトを作成
            RijndaelManaged rijndael = new RijndaelManaged();

            //パスワードから共有キーと初期化ベクタを作成
            byte[] key, iv;
            // RijndaelManaged defaults to a 256-bit KeySize and a 128-bit BlockSize. Both are
            // passed in bits, and the helper divides by 8, producing a 32-byte key and a 16-byte
            // IV. A null password makes the Rfc2898DeriveBytes constructor inside the helper throw
            // ArgumentNullException. For example, "abc" is 3 UTF-8 bytes, which pad to one 16-byte
            // block and become 24 Base64 characters. A 20-byte input pads to 32 bytes and becomes
            // 44 characters.
            GenerateKeyFromPassword(password, rijndael.KeySize, out key,
            rijndael.BlockSize, out iv);
            // Key and IV must be assigned before CreateEncryptor, which builds the transform from
            // the current values. If this step were skipped, the object would use a key of its own
            // making, and DecryptString could never reproduce it.
            rijndael.Key = key;
            // The IV length must match BlockSize/8, otherwise the setter rejects it. It matches
            // here because the helper was given rijndael.BlockSize for its length.
            rijndael.IV = iv;

            //文字列をバイト型配列に変換
            byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(sourceString);

            //対称暗号化オブジェクトの作成
            System.Security.Cryptography.ICryptoTransform encryptor =
                rijndael.CreateEncryptor();
            //バイト型配列を暗号化する
            byte[] encBytes = encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
            //閉じる
            encryptor.Dispose();

            //バイト型配列を文字列に変換して返す
            return System.Convert.ToBase64String(encBytes);
        }

        /// <summary>
        /// 暗号化された文字列を復号化する
        /// </summary>
        /// <param name="sourceString">暗号化された文字列</param>
        /// <param name="password">暗号化に使用したパスワード</param>
        /// <returns>復号化された文字列</returns>
        /// <exception cref="ArgumentNullException">
        /// sourceStringかpasswordがnull参照の時にスロー</exception>
        /// <exception cref="System.FormatException">
        /// sourceStringが正しくBase64で表現された文字列ではない時にスロー</exception>
        /// <exception cref="System.Security.Cryptography.CryptographicException">
        /// sourceStringの復号化に失敗した時にスロー</exception>
        public static string DecryptString(string sourceString, string password)
        {
            // As in EncryptString, a null sourceString fails on this instance call before any
            // Base64 parsing or key derivation takes place.
            if (sourceString.Equals(""))
            {
                // This mirrors the empty-string shortcut in EncryptString. An empty input returns
                // "" without being decoded, so the empty string that EncryptString returns for ""
                // comes back as "".
                return "";
            }
            //RijndaelManagedオブジェクトを作成
            RijndaelManaged rijndael = new RijndaelManaged();

            //パスワードから共有キーと初期化ベクタを作成
            byte[] key, iv;
            // The derivation here must match EncryptString exactly: the same password, the same
            // fixed salt, the same 1000 iterations and the same default sizes give byte-identical
            // key and IV. A different password gives a different key. TransformFinalBlock then
            // usually throws CryptographicException on invalid padding, but by chance the padding
            // can look valid, and the method returns meaningless text instead.
            GenerateKeyFromPassword(password, rijndael.KeySize, out key,
            rijndael.BlockSize, out iv);
            // The key has to be in place before CreateDecryptor is called below. The transform
            // takes its key when it is created, so setting it afterwards would have no effect on
            // this decryption.
            rijndael.Key = key;
            // The IV is the second slice of the same derived byte stream. In CBC mode, which is
            // the default, a wrong IV corrupts only the first 16-byte block of output. A wrong key
            // corrupts every block.
            rijndael.IV = iv;

            //文字列をバイト型配列に戻す
            byte[] strBytes = System.Convert.FromBase64String(sourceString);

            //対称暗号化オブジェクトの作成
            System.Security.Cryptography.ICryptoTransform decryptor =
                rijndael.CreateDecryptor();
            //バイト型配列を復号化する
            //復号化に失敗すると例外CryptographicExceptionが発生
            byte[] decBytes = decryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
            //閉じる
            decryptor.Dispose();
            //バイト型配列を文字列に戻して返す
            return System.Text.Encoding.UTF8.GetString(decBytes);
        }

        /// <summary>
        /// 共有キーと初期化ベクタを、パスワードから生成する
        /// </summary>
        /// <param name="password">元になるパスワード</param>
        /// <param name="keySize">生成する共有キーのサイズ（ビット）</param>
        /// <param name="key">作成された共有キー</param>
        /// <param name="blockSize">
        /// 生成する初期化ベクタのサイズ（ビット）</param>
        /// <param name="iv">作成された初期化ベクタ</param>
        private static void GenerateKeyFromPassword(string password, int keySize,
            out byte[] key, int blockSize, out byte[] iv)
        {
            //パスワードから共有キーと初期化ベクタを作成する
            //saltを決める
            byte[] salt = System.Text.Encoding.UTF8.GetBytes("saltは必ず8バイト以上");
            //Rfc2898DeriveBytesクラスを使ってパスワードと塩を元に共有キーと初期化ベクタを生成する
            System.Security.Cryptography.Rfc2898DeriveBytes deriveBytes =
                new System.Security.Cryptography.Rfc2898DeriveBytes(password, salt);
            //反復回数を指定する
            deriveBytes.IterationCount = 1000;
            //共有キーと初期化ベクタを生成する
            key = deriveBytes.GetBytes(keySize / 8);
            // GetBytes continues the same PBKDF2 output stream, so the IV is the 16 bytes that
            // follow the 32-byte key: 48 bytes in total, drawn from three 20-byte HMAC-SHA1
            // blocks. Reordering these two calls, changing either size, the salt text or the
            // iteration count changes both values. Any string encrypted before such a change would
            // then no longer decrypt with the same password.
            iv = deriveBytes.GetBytes(blockSize / 8);
        }

    }
}
