/*
 * A takes '.'-separated base64 parts and checks an RSA SHA-1 signature on the first part using an
 * embedded public key. It then treats that part's UTF-8 text as a base64 payload and decrypts it
 * with AES. The key and IV are derived by PBKDF2 from the payload's own leading bytes. B does
 * hybrid encryption: a fresh symmetric key is wrapped with RSA key exchange. Its output layout
 * differs from the one A reads.
 */
using A;
using DraviVex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace A
{
    internal static class G
    {
        const int LengthFactor = 15;
        const int KeySizeBits = 256;
        const int Iterations = 1000;
        const int BlockSizeBits = 128;
        const char Separator = '.';
        const int DerivationIterations = 1000;

        internal static string A(string w)
        {
            byte[][] bytesData = G.SplitSignedData(w).ToArray();

            // At least two parts are required; any parts after the second are ignored.
            if (bytesData.Length < 2)
            {
                throw (new ArgumentException(aou.atu.dl()));
            }

            byte[] decodedBytes = bytesData[0];
            byte[] signature = bytesData[1];

            using (var rsa2048 = System.Security.Cryptography.RSA.Create())
            {
                rsa2048.FromXmlString(aou.atu.dM());

                using (var rsaProvider = new System.Security.Cryptography.RSACryptoServiceProvider())
                {
                    // Only the public parameters are imported, so this object can verify
                    // signatures but not sign.
                    rsaProvider.ImportParameters(rsa2048.ExportParameters(false));
                    bool isOk = rsaProvider.VerifyData(decodedBytes, new System.Security.Cryptography.SHA1CryptoServiceProvider(), signature);
                    if (isOk == false)
                    {
                        throw (new ArgumentException(aou.atu.dm()));
                    }
                }
            }
            try
            {
                // Only decoder failures are rewrapped here; base64 or padding errors from
                // DecryptPayload propagate unchanged.
                return G.DecryptPayload(System.Text.Encoding.UTF8.GetString(decodedBytes));
            }
            catch (DecoderFallbackException err)
            {
                throw (new ArgumentException(aou.atu.dN(), err));
            }
        }
        static byte CombineBytes(byte w, byte x)
        {
            // The result is 32 + 16w − 4x, e.g. w=1, x=2 gives 40. Values outside 0..255 throw
            // OverflowException, e.g. w=15, x=0 gives 272.
            return (Convert.ToByte(32 + (w * 16) - (x * 4)));
        }
        private static System.Security.Cryptography.Aes CreateAes(byte[] w, byte[] x)
        {
            var aes = System.Security.Cryptography.Aes.Create();
            aes.KeySize = 256;
            aes.BlockSize = 128;
            // The first argument is used as the password bytes and the second as the salt. Key and
            // IV come from consecutive output: bytes 0–31 form the key and bytes 32–47 form the
            // IV.
            Rfc2898DeriveBytes saltUserDerived = new Rfc2898DeriveBytes(w, x, G.DerivationIterations);
            aes.Key = saltUserDerived.GetBytes(Convert.ToInt32(aes.KeySize / 8d));
            aes.IV = saltUserDerived.GetBytes(Convert.ToInt32(aes.BlockSize / 8d));
            return aes;
        }
        static string DecryptPayload(string w)
        {
            byte[] bytesData = Convert.FromBase64String(w);
            // KeySizeBits/8 = 32, so a 112-byte payload splits into bytes 0–31, 32–63 and 64–111
            // (48 cipher bytes). Both 32-byte blocks feed the key derivation; neither is used
            // directly as the IV.
            byte[] salt = bytesData.Take(Convert.ToInt32(G.KeySizeBits / 8d)).ToArray();
            byte[] iv = bytesData.Skip<byte>(Convert.ToInt32(G.KeySizeBits / 8d)).Take(Convert.ToInt32(G.KeySizeBits / 8d)).ToArray();
            byte[] cipherBytes = bytesData.Skip<byte>(Convert.ToInt32(G.KeySizeBits / 8d) * 2).Take(bytesData.Length - Convert.ToInt32(G.KeySizeBits / 8d) * 2).ToArray();
            byte[] decodedBytes;
            using (var aes = CreateAes(salt, iv))
            {
                using (MemoryStream memoryData = new MemoryStream())
                {
                    using (System.Security.Cryptography.CryptoStream cryptoData = new System.Security.Cryptography.CryptoStream(memoryData, aes.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        cryptoData.Write(cipherBytes, 0, cipherBytes.Length);
                        cryptoData.FlushFinalBlock();
                    }
                    decodedBytes = memoryData.ToArray();
                }
            }
            return Encoding.UTF8.GetString(decodedBytes, 0, decodedBytes.Count<byte>());
        }
        internal static string B(string w)
        {
            using (var rsa = System.Security.Cryptography.RSA.Create())
            {
                rsa.FromXmlString(aou.atu.dM());
                // Creating the algorithm generates a random key and IV, which are then carried in
                // the output.
                using (var aes = System.Security.Cryptography.SymmetricAlgorithm.Create(aou.atu.dn()))
                {
                    using (var encryptor = aes.CreateEncryptor())
                    {
                        byte[] plainBytes = Encoding.UTF8.GetBytes(w);
                        byte[] encryptedData = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                        byte[] encryptedKey = new System.Security.Cryptography.RSAPKCS1KeyExchangeFormatter(rsa).CreateKeyExchange(aes.Key);
                        // The trailing "- 1 + 1" cancels, so the size is the sum of the three
                        // parts: wrapped key (RSA modulus size), IV, then ciphertext.
                        byte[] resultArray = new byte[encryptedKey.Length + aes.IV.Length + encryptedData.Length - 1 + 1];
                        Buffer.BlockCopy(encryptedKey, 0, resultArray, 0, encryptedKey.Length);
                        Buffer.BlockCopy(aes.IV, 0, resultArray, encryptedKey.Length, aes.IV.Length);
                        Buffer.BlockCopy(encryptedData, 0, resultArray, encryptedKey.Length + aes.IV.Length, encryptedData.Length);
                        return Convert.ToBase64String(resultArray);
                    }
                }
            }
        }

        private static IEnumerable<byte[]> SplitSignedData(string w)
        {
            try
            {
                // ToArray forces every part to decode inside the try; a lazy Select would throw
                // FormatException later, outside this catch.
                return w.Split(G.Separator).Select(x => Convert.FromBase64String(x)).ToArray();
            }
            catch (FormatException err)
            {
                throw (new ArgumentException(aou.atu.dO(), err));
            }
        }
    }
}
