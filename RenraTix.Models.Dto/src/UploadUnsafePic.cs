/*
 * Parts of a picture upload: a header of appkey, timestamp, nonce, signature and signalg; a body
 * with an evidence name and text; and per-parcel data. No class here computes a signature, so each
 * value is whatever the caller sets.
 */
namespace RenraTix.Models.Dto
{
    public class UploadUnsafePicHeader
    {
        /// <summary>
        /// appkey defaults to a fixed string, so a header built without setting it keeps that
        /// value.
        /// </summary>
        public string appkey { get; set; } = "YOUR_APP_KEY";

        public string timestamp { get; set; } = "";

        public string nonce { get; set; } = "";

        public string signature { get; set; } = "";

        public string signalg { get; set; } = "";
    }

    public class UploadUnsafePicBody
    {
        public string evidence_name { get; set; } = "";

        public string evidence_text { get; set; } = "";
    }

    public class UnafePicData
    {
        public string company_code { get; set; }

        public string yuetai { get; set; }

        public string mail_no { get; set; }

        public string scan_time { get; set; }

        public string warn_img { get; set; }
    }
}
