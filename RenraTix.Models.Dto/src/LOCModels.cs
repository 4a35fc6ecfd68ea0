/*
 * Shapes for an XML upload whose root element is req. LOC_UploadComDataModel pairs an h header
 * (ver, user, pass, dev) with a data block of repeated o elements, and each o holds repeated d
 * strings. LOC_UploadDataModel is a separate flat record for one scanned parcel and carries no XML
 * attributes; its scanType is an int, so the codes 01, 02 and 03 are held as 1, 2 and 3. Nothing
 * here assigns defaults, so every child object and list starts null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenraTix.Models.Dto
{
    public class LOC_BaseDataModel
    {
        [XmlElement("ver")]
        public string ver { get; set; }

        [XmlElement("user")]
        public string user { get; set; }

        [XmlElement("pass")]
        public string pass { get; set; }

        [XmlElement("dev")]
        public string dev { get; set; }
    }

    /// <summary>
    /// Because [XmlElement] sits on the list, XmlSerializer writes each range as its own o element
    /// straight under data, with no wrapper. Two ranges of two strings each come out as
    /// &lt;o&gt;&lt;d&gt;a&lt;/d&gt;&lt;d&gt;b&lt;/d&gt;&lt;/o&gt;&lt;o&gt;&lt;d&gt;c&lt;/d&gt;&lt;d&gt;d&lt;/d&gt;&lt;/o&gt;.
    /// A null list writes no o element at all.
    /// </summary>
    public class LOC_DataModel
    {
        /// <summary>
        /// o元素，类型是List(LOC_DataModelRange)
        /// </summary>
        [XmlElement("o")]
        public List<LOC_DataModelRange> DataModelRanges
        {
            get;
            set;
        }
    }

    public class LOC_DataModelRange
    {
        /// <summary>
        /// d元素，类型是一个字符串列表
        /// </summary>
        [XmlElement("d")]
        public List<string> d
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The root name req is also used by the request classes in MVModels.cs, so the element name
    /// alone does not tell which class a document maps to.
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class LOC_UploadComDataModel : BaseRootDto
    {
        [XmlElement("h")]
        public LOC_BaseDataModel baseVersion { get; set; }

        [XmlElement("data")]
        public LOC_DataModel dataModel { get; set; }
    }

    /// <summary>
    /// 上传数据
    /// </summary>
    public class LOC_UploadDataModel
    {
        /// <summary>
        /// 运单号
        /// </summary>
        public string shipID { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public double weight { get; set; }

        /// <summary>
        /// UDF（19位）（预留）
        /// </summary>
        public long inductionID { get; set; }

        /// <summary>
        /// 交换设备编号
        /// </summary>
        public string deviceNum { get; set; }

        /// <summary>
        /// 扫描人
        /// </summary>
        public string scanPerson { get; set; }

        /// <summary>
        /// 扫描时间
        /// </summary>
        public DateTime scanTime { get; set; }

        /// <summary>
        /// 扫描类型 01：正常 ；02：转正 ；03：退回
        /// </summary>
        public int scanType { get; set; }

        /// <summary>
        /// 图片记录
        /// </summary>
        public string image { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remarkField { get; set; }

        /// <summary>
        /// 格口号
        /// </summary>
        public int blockCode { get; set; }

        /// <summary>
        /// 线体号
        /// </summary>
        public int lineCode { get; set; }

        /// <summary>
        /// 台车上包裹位置号
        /// </summary>
        public int pltfmNum { get; set; }

        /// <summary>
        /// Returns only the ship number: shipID "SF1" gives "shipID:SF1", and a null shipID gives
        /// "shipID:" because string.Format writes a null argument as empty text. No other field
        /// appears in the result.
        /// </summary>
        public string ToStr()
        {
            return string.Format("shipID:{0}", shipID);
        }
    }
}
