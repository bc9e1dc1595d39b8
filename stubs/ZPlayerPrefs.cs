// Stand-in for ZPlayerPrefs, the outside script that keeps PlayerPrefs encrypted with AES.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    static byte[] key;

    public static void Initialize(string password, string salt)
    {
        key = Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes(salt), 1000, HashAlgorithmName.SHA256, 32);
    }

    public static void SetInt(string name, int value)
    {
        using var aes = Aes.Create();
        aes.Key = key;
        // A fixed IV, so that one number always gives the same text.
        PlayerPrefs.SetString(name, Convert.ToBase64String(aes.EncryptCbc(BitConverter.GetBytes(value), new byte[16])));
    }
}
