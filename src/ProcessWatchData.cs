/*
 * Holds one record of an integer hash code, a time and a file path, each read and written through
 * a property that assigns its private field without checks.
 */
namespace RansomGuard
{
    public class ProcessWatchData
    {
        private int f_hashCode;
        /// <summary>
        /// The time is kept as plain text, so no format is enforced. Unset fields keep their
        /// defaults: zero for the hash code and null for both strings.
        /// </summary>
        private string f_time;
        private string f_modifedFilePath;

        public int hashCode
        {
            get { return f_hashCode; }
            set { f_hashCode = value; }
        }

        public string time
        {
            get { return f_time; }
            set { f_time = value; }
        }

        public string modifedFilePath
        {
            get { return f_modifedFilePath;}
            set { f_modifedFilePath = value; }
        }

    }

}
