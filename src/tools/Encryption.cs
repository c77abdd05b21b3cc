/*
 * Converts strings to and from Base64 and to and from AES ciphertext, always treating text as
 * UTF-8. The Base64 pair is a plain encode/decode round trip. The AES pair uses ECB mode with
 * PKCS7 padding and carries the ciphertext as Base64, so decryptAES reverses encryptAES only when
 * given the same password. Any exception inside a method is caught, and the method returns null
 * instead.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.eldenix.www.tools
{
    class Encryption
    {

        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string ToBase64Encode(string text)
        {
            try
            {
                // Null stays null and empty stays empty, so an empty input is passed through
                // unchanged rather than encoded.
                if (string.IsNullOrEmpty(text))
                {
                    return text;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(bytes);
            }
            catch (Exception)
            {
                return null ;
            }
          
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="base64EncodedText"></param>
        /// <returns></returns>
        public static string ToBase64Decode(string base64EncodedText)
        {
            try
            {
                if (string.IsNullOrEmpty(base64EncodedText))
                {
                    return base64EncodedText;
                }
                // Input that is not valid Base64 throws FormatException here, and the catch turns
                // that into a null result.
                byte[] bytes = Convert.FromBase64String(base64EncodedText);
                return Encoding.UTF8.GetString(bytes);
            }
            catch (Exception)
            {
                return null ;
            }          
        }


        /// <summary>  
        /// AES加密(高级加密标准，是下一代的加密算法标准，速度快，安全级别高，目前 AES 标准的一个实现是 Rijndael 算法)  
        /// </summary>  
        /// <param name="encryptStr">要加密的字符串</param> 
        /// <param name="password">密码，UTF-8编码后须为16、24或32字节</param> 
        /// <returns></returns>  
        public static string encryptAES(string encryptStr, string password)
        {
            // This stays null when either argument is null or empty, or when any later step
            // throws.
            string encryptString = null;
            try
            {
                if (!string.IsNullOrEmpty(encryptStr) && !string.IsNullOrEmpty(password)) {
                    // The key length is the UTF-8 byte count, not the character count. A
                    // 16-character ASCII password gives AES-128, while any length other than 16,
                    // 24 or 32 bytes makes the Key setter throw, so the method returns null.
                    byte[] key = Encoding.UTF8.GetBytes(password);
                    using (Aes aes = Aes.Create())
                    {
                        aes.Key = key;
                        aes.Mode = CipherMode.ECB;//加密模式为ECB
                        aes.Padding = PaddingMode.PKCS7;//填充模式为 PKCS7
                        byte[] encryptBytes = Encoding.UTF8.GetBytes(encryptStr);
                        using (ICryptoTransform encryptor = aes.CreateEncryptor())
                        {
                            // PKCS7 always adds 1 to 16 bytes. A 5-byte input becomes one 16-byte
                            // block, and a 16-byte input becomes two blocks (32 bytes) before
                            // Base64 encoding.
                            byte[] resultBytes = encryptor.TransformFinalBlock(encryptBytes, 0, encryptBytes.Length);
                            encryptString = Convert.ToBase64String(resultBytes);
                        }
                    }
                }               
            }
            catch (Exception)
            {
            }         
            return encryptString;
        }

        /// <summary>  
        /// AES解密
        /// </summary>  
        /// <param name="decryptStr">需要解密的字符串</param> 
        /// <param name="password">密码，UTF-8编码后须为16、24或32字节</param>
        /// <returns></returns>  
        public static string decryptAES(string decryptStr, string password)
        {
            // As in encryptAES, the result stays null for empty arguments or any failure.
            string decryptString = null;
            try
            {
                if (!string.IsNullOrEmpty(decryptStr)&& !string.IsNullOrEmpty(password))
                {
                    byte[] key = Encoding.UTF8.GetBytes(password);
                    using (Aes aes = Aes.Create())
                    {
                        aes.Key = key;
                        aes.Mode = CipherMode.ECB;
                        aes.Padding = PaddingMode.PKCS7;
                        // This expects the Base64 text produced by encryptAES; invalid Base64
                        // throws and yields null.
                        byte[] decryptBytes = Convert.FromBase64String(decryptStr);
                        using (ICryptoTransform decryptor = aes.CreateDecryptor())
                        {
                            // A wrong key normally leaves invalid padding, which throws
                            // CryptographicException and yields null.
                            byte[] resultBytes = decryptor.TransformFinalBlock(decryptBytes, 0, decryptBytes.Length);
                            decryptString = Encoding.UTF8.GetString(resultBytes);
                        }
                    }
                }
              
            }
            catch (Exception)
            {
            }        
            return decryptString;
        }

    }
}
