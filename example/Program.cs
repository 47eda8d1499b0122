/*
 * Encrypts each command-line argument with Encrypter, then prints it beside its cipher text and
 * the decrypted result.
 */
using System;
using AppServices;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            foreach (string text in args)
            {
                string cipher = Encrypter.EncryptString(text);
                Console.WriteLine(text + " -> " + cipher + " -> " + Encrypter.DecryptString(cipher));
            }
        }
    }
}
