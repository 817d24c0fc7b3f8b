/*
 * Computes a CMAC tag over hex input: the key encrypts a zero block, and one-bit left shifts of it
 * give two subkeys; the last block is then padded and masked with one subkey, and the final CBC
 * block becomes the hex result.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace BRIRENEX.APP.Data;

/// <summary>
/// APICMAC – AES-128 CMAC using AES-128-CBC-NoPadding with zero IV
/// </summary>
public static class APICMAC
{
    // AES-128-CBC-NoPadding-Verschlüsselung mit Null-IV
    private static byte[] AESEncrypt(byte[] key, byte[] iv, byte[] data)
    {
        // No padding is added, so input must be whole 16-byte blocks, which both calls in AESCMAC
        // supply.
        using var memoryStream = new MemoryStream();
        var aes = Aes.Create();
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.None;
        using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(key, iv), CryptoStreamMode.Write))
        {
            cryptoStream.Write(data, 0, data.Length);
            cryptoStream.FlushFinalBlock();
            return memoryStream.ToArray();
        }
    }

    // Rol: Links-Shift um 1 Bit über das gesamte Byte-Array
    private static byte[] Rol(byte[] b)
    {
        byte[] r = new byte[b.Length];
        byte carry = 0;
        // Runs from the last byte back so each top bit carries into the byte before it; e.g.
        // {0x01,0x80} gives {0x03,0x00}.
        for (int i = b.Length - 1; i >= 0; i--)
        {
            ushort u = (ushort)(b[i] << 1);
            r[i] = (byte)((u & 0xff) + carry);
            carry = (byte)((u & 0xff00) >> 8);
        }
        return r;
    }

    // AES/CMAC Calculation (RFC-4493, 128-bit-key)
    public static string AESCMAC(string hexkey, string hexdata)
    {
        byte[] key  = Convert.FromHexString(hexkey);
        byte[] data = Convert.FromHexString(hexdata);

        // CMAC-Subkeys berechnen
        byte[] l = AESEncrypt(key, new byte[16], new byte[16]);
        byte[] subkey1 = Rol(l);
        // A set top bit in l means 0x87 is XORed into the last byte; subkey2 repeats this step
        // from subkey1.
        if ((l[0] & 0x80) == 0x80)
        {
            subkey1[15] ^= 0x87;
        }

        byte[] subkey2 = Rol(subkey1);
        if ((subkey1[0] & 0x80) == 0x80)
        {
            subkey2[15] ^= 0x87;
        }

        // PADDING falls notwendig
        if (data.Length == 0 || data.Length % 16 != 0)
        {
            // Pads with 0x80 then zeros up to a block boundary; 20 bytes gain 12, and empty input
            // gains a full 16.
            byte[] padding = new byte[16 - data.Length % 16];
            padding[0] = 0x80;

            data = data.Concat(padding).ToArray();

            // XOR-Operation für letzten 128bit-Block mit Subkey 2
            for (int i = 0; i < subkey2.Length; i++)
            {
                // i=0 hits the first byte of the last block, i=15 the final byte.
                data[^(16 - i)] ^= subkey2[i];
            }
        }
        else
        {
            // XOR-Operation für letzten 128bit-Block mit Subkey 1
            for (int i = 0; i < subkey1.Length; i++)
            {
                data[^(16 - i)] ^= subkey1[i];
            }
        }

        byte[] encrypted = AESEncrypt(key, new byte[16], data);
        var cmac = new byte[16];
        // The tag is the last ciphertext block.
        Array.Copy(encrypted, encrypted.Length - cmac.Length, cmac, 0, cmac.Length);

        // CMAC in Hex-Format zurückgeben.
        return Convert.ToHexString(cmac);
    }
}
