using System.Runtime.Serialization;

namespace RansomGuard
{
    /// <summary>
    /// The mode in which the safe case's password may be changed.
    /// </summary>
    public enum SafecaseSetMode
    {
        setupPW = 0,
    }

    /// <summary>
    /// A safe case's header, kept as JSON at the start of the safe case file.
    /// The options rd, lg, cp, sp and ue hold 0 or 1.
    /// </summary>
    [DataContract]
    public class SafeCaseHeader
    {
        [DataMember] public string gh;  // the safe case's id, the key of its saved password
        [DataMember] public int em;     // SafeCaseManager.EncryptionMethod
        [DataMember] public int md;     // SafecaseSetMode
        [DataMember] public string nm;  // name, the volume label
        [DataMember] public string ph;  // password.GetHashCode() as text
        [DataMember] public string ht;  // password hint
        [DataMember] public string id;  // the creating PC's GetComputerId()
        [DataMember] public int rd;     // read only
        [DataMember] public int lg;     // keep a log
        [DataMember] public int cp;     // copy protection
        [DataMember] public int sp;     // settings changed on this PC only
        [DataMember] public int ue;     // use an expiry date
    }
}
