/*
 * Describes one update target by its path or file name and its kind, and derives from FullName the
 * names used for process lookup.
 */
namespace Updater
{
    public class UpdateAppInfo
    {
        #region Methods

        public UpdateAppInfo(string fullName, ApType type)
        {
            FullName = fullName;
            Type = type;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Takes the text after the last '/' up to the last '.', so "dir/app.exe" gives "app", the
        /// process name that CloseApplications looks for. A FullName with no '.' makes Substring
        /// throw.
        /// </summary>
        public string Name
        {
            get
            {
                int first = 0;
                if (FullName.Contains("/"))
                {
                    first = FullName.LastIndexOf("/") + 1;
                }
                return FullName.Substring(first, FullName.LastIndexOf(".") - first);
            }
        }

        public string NameWithExtension
        {
            get
            {
                // The result starts at the last '/' and keeps the slash, so "dir/app.exe" gives
                // "/app.exe". With no '/', LastIndexOf returns -1 and Substring throws.
                return FullName.Substring(FullName.LastIndexOf("/"), FullName.Length - FullName.LastIndexOf("/"));
            }
        }
        public string FullName { get; set; }

        public ApType Type { get; set; }
        #endregion
    }
}
