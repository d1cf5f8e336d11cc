/*
 * Turns strings into Base64 Rijndael ciphertext and back, using a key built from a fixed string,
 * for the local save store. Both methods rebuild the key first and use ECB mode with PKCS7
 * padding. On any exception they log the message and return null instead of throwing.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using Facebook.Unity;

public class Security
{


    static byte[] key;

    static void Init()
    {

        // This 32-character string gives 32 UTF-8 bytes, a key size Rijndael accepts; any other
        // length makes the Key setter throw, which the callers catch and turn into null.
        key = Encoding.UTF8.GetBytes("YOUR_32_CHARACTER_ENCRYPTION_KEY");

    }

    public static string Decrypt(string cipherText)
    {
        Init();
        try
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Key = key;
            rijndael.Mode = CipherMode.ECB;
            rijndael.Padding = PaddingMode.PKCS7;

            ICryptoTransform transform = rijndael.CreateDecryptor();
            byte[] result = transform.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);

            return Encoding.UTF8.GetString(result);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message.ToString());
        }
        return null;

    }
    public static string Encrypt(string plainText)
    {
        Init();
        try
        {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);

            RijndaelManaged rijndael = new RijndaelManaged();
            rijndael.Key = key;
            rijndael.Mode = CipherMode.ECB;
            rijndael.Padding = PaddingMode.PKCS7;

            ICryptoTransform transform = rijndael.CreateEncryptor();
            byte[] result = transform.TransformFinalBlock(plainBytes, 0, plainBytes.Length);

            return Convert.ToBase64String(result, 0, result.Length);
        }

        catch (Exception ex)
        {
            Debug.Log(ex.Message.ToString());
        }
        return null;
    }



}
