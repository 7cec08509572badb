/*
 * Reads a file whose first byte picks one of four body decoders, then serves the decoded text line
 * by line. Open passes the bytes after that first byte through the chosen Decryptor, which returns
 * the StringReader that ReadLine and ReadToEnd draw from, and those two methods set EndOfStream as
 * they exhaust it. Open must be called before either read method, since the reader is created
 * there.
 */
namespace RFLib
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using System.Text;

    public class Alfa
    {
        private StringReader stringBuffer;
        public bool EndOfStream;
        /// <summary>
        /// Indexed by the file's first byte; slot 3 is null, so type 3 is rejected while type 4
        /// reaches the last entry.
        /// </summary>
        private Decryptor[] decryptors;

        ~Alfa()
        {
            // Swallows every exception, including the null reference when Open never ran.
            try
            {
                this.stringBuffer.Close();
            }
            catch
            {
            }
        }

        public string ReadLine()
        {
            string str = this.stringBuffer.ReadLine();
            // EndOfStream turns true only on the call that finds no line, one call after the last
            // line was returned.
            if (str == null)
            {
                this.EndOfStream = true;
            }
            return str;
        }
        public string ReadToEnd()
        {
            string str = this.stringBuffer.ReadToEnd();
            this.EndOfStream = true;
            return str;
        }
        /// <summary>
        /// The first byte of the file is its format type (0, 1, 2 or 4) and picks the reader for
        /// the bytes after it.
        /// </summary>
        public void Open(string fileName)
        {
            this.decryptors = new Decryptor[] { decryptorV101, decryptorV104, decryptorV200, null, decryptorV300 };
            byte[] buffer = File.ReadAllBytes(fileName);
            // Rejects an empty file, a type byte past the end of the array, and the null slot.
            if ((buffer.Length == 0) || (buffer[0] >= this.decryptors.Length) || (this.decryptors[buffer[0]] == null))
            {
                throw new InvalidDataException("Unknown file format: " + fileName);
            }
            byte[] body = new byte[buffer.Length - 1];
            Array.Copy(buffer, 1, body, 0, body.Length);
            this.stringBuffer = this.decryptors[buffer[0]](body);
            this.EndOfStream = false;
        }
        private static StringReader _createStreamReader_type0_v101(byte[] buffer)
        {
            // Type 0 ignores the body and yields no text.
            return new StringReader(String.Empty);
        }
        private static StringReader _createStreamReader_type1_v104(byte[] buffer)
        {
            return new StringReader(Encoding.UTF8.GetString(buffer));
        }
        private static StringReader _createStreamReader_type2_v200(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                RijndaelManaged rijndael = new RijndaelManaged();
                // The body starts with a 16-byte key and a 16-byte IV; a body shorter than 32
                // bytes gives a negative ciphertext length and throws.
                byte[] rgbKey = new byte[0x10];
                stream.Read(rgbKey, 0, rgbKey.Length);
                byte[] rgbIV = new byte[0x10];
                stream.Read(rgbIV, 0, rgbIV.Length);
                byte[] cipherText = new byte[stream.Length - 0x20L];
                stream.Read(cipherText, 0, cipherText.Length);
                // Decrypts with the default CBC mode and PKCS7 padding, and StreamReader reads the
                // plaintext as UTF-8 by default.
                using (CryptoStream cryptoStream = new CryptoStream(new MemoryStream(cipherText), rijndael.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read))
                {
                    using (StreamReader reader = new StreamReader(cryptoStream))
                    {
                        return new StringReader(reader.ReadToEnd());
                    }
                }
            }
        }
        private static StringReader _createStreamReader_type4_v300(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                // The first 320 bytes are the lookup table handed to RFBase, and the rest is the
                // encoded text.
                byte[] key = new byte[0x140];
                stream.Read(key, 0, key.Length);
                // A body shorter than 320 bytes gives a negative length here and throws.
                byte[] encoded = new byte[buffer.Length - key.Length];
                stream.Read(encoded, 0, encoded.Length);
                return new StringReader(RFBase.GetDecoded(encoded, key));
            }
        }
        private delegate StringReader Decryptor(byte[] buffer);
        
        private static Decryptor decryptorV101 = new Decryptor(Alfa._createStreamReader_type0_v101);
        private static Decryptor decryptorV104 = new Decryptor(Alfa._createStreamReader_type1_v104);
        private static Decryptor decryptorV200 = new Decryptor(Alfa._createStreamReader_type2_v200);
        private static Decryptor decryptorV300 = new Decryptor(Alfa._createStreamReader_type4_v300);
    }
}
