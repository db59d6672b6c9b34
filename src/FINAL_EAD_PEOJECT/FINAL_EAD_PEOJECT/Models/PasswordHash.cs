using System;
using System.Security.Cryptography;

namespace FINAL_EAD_PEOJECT.Models
{
    // Passwords are kept as "salt:hash", PBKDF2 with SHA-256 and a random salt of each password.
    public static class PasswordHash
    {
        private const int Iterations = 10000, HashSize = 32;

        public static string Hash(string password)   // the form to store
        {
            // Rfc2898DeriveBytes generates a random 16-byte salt. A null password is hashed as an
            // empty string.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? "", 16, Iterations, HashAlgorithmName.SHA256))
            {
                // In Base64, 16 bytes take 24 characters and 32 bytes take 44, so a stored value
                // is 24 + 1 + 44 = 69 characters.
                return Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(HashSize));
            }
        }

        public static bool Verify(string password, string stored)   // does the password give the stored hash
        {
            // Base64 never contains ':', so a value made by Hash splits into exactly two parts.
            string[] parts = stored.Split(':');
            using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? "", Convert.FromBase64String(parts[0]), Iterations, HashAlgorithmName.SHA256))
            {
                byte[] hash = pbkdf2.GetBytes(HashSize), expected = Convert.FromBase64String(parts[1]);
                int difference = 0;
                for (int i = 0; i < hash.Length; i++)
                {
                    // Every byte difference is accumulated with no early return, so the time taken
                    // does not depend on where the hashes differ.
                    difference |= hash[i] ^ expected[i];
                }
                return difference == 0;
            }
        }
    }
}
