/*
 * Keeps per-user app data in isolated storage: a first-run flag in the application settings, and
 * whole-string text files saved and loaded by name. The flag methods are static and share one
 * settings instance. The file methods open the user store afresh on each call.
 */
using System.IO;
using System.IO.IsolatedStorage;

namespace GarvaRio.Code
{
    public class IsolatedStorageHelper
    {
        private const string IsExistingUser = "IsExistingUser";
        static readonly IsolatedStorageSettings _appSettings
        = IsolatedStorageSettings.ApplicationSettings;

        public static bool IsFirstTime()
        {
            bool result = false;

            // TryGetValue leaves result false when the key is missing, so a user with no stored
            // flag counts as first-time. After SetExistingUser the method returns false.
            _appSettings.TryGetValue(IsExistingUser, out result);
            return !result;
        }

        public static void SetExistingUser()
        {
            // Add, unlike the indexer, expects the key to be absent.
            _appSettings.Add(IsExistingUser, true);
        }

        void SaveData(string data, string fileName)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // FileMode.Create replaces any existing file of that name, so each save overwrites
                // the previous contents.
                using (var stream = new IsolatedStorageFileStream(fileName
                , FileMode.Create, store))
                {
                    using (var w = new StreamWriter(stream))
                    {
                        w.Write(data);
                        w.Close();
                    }
                }
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist.
        /// </summary>
        string LoadData(string fileName)
        {
            string result = string.Empty;
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                using (var stream = new IsolatedStorageFileStream(fileName, FileMode.Open, store))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        // Reads the whole file as one string.
                        result = reader.ReadToEnd();
                    }
                }
            }

            return result;
        }
    }
}
