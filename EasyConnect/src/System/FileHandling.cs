/*
 * Provides static helpers that store objects as DataContractSerializer XML, one object per file.
 * The single-file Load and Save first split the given path, replace characters invalid in file or
 * directory names with '_', and recombine it, so the file touched may differ from the name passed
 * in. Read failures surface as FileNotFoundException through one private thrower, while Save
 * quietly gives up on access-denied errors.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization;

namespace System
{
    /// <summary>
    ///     Represents FileHandller class.
    /// </summary>
    public class FileHandling
    {
        #region Methods

        #region Public

        /// <summary>
        ///     Loads serialized object from file.
        /// </summary>
        public static T Load<T>(string fullFileName, bool isRequired)
        {
            var fileName = ValidateFileName(Path.GetFileNameWithoutExtension(fullFileName));
            var ext = Path.GetExtension(fullFileName);
            var pathName = ValidatePathName(Path.GetDirectoryName(fullFileName));

            // isRequired decides the missing-file case: true returns default (null for reference
            // types) at once, while false throws FileNotFoundException carrying only the name and
            // extension.
            if (!File.Exists(Path.Combine(pathName, fileName + ext)))
                if (!isRequired)
                {
                    OnFileNotFoundException(fileName + ext);
                }
                else
                {
                    return default;
                }

            var ser = new DataContractSerializer(typeof(T));
            FileStream stream = null;
            try
            {
                var filepath = Path.Combine(pathName, fileName + ext);
                stream = File.OpenRead(filepath);
                return (T) ser.ReadObject(stream);
            }
            catch (Exception)
            {
                // Any failure to open or deserialize becomes a FileNotFoundException with an empty
                // message and the full path, so a corrupt file looks like a missing one and the
                // original exception is dropped.
                OnFileNotFoundException(Path.Combine(pathName, fileName + ext));
                return default;
            }
            finally
            {
                // Closing in finally releases the handle on both the success and failure paths.
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        ///     Loads multiple files with the same type
        ///     from the same directory, and returns them as a collection.
        /// </summary>
        public static Collection<T> Load<T>(string path, string ext, SearchOption options)
        {
            var result = new Collection<T>();
            // A missing directory is created and treated as empty, so that call returns an empty
            // collection; only a failed creation throws DirectoryNotFoundException.
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    throw new DirectoryNotFoundException(path);
                }

                return result;
            }

            var ser = new DataContractSerializer(typeof(T));

            // The pattern is '*' plus ext, so ext ".xml" gives "*.xml"; options chooses whether
            // subdirectories are searched.
            foreach (var f in Directory.GetFiles(path, "*" + ext, options))
            {
                FileStream stream = null;
                try
                {
                    stream = File.OpenRead(f);
                    var obj = (T) ser.ReadObject(stream);
                    result.Add(obj);
                }
                catch (Exception)
                {
                    // One unreadable file throws out of the loop, so the whole call fails and
                    // objects already read are not returned.
                    OnFileNotFoundException(f);
                }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }
            }

            return result;
        }

        /// <summary>
        ///     Saves the object to file.
        /// </summary>
        public static void Save<T>(string fileName, T obj)
        {
            var ser = new DataContractSerializer(typeof(T));
            FileStream stream = null;
            var file = ValidateFileName(Path.GetFileNameWithoutExtension(fileName));
            var ext = Path.GetExtension(fileName);
            var pathName = ValidatePathName(Path.GetDirectoryName(fileName));

            try
            {
                // Only access-denied errors make Save return quietly with nothing written; other
                // I/O or serialization exceptions reach the caller.
                if (!Directory.Exists(pathName))
                    try
                    {
                        Directory.CreateDirectory(pathName);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        return;
                    }

                try
                {
                    // FileMode.Create truncates an existing file, so earlier content is replaced
                    // rather than appended to.
                    stream = File.Open(Path.Combine(pathName, file + ext), FileMode.Create);
                    ser.WriteObject(stream, obj);
                }
                catch (UnauthorizedAccessException)
                {
                    return;
                }
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        #endregion

        #region Private

        private static void OnFileNotFoundException(string fileName)
        {
            // Always throws; the name travels in the exception's FileName property, not its
            // message.
            throw new FileNotFoundException(string.Empty, fileName);
        }

        #endregion

        #region Public

        /// <summary>
        /// Each invalid character becomes '_': where ':' is invalid, "a:b" turns into "a_b".
        /// </summary>
        public static string ValidateFileName(string fileName)
        {
            return CheckAndReplaceChar(fileName, Path.GetInvalidFileNameChars());
        }

        /// <summary>
        /// Uses the path-invalid set, which keeps directory separators intact, unlike the file-name
        /// set.
        /// </summary>
        public static string ValidatePathName(string pathName)
        {
            return CheckAndReplaceChar(pathName, Path.GetInvalidPathChars());
        }

        private static string CheckAndReplaceChar(string s, char[] illegalChar)
        {
            // Replace returns a new string on each pass, so the caller's string is left as it was.
            foreach (var @char in illegalChar) s = s.Replace(@char, '_');

            return s;
        }

        #endregion

        #endregion
    }
}
