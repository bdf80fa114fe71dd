/*
 * Encrypts and decrypts text and bytes with AES in CBC mode with PKCS7 padding, and also offers a
 * single-byte XOR transform. The key and IV are fixed once by the constructor, and every Encrypt
 * and Decrypt call builds a fresh transform from them. The string overloads carry ciphertext as
 * uppercase hex through byte2Hex and hex2Byte, so a string from Encrypt can be passed straight
 * back to Decrypt. Any failure inside a transform comes back to the caller as an
 * ArgumentException.
 */
using System.Text;
using System.Security.Cryptography;

namespace com.lanralin.crypt
{
    public class AESCipher
    {
        private ASCIIEncoding ascIIEncoding;
        private RijndaelManaged rijndael;

        public AESCipher(string key, string iv)
        {
            ascIIEncoding = new ASCIIEncoding();
            rijndael = new RijndaelManaged();

            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.PKCS7;
            rijndael.KeySize = 128;
            rijndael.BlockSize = 128;

            // If either argument is missing, a random 128-bit key is generated and the IV is set
            // from GetKey, so the IV holds the same 16 bytes as the key.
            if (key == null || key == string.Empty || iv == null || iv == string.Empty)
            {
                rijndael.GenerateKey();
                rijndael.IV = GetKey();
            }
            else
            {
                // ASCII gives one byte per character, so the key string must be 16, 24 or 32
                // characters and the IV 16 characters, or these setters throw.
                byte[] u8Key = Encoding.ASCII.GetBytes(key);
                rijndael.Key = u8Key;
                rijndael.IV = Encoding.ASCII.GetBytes(iv);
            }
        }

        public byte[] GetKey()
        {
            return rijndael.Key;
        }

        public string Encrypt(string text)
        {
            byte[] encryptedBytes = null;
            ICryptoTransform ct = null;

            // A null string is encrypted as an empty one, and PKCS7 still pads that to one full
            // block, giving 32 hex characters.
            if (text == null)
                text = string.Empty;

            try
            {
                encryptedBytes = new byte[0];
                ct = rijndael.CreateEncryptor();
                byte[] textBytes = Encoding.UTF8.GetBytes(text);
                // PKCS7 pads the text up to the next multiple of 16 bytes, so 5 UTF-8 bytes become
                // one 16-byte block, or 32 hex characters.
                encryptedBytes = ct.TransformFinalBlock(textBytes, 0, textBytes.Length);
            }
            catch (System.Exception)
            {
                throw new System.ArgumentException("text is not a valid string!(Encrypt)", "text");
            }
            finally
            {
            }

            return byte2Hex(encryptedBytes);
        }

        public byte[] Encrypt(byte[] plainText)
        {
            byte[] encryptedBytes = null;
            ICryptoTransform ct = null;
            try
            {
                encryptedBytes = new byte[0];
                ct = rijndael.CreateEncryptor();
                encryptedBytes = ct.TransformFinalBlock(plainText, 0, plainText.Length);
            }
            catch (System.Exception)
            {
                throw new System.ArgumentException("text is not a valid string!(Encrypt)", "text");
            }
            finally
            {
            }

            return encryptedBytes;
        }

        public string Decrypt(string text)
        {
            byte[] encryptedBytes = null;
            ICryptoTransform ct = null;

            // Empty input is rejected here, while bad hex or bad padding fails inside the try and
            // is rethrown as an ArgumentException.
            if (text == null || text == string.Empty)
            {
                throw new System.ArgumentException("text is not null.");
            }

            try
            {
                encryptedBytes = new byte[0];
                ct = rijndael.CreateDecryptor();
                byte[] textBytes = hex2Byte(text);
                encryptedBytes = ct.TransformFinalBlock(textBytes, 0, textBytes.Length);
            }
            catch (System.Exception)
            {
                throw new System.ArgumentException("text is not a valid string!(Decrypt)", "text");
            }
            finally
            {
            }

            return Encoding.UTF8.GetString(encryptedBytes);
        }

        public byte[] Decrypt(byte[] cipherBytes)
        {
            byte[] encryptedBytes = null;
            ICryptoTransform ct = null;

            try
            {
                encryptedBytes = new byte[0];
                ct = rijndael.CreateDecryptor();
                // A length that is not a multiple of 16, or padding that does not check out under
                // this key and IV, throws and becomes an ArgumentException.
                encryptedBytes = ct.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
            }
            catch (System.Exception)
            {
                throw new System.ArgumentException("text is not a valid string!(Decrypt)", "text");
            }
            finally
            {
            }

            return encryptedBytes;
        }

        /// <summary>
        /// XOR with the same byte undoes itself, so EncryptXOR and DecryptXOR are interchangeable;
        /// 0x41 with key 0x20 gives 0x61 and back.
        /// </summary>
        public byte[] EncryptXOR(byte[] cipherBytes, byte btKey)
        {
            byte[] result = new byte[cipherBytes.Length];
            for (int i = 0; i < cipherBytes.Length; i++)
            {
                result[i] = (byte)(cipherBytes[i] ^ btKey);
            }
            return result;
        }

        public byte[] DecryptXOR(byte[] cipherBytes, byte btKey)
        {
            byte[] result = new byte[cipherBytes.Length];
            for (int i = 0; i < cipherBytes.Length; i++)
            {
                result[i] = (byte)(cipherBytes[i] ^ btKey);
            }
            return result;
        }

        public byte[] hex2Byte(string hex)
        {
            // Each output byte takes two characters, so an odd trailing character is ignored;
            // "0aFf" gives {0x0A, 0xFF}.
            byte[] result = new byte[hex.Length / 2];

            for (int i = 0; i < result.Length; i++)
            {
                try
                {
                    result[i] = System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
                catch (System.Exception)
                {
                    throw new System.ArgumentException("hex is not a valid hex number!", "hex");
                }
            }

            return result;
        }

        /// <summary>
        /// Writes two uppercase digits per byte, so {0x0A, 0xFF} gives "0AFF", and a null array
        /// gives an empty string.
        /// </summary>
        public string byte2Hex(byte[] bytes)
        {
            string result = string.Empty;

            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    result += bytes[i].ToString("X2");
                }
            }

            return result;
        }
    }
}
