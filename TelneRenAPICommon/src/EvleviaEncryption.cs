/*
 * Provides two symmetric string-encryption schemes, SHA-512 hashing and Base64 helpers, all static
 * and sharing only constants. encryptPayload and decryptPayload go through phpEncrypt and
 * phpDecrypt: Rijndael with a 256-bit block, a fixed IV from initVector, zero padding and a PBKDF2
 * key built from key1 and key2. encryptPayloadAes and decryptPayloadAes go through aesEncrypt and
 * aesDecrypt: AES-CBC with default padding, key and IV both derived by PBKDF2, and the payload
 * framed by random GUIDs. A ciphertext has to be decrypted by the matching scheme with the same
 * two keys.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace TelneRen.API.Common
{
    public static class EvleviaEncryption
    {
        /// <summary>
        /// Shared by every key derivation here; changing it changes every derived key, so earlier
        /// ciphertexts would no longer decrypt.
        /// </summary>
        private const int passwordIterations = 1000;
        /// <summary>
        /// Used everywhere as the key size in bits (32 bytes), and in the php methods also as the
        /// Rijndael block size, where the IV must therefore be 32 bytes.
        /// </summary>
        private const int keySize = 256;
        private const string initVector = "pOWaTbO92LfXbh69JkYzfT7P465TNc0h";

        public static string encryptPayload(string payload, string key1, string key2)
        {
            return phpEncrypt(payload, key1, key2); 
        }

        public static string decryptPayload(string payload, string key1, string key2)
        {
            // Zero padding leaves NUL bytes at the end of the decrypted text; this Replace removes
            // every NUL character, wherever it occurs.
            return phpDecrypt(payload, key1, key2).Replace("\0", "");
        }

        /// <summary>
        /// Derives key and IV from one PBKDF2 stream over passwordBytes, with key2Bytes as the
        /// salt, which must be at least 8 bytes or Rfc2898DeriveBytes throws. It uses a 128-bit
        /// block with the default PKCS7 padding, so 75 input bytes give 80 output bytes and 80 give
        /// 96.
        /// </summary>
        public static byte[] aesEncrypt(byte[] bytesToBeEncrypted, byte[] passwordBytes, byte[] key2Bytes)
        {
            byte[] encryptedBytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (RijndaelManaged AES = new RijndaelManaged())
                {
                    AES.KeySize = keySize;
                    AES.BlockSize = 128;

                    var key = new Rfc2898DeriveBytes(passwordBytes, key2Bytes, passwordIterations);
                    // GetBytes continues one stream: the first 32 bytes become the key and the
                    // next 16 the IV, an order aesDecrypt has to repeat.
                    AES.Key = key.GetBytes(AES.KeySize / 8);
                    AES.IV = key.GetBytes(AES.BlockSize / 8);

                    AES.Mode = CipherMode.CBC;

                    using (var cs = new CryptoStream(ms, AES.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
                        // Closing writes the final padded block, so ToArray must come after it;
                        // MemoryStream.ToArray still works once the stream is closed.
                        cs.Close();
                    }
                    encryptedBytes = ms.ToArray();
                }
            }
            return encryptedBytes;
        }

        /// <summary>
        /// Mirrors aesEncrypt with the same derivation, so identical keys rebuild the same key and
        /// IV; the padding is removed when the CryptoStream closes.
        /// </summary>
        public static byte[] aesDecrypt(byte[] bytesToBeDecrypted, byte[] passwordBytes, byte[] key2Bytes)
        {
            byte[] decryptedBytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (RijndaelManaged AES = new RijndaelManaged())
                {
                    AES.KeySize = keySize;
                    AES.BlockSize = 128;

                    var key = new Rfc2898DeriveBytes(passwordBytes, key2Bytes, passwordIterations);
                    AES.Key = key.GetBytes(AES.KeySize / 8);
                    AES.IV = key.GetBytes(AES.BlockSize / 8);

                    AES.Mode = CipherMode.CBC;

                    using (var cs = new CryptoStream(ms, AES.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
                        cs.Close();
                    }
                    decryptedBytes = ms.ToArray();
                }
            }
            return decryptedBytes;
        }

        /// <summary>
        /// The salt is the ASCII bytes of saltValue, so non-ASCII characters turn into '?', and it
        /// must be at least 8 bytes long.
        /// </summary>
        private static byte[] generateKeyBytes(string passPhrase, string saltValue)
        {
            // convert salt values (key2) to byte[]
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passPhrase, saltValueBytes, passwordIterations);
            return password.GetBytes(keySize / 8);
        }

        /// <summary>
        /// Reverses phpEncrypt and throws FormatException on invalid Base64. PaddingMode.Zeros
        /// removes nothing on decryption, so the string keeps its trailing NULs, which
        /// decryptPayload strips.
        /// </summary>
        public static string phpDecrypt(string cipherText, string passPhrase, string saltValue)
        {
            // Convert strings defining encryption key characteristics into byte arrays. 
            var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            var cipherTextBytes = Convert.FromBase64String(cipherText);

            var keyBytes = generateKeyBytes(passPhrase, saltValue);

            var symmetricKey = new RijndaelManaged();
            symmetricKey.BlockSize = keySize;
            symmetricKey.KeySize = keySize;
            symmetricKey.Padding = PaddingMode.Zeros;
            symmetricKey.Mode = CipherMode.CBC;

            var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            var memoryStream = new MemoryStream(cipherTextBytes);

            var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data will be,
            // allocate the buffer long enough to hold ciphertext; plaintext is never 
            // longer than ciphertext.
            var plainTextBytes = new byte[cipherTextBytes.Length];

            var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            // output the decrypted text by converting the decrypted data into string
            return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
        }

        /// <summary>
        /// With zero padding the last block is filled with zeros: 40 UTF-8 bytes become 64 cipher
        /// bytes and 88 Base64 characters. Because the IV is fixed, equal text and keys always give
        /// equal output.
        /// </summary>
        public static string phpEncrypt(string plainText, string passPhrase, string saltValue)
        {
            // Convert strings defining encryption key characteristics into byte arrays. 
            var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            // because we are taking unicode from the web, convert it to UTF-8
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            var keyBytes = generateKeyBytes(passPhrase, saltValue);

            var symmetricKey = new RijndaelManaged();
            symmetricKey.BlockSize = keySize;
            symmetricKey.KeySize = keySize;
            symmetricKey.Padding = PaddingMode.Zeros;
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization vector. Key size 
            // will be defined based on the number of the key bytes.
            var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            var memoryStream = new MemoryStream();

            // Define cryptographic stream which writes encrypted data into the memory stream.
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            var cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>
        /// Null and empty payloads are returned unchanged. A fresh 36-character GUID on each side
        /// makes repeated encryptions of one payload differ, and decryptPayloadAes depends on this
        /// exact framing.
        /// </summary>
        public static string encryptPayloadAes(string payload, string key1, string key2)
        {
            if (string.IsNullOrEmpty(payload)) return payload;
            byte[] bytesPayload= Encoding.UTF8.GetBytes(Guid.NewGuid().ToString() + payload + Guid.NewGuid().ToString());
            byte[] bytesKey1 = Encoding.UTF8.GetBytes(key1);
            byte[] bytesKey2 = Encoding.UTF8.GetBytes(key2);

            byte[] encryptedPayload = aesEncrypt(bytesPayload, bytesKey1, bytesKey2);
            return Convert.ToBase64String(encryptedPayload);
        }

        public static string decryptPayloadAes(string payload, string key1, string key2)
        {
            if (string.IsNullOrEmpty(payload)) return payload;
            byte[] bytesPayload = Convert.FromBase64String(payload);
            byte[] bytesKey1 = Encoding.UTF8.GetBytes(key1);
            byte[] bytesKey2 = Encoding.UTF8.GetBytes(key2);

            byte[] decryptedPayload = aesDecrypt(bytesPayload, bytesKey1, bytesKey2);
            string payloadString = Encoding.UTF8.GetString(decryptedPayload);
            // Drops both 36-character GUIDs: a 3-character payload decrypts to 75 characters and
            // Substring(36, 3) returns it. GUID text is ASCII, so character and byte counts agree.
            return payloadString.Substring(36, payloadString.Length - 72);
        }

        /// <summary>
        /// Hashes the UTF-16 bytes (Encoding.Unicode) of the normalized text, so both sides of a
        /// comparison must normalize and encode the same way; the 64-byte digest gives 88 Base64
        /// characters.
        /// </summary>
        public static string getSha512Hash(string input)
        {
            return computeSha512base64Hash(strip0D0A(input));
        }

        /// <summary>
        /// Removes every CR and LF and any spaces after '&gt;'. One Replace pass is not enough:
        /// '&gt;  &lt;' becomes '&gt; &lt;', and only a second pass gives '&gt;&lt;'. input must
        /// not be null.
        /// </summary>
        public static string strip0D0A(string input)
        {
            string sOut = input.Replace("\r", "").Replace("\n", "");
            while (sOut.IndexOf("> ") > -1)
            {
                sOut = sOut.Replace("> ", ">");
            }
            return sOut;
        }

        private static string computeSha512base64Hash(string input)
        {
            if (input == null) return null;
            byte[] hashedBytes = computeSha512Hash(System.Text.Encoding.Unicode.GetBytes(input));
            return (Convert.ToBase64String(hashedBytes));
        }

        private static byte[] computeSha512Hash(byte[] input)
        {
            using (SHA512Managed sha512 = new SHA512Managed())
            {
                return sha512.ComputeHash(input);
            }
        }

        public static string apiGetBase64String(byte[] input)
        {
            return Convert.ToBase64String(input);
        }

        public static string apiGetBase64String(string input)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
        }

        public static string apiGetFromBase64(string input)
        {
            var base64EncodedBytes = Convert.FromBase64String(input);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
