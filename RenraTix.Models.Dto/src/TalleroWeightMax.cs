/*
 * Small JSON-style shapes: a picture-upload reply with an int code and an rid, and a reply whose
 * data holds a maxPickWeight double. QueryShipIDByBRes carries account fields, a bigId, a digest,
 * and string pageNum and pageSize like the paging strings in ShipIDByB.
 */
namespace RenraTix.Models.Dto
{
    public class UploadUnsafePicReprensentation
    {
        public int code { get; set; }

        public string msg { get; set; }

        public string rid { get; set; }

    }



    public class WeightErrorReprensentation
    {
        public int code { get; set; }

        public string msg { get; set; } = "";

        /// <summary>
        /// data has no initializer, so check it for null before reading maxPickWeight.
        /// </summary>
        public WeightRep data { get; set; }
    }

    public class WeightRep
    {
        public double maxPickWeight { get; set; }
    }


    public class QueryShipIDByBRes
    {
        public string company { get; set; }

        public string user { get; set; }

        public string password { get; set; }

        public string device { get; set; }

        public string bigId { get; set; }

        public string pageNum { get; set; }

        public string pageSize { get; set; }

        public string digest { get; set; }

        public string version { get; set; }

        public string reqTime { get; set; }
    }
}
