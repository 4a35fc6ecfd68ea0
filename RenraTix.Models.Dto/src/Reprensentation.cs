using System.Xml.Serialization;
using RenraTix.Models.Dto;

namespace RenraTix.Models.Reprensentation
{
    /// <summary>
    /// XML reply of the chute and voucher queries: rsp with st, res and data/o/d. isPortOK and op
    /// are set by the client after a switching lookup and never travel in the XML.
    /// </summary>
    [XmlRoot(ElementName = "rsp")]
    public class PortRepsentation
    {
        [XmlElement("st")]
        public string st { get; set; }

        [XmlElement("res")]
        public string res { get; set; }

        /// <summary>
        /// Null when the reply has no data element.
        /// </summary>
        [XmlElement("data")]
        public PortDataV1 data { get; set; }

        [XmlIgnore]
        public bool isPortOK { get; set; }

        [XmlIgnore]
        public string op { get; set; }
    }

    /// <summary>
    /// JSON chute query: the bill code asked about.
    /// </summary>
    public class SearchCodePortReprensentation
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// JSON chute reply: the chute that answers the code; null when none was found.
    /// </summary>
    public class SearchPortReprensentation
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// Replies and requests that only the service interfaces name. Nothing reads a member of
    /// them, so they are empty.
    /// </summary>
    public class SignOutRepsentation { }

    public class StackEmployeeRepsentation { }

    public class UpdateInfoRepsentation { }

    public class UpdateRepsentation { }

    public class UploadRepsentation { }

    public class UploadCapturePicture { }

    public class UploadCapturePictureReprensentation { }

    public class UploadImgStoreReprensentation { }

    public class UpdateClientReturn { }

    public class UpdData2 { }

    public class UpdateProgramRes { }

    public class UpdateProgramReq { }

    public class BaseVersion7 { }
}
