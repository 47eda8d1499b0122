/*
 * Turns strings into Base64 ciphertext and back with Triple DES, each method hashing the same key
 * text with MD5 to get the key. EncryptString encodes UTF-8, encrypts in ECB mode with PKCS7
 * padding and returns Base64; DecryptString undoes those steps in reverse order. No state is
 * shared between calls, so output only round-trips while both methods keep identical key strings
 * and cipher settings.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace AppServices
{
    public class Encrypter
    {
        /// <summary>
        /// Encrypt a string using TripleDES with an MD5-derived key. Return a Base64 encrypted cipher text
        /// </summary>
        /// <param name="Message">source string to be encrypted</param>
        /// <returns>encrypted cipher text</returns>
        public static String EncryptString(String Message)
        {
            // Must equal the key string in DecryptString, or this output cannot be decrypted.
            string key = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] keyArray = null;
            byte[] Arreglo_a_Cifrar = UTF8Encoding.UTF8.GetBytes(Message);

            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();                        
            // MD5 gives 16 bytes, a key length Triple DES accepts.
            byte[] keyArray1 = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));                        
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();                        
            tdes.Key = keyArray1;
            tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
            // PKCS7 always adds 1 to 8 bytes: a 5-byte message becomes 8 bytes (12 Base64
            // characters), an 8-byte one 16 bytes (24 characters).
            tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            try
            {
                using ICryptoTransform tra_cifrado = tdes.CreateEncryptor();
                // keyArray receives the ciphertext here.
                keyArray = tra_cifrado.TransformFinalBlock(Arreglo_a_Cifrar, 0, Arreglo_a_Cifrar.Length);                 
            }
            finally
            {
                tdes.Clear();
                hashmd5.Clear();
            }

            return Convert.ToBase64String(keyArray);

        }


        /// <summary>
        /// Decrypt a Base64 cipher text string using TripleDES with an MD5-derived key. Return a decrypted clear text
        /// </summary>
        /// <param name="Message">cipher text to be decrypted</param>
        /// <returns>decrypted clear text</returns>
        public static String DecryptString(String Message)
        {
            string key = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] keyArray = null;
            // Throws FormatException when Message is not valid Base64.
            byte[] Arreglo_a_Cifrar = Convert.FromBase64String(Message);
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] keyArray1 = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));            
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

            tdes.Key = keyArray1;
            tdes.Mode = System.Security.Cryptography.CipherMode.ECB;
            tdes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            try
            {
                using ICryptoTransform cTransform = tdes.CreateDecryptor();
                // A mismatched key or altered input usually fails here on the padding check with a
                // CryptographicException.
                keyArray = cTransform.TransformFinalBlock(Arreglo_a_Cifrar, 0, Arreglo_a_Cifrar.Length);
            }
            finally
            {
                tdes.Clear();
                hashmd5.Clear();
            }
            return UTF8Encoding.UTF8.GetString(keyArray);           
        }

    }
}
