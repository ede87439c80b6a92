using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Flexnet.WrapperDongle.Helpers
{
    public class Encryption
    {
        string pKey;
        public Encryption(string key)
        {
            pKey = key;
        }
        /// <summary>
        /// AES-style Rijndael with a 32-byte key and 16-byte IV, both from PasswordDeriveBytes. The
        /// salt is the decimal text of the key length, so output is deterministic for a given key
        /// and input. Plaintext is UTF-16 and output is Base64.
        /// </summary>
        public string Encrypt(string InputText)
        {
            try
            {
                RijndaelManaged RijndaelCipher = new RijndaelManaged();
                byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(InputText);
                // For example, a 24-character key gives salt bytes "24".
                byte[] Salt = Encoding.ASCII.GetBytes(pKey.Length.ToString());
                // Non-ASCII characters in the key are replaced during the UTF-8 to ASCII
                // conversion, so keys differing only in those characters give the same ciphertext.
                string CryptographyPassword = Encoding.ASCII.GetString(Encoding.Convert(Encoding.UTF8, Encoding.ASCII, Encoding.UTF8.GetBytes(pKey)));


                using (PasswordDeriveBytes pdb = new PasswordDeriveBytes(CryptographyPassword, Salt))
                {
                    // Key and IV must be read in this order from the same derivation; Decrypt
                    // repeats the same order so the values match.
                    ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(pdb.GetBytes(32), pdb.GetBytes(16));

                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(PlainText, 0, PlainText.Length);
                            cryptoStream.FlushFinalBlock();
                            return Convert.ToBase64String(memoryStream.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this line.
                throw ex;
            }
        }

        public string Decrypt(string InputText)
        {
            try
            {
                RijndaelManaged RijndaelCipher = new RijndaelManaged();
                // Input must be Base64 made by Encrypt with the same key; anything else throws
                // FormatException or CryptographicException.
                byte[] EncryptedData = Convert.FromBase64String(InputText);
                byte[] Salt = Encoding.ASCII.GetBytes(pKey.Length.ToString());
                string CryptographyPassword = Encoding.ASCII.GetString(Encoding.Convert(Encoding.UTF8, Encoding.ASCII, Encoding.UTF8.GetBytes(pKey)));

                using (PasswordDeriveBytes pdb = new PasswordDeriveBytes(CryptographyPassword, Salt))
                {
                    ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(pdb.GetBytes(32), pdb.GetBytes(16));
                    using (MemoryStream memoryStream = new MemoryStream(EncryptedData))
                    {
                        using (CryptoStream cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read))
                        {
                            using (StreamReader sr = new StreamReader(cryptoStream, Encoding.Unicode))
                            {
                                return sr.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
