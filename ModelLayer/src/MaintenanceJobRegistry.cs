/*
 * Lists a maintenance job by code and display names, and classifies it as a root node from the
 * code alone.
 */
using System.Runtime.Serialization;
using SqlConvertor;

namespace ModelLayer
{
    [DataContract]
    public class MaintenanceJobRegistry : Model
    {
        [DataMember]
        [Bind("JobCode")]
        [Type(true)]
        public short JobCode { get; set; }

        [DataMember]
        [Bind("DisplayNameInGroup")]
        [Type(true)]
        public string DisplayNameInGroup { get; set; }

        [DataMember]
        [Bind("FullDisplayName")]
        [Type(true)]
        public string FullDisplayName { get; set; }

        [DataMember]
        [Bind("JobName")]
        [Type(true)]
        public string JobName { get; set; }


        public override string ToString()
        {
            // Lists and other code that calls ToString show DisplayNameInGroup, not
            // FullDisplayName.
            return this.DisplayNameInGroup;
        }

        [IgnoreDataMember]
        public bool IsRootNode
        {
            get
            {
                // This is true when the low eight bits of JobCode are zero. For example, 0x0300
                // gives true and 0x0301 gives false. The short is widened to int first, so -256
                // also gives true.
                return ((this.JobCode & 0xff) == 0);
            }
        }
    }
}
