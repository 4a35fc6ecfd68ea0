/*
 * Plain data classes for a voucher exchange, with no behaviour of their own. JsonVoucherModel
 * carries account fields, a device id, a barcode, a signature, a version and a request time. The
 * Ret* classes all wrap a reply as code, msg and data, and differ only in what data holds. Any
 * reading or writing of these objects happens in the code that uses them.
 */
using System.Collections.Generic;

namespace RenraTix.Models.Dto
{
    public class JsonVoucherModel
    {
        /// <summary>
        /// Every string property here starts as "" rather than null, so code reading an unset field
        /// gets empty text and needs no null check.
        /// </summary>
        public string company { get; set; } = "";
        public string user { get; set; } = "";
        public string password { get; set; } = "";
        public string device { get; set; } = ""; //设备唯一标识

        public string departureCertificate { get; set; } = ""; //面单条码
        public string signature { get; set; } = ""; //签名数据
        public string version { get; set; } = ""; //报文版本
        public string reqTime { get; set; } = ""; //请求时间
    }

    public class JsonRetVoucherModel
    {
        /// <summary>
        /// code is a string here, while every other reply class in this file types code as int, so
        /// the two reply shapes cannot be used in place of each other.
        /// </summary>
        public string code { get; set; }
        public string msg { get; set; }
        public string data { get; set; }
    }
    
    /// <summary>
    /// 接口数据模型
    /// </summary>
    public class VoucherGetDataModel
    {
        public string sndCarVchr { get; set; } = "";
    }

    /// <summary>
    /// This class and RetVoucherSumDataModel, RetVoucherDataDetailsModel, RetVoucherDataDaBiaoModel
    /// and RetVoucherDataDaBiaoMaxModel share the code/msg/data layout. Their data is, in turn, a
    /// list of rows, a list of totals, a list of detail rows, a list of strings, or a single bool.
    /// </summary>
    public class RetVoucherDataModel
    {
        public int code { get; set; }
        public string msg { get; set; } = "";
        /// <summary>
        /// data has no initializer and stays null until assigned, so check it before iterating.
        /// </summary>
        public List<ParamVoucherDataModel> data { get; set; }
    }
    public class ParamVoucherDataModel
    {
        public string lodTm { get; set; } = "";
        public string btchId { get; set; } = "";
        public string lodDbctCd { get; set; } = "";
        public string scanNxtSite { get; set; } = "";
        public string sndCarVchr { get; set; } = "";
        public string shipId { get; set; } = "";
        public string grtrPkgId { get; set; } = "";
        public string tkFlg { get; set; } = "";
        public string lodFlg { get; set; } = "";
        public string cctFlg { get; set; } = "";
    }

    public class RetVoucherSumDataModel
    {
        public int code { get; set; }
        public string msg { get; set; } = "";
        public List<ParamVoucherSumDataModel> data { get; set; }
    }
    public class ParamVoucherSumDataModel
    {
        public int totCnt { get; set; }
        public int totShipCnt { get; set; }
        public int totGrtrPkgCnt { get; set; }
        /// <summary>
        /// totGrtrPkgCnt and totGrtPkgCnt are two separate counters with near-identical names, and
        /// each binds to its own key.
        /// </summary>
        public int totGrtPkgCnt { get; set; }
        public string lodDt { get; set; } = "";
        public string btchId { get; set; } = "";
        public string sndCarVchr { get; set; } = "";
        public string uldSiteId { get; set; } = "";
    }

   
    /*子袋明细*/
    public class RetVoucherDataDetailsModel
    {
        public int code { get; set; }
        public string msg { get; set; } = "";
        /// <summary>
        /// As with the other list replies, data is null unless something assigns it.
        /// </summary>
        public List<ParamVoucherDataDetailsModel> data { get; set; }
    }
    public class ParamVoucherDataDetailsModel
    {
        /// <summary>
        /// 总数量
        /// </summary>
        public int total_num { get; set; }

        /// <summary>
        /// 尾托标识
        /// </summary>
        public string del_cd { get; set; } = "";

        //正向物流运单号
        public string ship_id { get; set; } = "";

        //子袋号
        public string pkg_bag_id { get; set; } = "";

        //产品类型
        public string prod_type { get; set; } = "";
    }

    public class RetVoucherDataDaBiaoModel
    {
        public int code { get; set; }
        public string msg { get; set; } = "";
        public List<string> data { get; set; }
    }

    //母袋明细
    public class RetVoucherDataDaBiaoMaxModel
    {
        public int code { get; set; }
        public string msg { get; set; } = "";
        /// <summary>
        /// A single bool payload, false when nothing sets it.
        /// </summary>
        public bool data { get; set; }
    }
}
