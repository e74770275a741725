using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Web;
using System.IO;

namespace EmailNotify
{
    public class AppEncrypt
    {
        /// <summary>
        /// Rijndael encryption with a key and IV built from fixed strings. The result is Base64,
        /// then URL-encoded, with every % replaced by a marker string.
        /// </summary>
        public class Base64
        {
            /// <summary>
            /// One shared instance; Encrypt and Decrypt reassign its Key and IV on every call.
            /// </summary>
            private static SymmetricAlgorithm mobjCryptoService = new RijndaelManaged();
            private static string Key = "YOUR_ENCRYPTION_KEY";
            /// <summary>
            /// Gets a key.
            /// </summary>
            /// <returns>Returns a key.</returns>
            private static Byte[] GetLegalKey()
            {
                string sTemp = Key;
                // Get Key
                mobjCryptoService.GenerateKey();
                // GenerateKey is used only to learn the key length; the random key itself is
                // discarded.
                Byte[] bytTemp = mobjCryptoService.Key;
                int KeyLength = bytTemp.Length;
                // The key string is cut or space-padded to exactly the key length, e.g. 32 bytes
                // for a 256-bit key: a 20-character string gets 12 spaces, a 40-character one is
                // cut to 32.
                if (sTemp.Length > KeyLength)
                    sTemp = sTemp.Substring(0, KeyLength);
                else if (sTemp.Length < KeyLength)
                    sTemp = sTemp.PadRight(KeyLength, ' ');

                // ASCII gives one byte per character, so the byte count equals the padded length.
                return ASCIIEncoding.ASCII.GetBytes(sTemp);
            }

            /// <summary>
            /// Gets an IV.
            /// </summary>
            /// <returns>Returns an IV.</returns>
            private static Byte[] GetLegalIV()
            {
                string sTemp = "YOUR_ENCRYPTION_IV";
                // gets the size of the IV
                mobjCryptoService.GenerateIV();

                Byte[] bytTemp = mobjCryptoService.IV;

                // The IV length is the block size, 16 bytes by default; the string is cut or
                // padded to that length just like the key.
                int IVLength = bytTemp.Length;

                if (sTemp.Length > IVLength)
                    sTemp = sTemp.Substring(0, IVLength);
                else if (sTemp.Length < IVLength)
                    sTemp = sTemp.PadRight(IVLength, ' ');

                return ASCIIEncoding.ASCII.GetBytes(sTemp);
            }

            /// <summary>
            /// Encrypt a string.
            /// </summary>
            /// <param name="Source">String to be encrypted</param>
            public static string Encrypt(string Source)
            {
                // Null and empty both return "", and Decrypt maps "" back to "", so empty text
                // round-trips.
                if (string.IsNullOrEmpty(Source))
                    return "";

                byte[] bytIn = System.Text.Encoding.UTF8.GetBytes(Source);
                // create a MemoryStream so that the process can be done without I/O files
                MemoryStream ms = new MemoryStream();

                // set the private key
                mobjCryptoService.Key = GetLegalKey();
                mobjCryptoService.IV = GetLegalIV();

                // create an Encryptor from the Provider Service instance
                ICryptoTransform encrypto = mobjCryptoService.CreateEncryptor();

                // create Crypto Stream that transforms a stream using the encryption
                CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Write);

                // write out encrypted content into MemoryStream
                cs.Write(bytIn, 0, bytIn.Length);
                // FlushFinalBlock writes the padded last block; without it the output would be
                // short and Decrypt would fail.
                cs.FlushFinalBlock();

                // ToArray still returns the contents after Close.
                ms.Close();

                // get the output
                byte[] bytOut = ms.ToArray();

                string crypto = Convert.ToBase64String(bytOut);
                return HttpUtility.UrlEncode(crypto).Replace("%", "GdElJyHsOfT");
            }

            /// <summary>
            /// Decrypt a string.
            /// </summary>
            /// <param name="Source">String to be decrypted</param>
            public static string Decrypt(string Source)
            {
                if (string.IsNullOrEmpty(Source))
                    return "";

                // Reverses Encrypt in the opposite order: restore %, URL-decode, then
                // Base64-decode.
                Source = Source.Replace("GdElJyHsOfT", "%");
                Source = HttpUtility.UrlDecode(Source);
                // Convert the encrypted string to a byte array
                byte[] bytIn = Convert.FromBase64String(Source);
                // create a MemoryStream with the input
                MemoryStream ms = new MemoryStream(bytIn, 0, bytIn.Length);

                // set the private key
                mobjCryptoService.Key = GetLegalKey();
                mobjCryptoService.IV = GetLegalIV();

                // create a Decryptor from the Provider Service instance
                ICryptoTransform encrypto = mobjCryptoService.CreateDecryptor();

                // create Crypto Stream that transforms a stream using the decryption
                CryptoStream cs = new CryptoStream(ms, encrypto, CryptoStreamMode.Read);

                // read out the result from the Crypto Stream
                System.IO.StreamReader sr = new System.IO.StreamReader(cs);
                return sr.ReadToEnd();
            }

            /// <summary>
            /// Decrypt a string; "" when the present key cannot decrypt it.
            /// </summary>
            /// <param name="Source">String to be decrypted</param>
            public static string DecryptOrEmpty(string Source)
            {
                // Any exception yields "", the same result as empty input.
                try
                {
                    return Decrypt(Source);
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// RC2 in CBC mode with static key and IV. Output is Base64 and URL-encoded, with no marker
        /// substitution, so it may contain %.
        /// </summary>
        public class RC2
        {
            #region RC2 key and IV

            //This key is for RC2 Alg
            protected static byte[] byteKey = new byte[] {
		        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
		        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

            //Initialization Vector for alg
            protected static byte[] byteIV = new byte[] {
		        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            #endregion

            #region Private Data for class
            /// <summary>
            /// Entropy has storered
            /// </summary>
            private static string m_EntropyData;

            #endregion

            #region Public Methods

            #region property
            /// <summary>
            /// An instance property backed by a static field, so every instance shares one value.
            /// </summary>
            public string DecEntropyData
            {
                set { m_EntropyData = value; }
                get { return m_EntropyData; }
            }
            #endregion

            /// <summary>
            /// Uses encryption to an encrypt plaintext into a 
            /// base64 encoded string.
            /// </summary>
            /// <param name="sPlainText">string for encode</param>
            /// <returns>string</returns>
            public static string Encrypt(string sPlainText)
            {
                if (string.IsNullOrEmpty(sPlainText))
                    return "";

                if (sPlainText == "")
                    return "";

                // Get bytes from a string
                byte[] bytData = System.Text.Encoding.UTF8.GetBytes(sPlainText);

                // The length is only an initial capacity; the stream grows as ciphertext is
                // written.
                System.IO.MemoryStream msEncryptedData = new System.IO.MemoryStream(sPlainText.Length);

                // create encrypt inteface
                ICryptoTransform desEncoder = GetEncryptor();

                CryptoStream csEncrypt = new CryptoStream(msEncryptedData,
                    desEncoder, CryptoStreamMode.Write);

                // start encrypt the string 
                csEncrypt.Write(bytData, 0, bytData.Length);

                csEncrypt.FlushFinalBlock();

                //close the stream
                csEncrypt.Close();

                //transform to base64 for easy operate with file
                return System.Web.HttpUtility.UrlEncode(System.Convert.ToBase64String(msEncryptedData.ToArray()));
            }

            /// <summary>
            /// Uses decryption to decrypt a base64 encoded
            /// string and return the plaintext.
            /// </summary>
            /// <param name="sEncryptedText">string for decode</param>
            /// <returns>string</returns>
            public static string Decrypt(string sEncryptedText)
            {
                if (string.IsNullOrEmpty(sEncryptedText))
                    return "";

                // URL-decoding happens before the empty check, so input that decodes to "" returns
                // "".
                sEncryptedText = System.Web.HttpUtility.UrlDecode(sEncryptedText);

                if (sEncryptedText == "")
                    return "";

                byte[] bytData = System.Convert.FromBase64String(sEncryptedText.Trim());

                System.IO.MemoryStream msEncryptedData = new System.IO.MemoryStream(sEncryptedText.Length);

                // decrypt the string convert from the file
                ICryptoTransform desDecoder = GetDecryptor();

                // Write mode: plaintext is pushed into msEncryptedData as the ciphertext is
                // written.
                CryptoStream csDecrypt = new CryptoStream(msEncryptedData,
                    desDecoder, CryptoStreamMode.Write);

                csDecrypt.Write(bytData, 0, bytData.Length);

                csDecrypt.FlushFinalBlock();

                csDecrypt.Close();

                return System.Text.Encoding.UTF8.GetString(msEncryptedData.ToArray());
            }
            #endregion

            #region Private Methods
            /// <summary>
            /// Get RC2CryptoServiceProvider encrypt interface
            /// </summary>
            private static ICryptoTransform GetEncryptor()
            {
                RC2CryptoServiceProvider cryptoProvider = new RC2CryptoServiceProvider();
                cryptoProvider.Mode = CipherMode.CBC;
                // byteKey is 16 bytes (128 bits) and byteIV is 8 bytes, matching the RC2 block
                // size.
                return cryptoProvider.CreateEncryptor(byteKey, byteIV);
            }

            /// <summary>
            /// Get RC2CryptoServiceProvider decrypt interface
            /// </summary>
            private static ICryptoTransform GetDecryptor()
            {
                RC2CryptoServiceProvider cryptoProvider = new RC2CryptoServiceProvider();
                cryptoProvider.Mode = CipherMode.CBC;

                return cryptoProvider.CreateDecryptor(byteKey, byteIV);
            }

            /// <summary>
            /// Genreater win32 blob data by entropy
            /// </summary>
            /// <param name="blob"> win32 blob data interface </param>
            /// <param name="bits"> entropy string to protect </param>
            private static void SetBlobData(ref Win32.DATA_BLOB blob, byte[] bits)
            {
                blob.cbData = bits.Length;
                // The buffer from AllocHGlobal is not freed here; whoever owns the blob must
                // release it.
                blob.pbData = Marshal.AllocHGlobal(bits.Length);
                Marshal.Copy(bits, 0, blob.pbData, bits.Length);
            }

            /// <summary>
            /// Get data from win32 blob data interface
            /// </summary>
            /// <param name="blob"> win32 blob data interface </param>
            private static byte[] GetBlobData(ref Win32.DATA_BLOB blob)
            {
                // A zero pointer means no data and returns null.
                if (blob.pbData.ToInt32() == 0)
                    return null;

                byte[] bits = new byte[blob.cbData];
                Marshal.Copy(blob.pbData, bits, 0, blob.cbData);
                // The native buffer is freed after copying, so blob.pbData must not be used again.
                Win32.LocalFree(blob.pbData);
                return bits;
            }
            #endregion

            #region Win32 DLL
            /// <summary>
            /// Win32 API call
            /// </summary>
            private class Win32
            {
                /// <summary>
                /// Field order matches the native DATA_BLOB: byte count, then pointer.
                /// </summary>
                public struct DATA_BLOB
                {
                    public int cbData;
                    public IntPtr pbData;
                }

                public const int CRYPTPROTECT_UI_FORBIDDEN = 0x1;
                public const int CRYPTPROTECT_LOCAL_MACHINE = 0x4;

                [DllImport("crypt32", CharSet = CharSet.Auto, SetLastError = false)]
                public static extern bool CryptProtectData(ref DATA_BLOB pDataIn, string szDataDescr, ref DATA_BLOB pOptionalEntropy, IntPtr pvReserved, IntPtr pPromptStruct, Int32 dwFlags, ref DATA_BLOB pDataOut);

                [DllImport("crypt32", CharSet = CharSet.Auto, SetLastError = false)]
                public static extern bool CryptUnprotectData(ref DATA_BLOB pDataIn, StringBuilder szDataDescr, ref DATA_BLOB pOptionalEntropy, IntPtr pvReserved, IntPtr pPromptStruct, Int32 dwFlags, ref DATA_BLOB pDataOut);

                [DllImport("kernel32.dll", SetLastError = false)]
                public static extern IntPtr LocalFree(IntPtr hMem);
            }
            #endregion

        }

        #region MD5
        public class MD5
        {
            public static string Encrypt(string sPlainText)
            {
                // Only "" is short-circuited; null reaches GetBytes and throws.
                if (sPlainText == "")
                    return "";

                // Encoding.Default depends on the system code page, so non-ASCII text can hash
                // differently on another machine.
                byte[] inputBytes = Encoding.Default.GetBytes(sPlainText);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                // 16 hash bytes become uppercase hex pairs joined by dashes, 47 characters in all.
                return BitConverter.ToString(md5.ComputeHash(inputBytes));
            }
        }
        #endregion

        #region File Path
        public class FilePath
        {
            /// <summary>
            /// Each path segment is encrypted on its own, so the result is still a
            /// backslash-separated path.
            /// </summary>
            public static string Encrypt(string path)
            {
                string condensedPath = "";
                string destFileName = "";

                path = path.Trim();
                if (path.Length < 1)
                {
                    return condensedPath;
                }
                path = path.Replace("/", "\\");
                // Replace works in one pass, so the loop is needed: "a///b" becomes "a\\\b", then
                // "a\\b", then "a\b".
                while (path.IndexOf("\\\\") > -1)
                {
                    path = path.Replace("\\\\", "\\");
                }
                string[] pieces = path.Split(@"\".ToCharArray());
                for (int i = 0; i < pieces.Length; i++)
                {
                    destFileName = pieces[i].Trim();
                    if (destFileName.Length > 0)
                    {
                        destFileName = AppEncrypt.Base64.Encrypt(destFileName);
                        // Each encrypted segment is capped at 205 characters; a longer one throws.
                        if (destFileName.Length > 205)
                        {
                            throw (new Exception("filename too long!"));
                        }
                        condensedPath = condensedPath + destFileName;
                        // Empty segments are skipped. A leading separator is dropped ("\a" gives
                        // one segment with no leading "\"), while a trailing one is kept.
                        if (i < pieces.Length - 1)
                        {
                            condensedPath = condensedPath + @"\";
                        }
                    }
                }
                return condensedPath;
            }

            public static string Decrypt(string path)
            {
                string expandedPath = "";
                string destFileName = "";

                path = path.Trim();
                if (path.Length < 1)
                {
                    return expandedPath;
                }
                string[] pieces = path.Split(@"\".ToCharArray());
                for (int i = 0; i < pieces.Length; i++)
                {
                    destFileName = pieces[i].Trim();
                    if (destFileName.Length > 0)
                    {
                        // A segment that is not Encrypt output throws here.
                        destFileName = AppEncrypt.Base64.Decrypt(destFileName);
                        expandedPath = expandedPath + destFileName;
                        if (i < pieces.Length - 1)
                        {
                            expandedPath = expandedPath + @"\";
                        }
                    }
                }
                return expandedPath;
            }
        }
        #endregion
    }
}
