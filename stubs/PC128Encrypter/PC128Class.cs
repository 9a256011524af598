/*
 * Stand-in for the third-party library PC128Encrypter (class PC128Class), which no registry
 * serves. Own code, written from its callers: the ECM file keeps the service password as
 * `ServicePassword=<encoded>#...`; the writer calls Encode and ImportECMWizard (003) calls Decode
 * with the same key (SCLToolConstants.CryptKey). Each character is mixed with the key and its
 * position and written as four hexadecimal digits, so the result is one line of printable text
 * without '#', '=' or blanks, and Decode gives back exactly what Encode was given.
 */
using System;
using System.Globalization;
using System.Text;

namespace PC128Encrypter
{
    /// <summary>
    /// Keyed, reversible encoding of a text into hexadecimal digits.
    /// </summary>
    public class PC128Class
    {
        #region Constants

        /// <summary>
        /// Number of hexadecimal digits written for one character.
        /// </summary>
        private const int DIGITS_PER_CHAR = 4;

        #endregion

        #region Public methods

        /// <summary>
        /// Encodes a text with a key.
        /// </summary>
        /// <param name="key">Key of the encoding; must not be empty.</param>
        /// <param name="value">Text to encode.</param>
        /// <returns>The encoded text: four hexadecimal digits per character of value.</returns>
        public string Encode(ref string key, ref string value)
        {
            StringBuilder encoded = new StringBuilder(value.Length * DIGITS_PER_CHAR);
            for (int i = 0; i < value.Length; i++)
            {
                encoded.Append((value[i] ^ GetMask(key, i)).ToString("X4", CultureInfo.InvariantCulture));
            }
            return encoded.ToString();
        }

        /// <summary>
        /// Decodes a text that Encode made with the same key.
        /// </summary>
        /// <param name="key">Key of the encoding; must not be empty.</param>
        /// <param name="value">Encoded text.</param>
        /// <returns>The text that was encoded.</returns>
        /// <exception cref="FormatException">value is not a text that Encode makes.</exception>
        public string Decode(ref string key, ref string value)
        {
            if (value.Length % DIGITS_PER_CHAR != 0)
            {
                throw new FormatException("The encoded text has a wrong length.");
            }
            StringBuilder decoded = new StringBuilder(value.Length / DIGITS_PER_CHAR);
            for (int i = 0; i < value.Length / DIGITS_PER_CHAR; i++)
            {
                int code = int.Parse(value.Substring(i * DIGITS_PER_CHAR, DIGITS_PER_CHAR), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
                decoded.Append((char)(code ^ GetMask(key, i)));
            }
            return decoded.ToString();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gives the mask of the character at a position: the key's character there (the key
        /// repeats) mixed with the position, so that equal characters encode differently.
        /// </summary>
        private static int GetMask(string key, int position)
        {
            return (key[position % key.Length] * 31 + position * 7) & 0xFFFF;
        }

        #endregion
    }
}
