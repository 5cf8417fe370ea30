/*
 * Reads data-contract files and converts strings with DES. EncryptString and DecryptString are a
 * matching pair that share the same fixed key and IV and use Base64 as the text form. Load
 * deserializes a file into any data-contract type and returns default instead of throwing when the
 * file is missing or unreadable.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Security.Cryptography;

namespace EasyConnect.Common.Updater
{
    public static class UpdaterHelper
    {
        internal static string EncryptString(string inputString)
        {
            MemoryStream memStream = null;
            byte[] key = new byte[0];
            byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            string encryptKey = "KEYPLACE";
            // DES needs an 8-byte key and an 8-byte IV; the key string encodes to exactly 8 bytes
            // in UTF-8.
            key = Encoding.UTF8.GetBytes(encryptKey);
            byte[] byteInput = Encoding.UTF8.GetBytes(inputString);
            // The default mode is CBC with PKCS7 padding, so output rounds up to the next 8 bytes.
            // A 5-byte input gives 8 bytes, which Base64 turns into 12 characters; an 8-byte input
            // gains a full padding block and gives 16 bytes.
            var transform = new DESCryptoServiceProvider();
            memStream = new MemoryStream();
            ICryptoTransform encrypt = transform.CreateEncryptor(key, IV);
            var encstream = new CryptoStream(memStream, encrypt, CryptoStreamMode.Write);
            encstream.Write(byteInput, 0, byteInput.Length);
            // FlushFinalBlock writes the padded last block; without it the memory stream would
            // lack the final bytes.
            encstream.FlushFinalBlock();

            return Convert.ToBase64String(memStream.ToArray());
        }
        internal static string DecryptString(string input)
        {
            string result = string.Empty;
            byte[] key = new byte[0];
            byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            string decryptKey = "KEYPLACE";
            key = Encoding.UTF8.GetBytes(decryptKey);
            byte[] byteInput = new byte[input.Length];

            // Throws FormatException when the input is not valid Base64.
            byteInput = Convert.FromBase64String(input);
            MemoryStream memStream = null;

            try
            {
                memStream = new MemoryStream();
                DESCryptoServiceProvider transform = null;

                try
                {
                    transform = new DESCryptoServiceProvider();
                    ICryptoTransform decrypt = transform.CreateDecryptor(key, IV);

                    using (var decStream = new CryptoStream(memStream, decrypt, CryptoStreamMode.Write))
                    {
                        decStream.Write(byteInput, 0, byteInput.Length);
                        decStream.FlushFinalBlock();
                    }
                    // On success, transform and memStream are nulled, so the finally blocks
                    // dispose them only when an exception cut the work short. Disposing the
                    // CryptoStream has already closed memStream, and ToArray still works on a
                    // closed MemoryStream.
                    transform = null;

                    var utf8 = new UTF8Encoding();
                    var array = memStream.ToArray();
                    memStream = null;
                    result = utf8.GetString(array);
                }
                finally
                {
                    if (transform != null)
                    {
                        transform.Dispose();
                    }
                }
            }
            finally
            {
                if (memStream != null)
                {
                    memStream.Dispose();
                }
            }

            return result;
        }

        public static T Load<T>(string fullFileName, bool isRequired)
        {
            var path = Path.GetFileNameWithoutExtension(fullFileName);
            var extension = Path.GetExtension(fullFileName);
            var directory = Path.GetDirectoryName(fullFileName);

            // When the file is missing and isRequired is true, default is returned at once. When
            // isRequired is false, the open below fails and the catch returns default as well.
            if (!File.Exists(Path.Combine(directory, path + extension)))
                if (isRequired)
                    return default;
            var serializer = new DataContractSerializer(typeof(T));
            FileStream stream = null;
            var file = Path.Combine(directory, path + extension);

            try
            {
                stream = File.OpenRead(file);
                return (T)serializer.ReadObject(stream);
            }
            catch (Exception)
            {
                return default;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }
    }
}
