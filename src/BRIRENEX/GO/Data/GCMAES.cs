/*
 * Encrypts and decrypts byte arrays with AES-GCM, using the SHA-256 hash of a passphrase as the
 * key. Encryption returns nonce, ciphertext and tag joined in that order, and decryption slices
 * that same layout back apart.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace BRIRENEX.GO.Data;

public static class GCMAES
{

    /// <summary>
    /// SHA-256 always yields 32 bytes, so any passphrase length becomes a 256-bit AES key.
    /// </summary>
    public static byte[] GetHash256(this byte[] tobeHashed)
    {
        using (var hash = SHA256.Create())
        {
            return hash.ComputeHash(tobeHashed);
        }
    }

    public static (byte[] encryptedArray,byte[] nonce) encryptDataWithAESGCM(byte[] data, byte[] passphrase, byte[] nonce = null)
    {

        using (AesGcm aesGcm = new AesGcm(GetHash256(passphrase)))
        {
            if (nonce == null)
            {
                // The nonce is 12 bytes, filled randomly whenever the caller passes none.
                nonce = new byte[AesGcm.NonceByteSizes.MaxSize];
                RandomNumberGenerator.Fill(nonce);
            }
            var cipherBytes = new byte[data.Count()];
            byte[] tag1 = new byte[AesGcm.TagByteSizes.MaxSize];

            aesGcm.Encrypt(nonce, data, cipherBytes, tag1);

            // For 5 bytes of data the result is 12 + 5 + 16 = 33 bytes.
            return (nonce.Concat(cipherBytes).Concat(tag1).ToArray(),nonce);
        }
    }

    public static byte[] decryptDataWithAESGCM(byte[] cipherdata, byte[] passphrase, byte[] nonce = null)
    {
        byte[] combined = cipherdata;

        if (nonce == null)
        {
            nonce = new byte[AesGcm.NonceByteSizes.MaxSize];

        }

        byte[] tag = new byte[AesCcm.TagByteSizes.MaxSize];
        // For a 33-byte input this leaves 33 - 12 - 16 = 5 ciphertext bytes.
        byte[] cipherBytes1 = new byte[combined.Length - nonce.Length - tag.Length];

        // The leading bytes of the input overwrite the nonce array, including one the caller
        // passed.
        Array.Copy(combined, nonce, nonce.Length);
        Array.Copy(combined, combined.Length - tag.Length, tag, 0, tag.Length);
        Array.Copy(combined, nonce.Length, cipherBytes1, 0, cipherBytes1.Length);

        byte[] plainBytes1 = new byte[cipherBytes1.Length];
        // Decrypt checks the tag and throws a CryptographicException on a mismatch, so a wrong
        // passphrase or changed bytes return no plaintext.
        using (AesGcm aesGcm = new AesGcm(GetHash256(passphrase)))
        {
            // To decrypt  
            aesGcm.Decrypt(nonce, cipherBytes1, tag, plainBytes1);
            return plainBytes1;
        }

    }
}
