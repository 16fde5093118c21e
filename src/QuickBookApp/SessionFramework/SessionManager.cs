using Microsoft.Win32;

namespace QuickBookApp.SessionFramework
{
    public class SessionManager
    {
        /// <summary>
        /// Records under Defaults.REG_KEY the company file that a session has just opened, and
        /// whether it was opened as an existing file.
        /// </summary>
        public static void CreateExistingQBFile(string qbFile, string existing)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Defaults.REG_KEY))
            {
                key.SetValue("QBFILE", qbFile);
                key.SetValue("ExistingQBFile", existing);
            }
        }
    }
}
