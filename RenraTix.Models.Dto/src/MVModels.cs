/*
 * Request and reply shapes for a scanning middleware and a sorting server. Most XML requests root
 * at req and pair an h header, typed as one of several BaseVersion classes, with a data element of
 * o elements holding d strings. Classes whose constructors build their children serialize with
 * those elements present even when empty; the rest leave them null, and XmlSerializer then omits
 * them. The classes without XML attributes (image store, middleware scan upload and its reply, the
 * two sorting-server classes, ValidBarCodeRegion) are plain records. Only SendToSortingServerModel
 * has logic.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenraTix.Models.Dto
{
    /// <summary>
    /// 扫描登录
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class LoginModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

    }

    /// <summary>
    /// 批量修改中间件版本号
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class UpdateModel2 : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion6
        /// </summary>
        [XmlElement("h")]
        public BaseVersion6 PostCompanyVersions { get; set; }

    /// <summary>
    /// data is typed OpitonObj under the element name data. UpdateModel2 has no constructor, so
    /// both it and the header stay null until set.
    /// </summary>
    [XmlElement("data")]
    public OpitonObj data { get; set; }
    }








    /// <summary>
    /// 超出运营合约自动销码接口
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class OverdueCompanyModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

    }

  


   /// <summary>
    /// F0001 接口取得集包地
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PortModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是PortData
        /// </summary>
        [XmlElement("data")]
        public PortData PortDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortModel()
        {
            // Building both children here means a new PortModel serializes with h, data and o
            // elements before any field is set. Without these lines those elements would be null
            // and drop out of the output.
            this.PostCompanyVersions = new BaseVersion();
            this.PortDatas = new PortData();
        }
    }
    /// <summary>
    /// F0002 校验工号
    /// </summary>
    public class PortData
    {
        /// <summary>
        /// PortData holds exactly one o element, not a list, so this shape carries a single detail
        /// entry.
        /// </summary>
        [XmlElement("o")]
        public PortDataDetail DataDetail { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortData()
        {
            this.DataDetail = new PortDataDetail();
        }
    }


    /// <summary>
    /// PortDataDetail is the only port detail class whose d is a single string; the versioned
    /// detail classes below use a list.
    /// </summary>
    public class PortDataDetail
    {
        [XmlElement("d")]
        public string d { get; set; }

        public PortDataDetail()
        {
            // Starting d at string.Empty makes serialization write an empty d element. A null
            // string would instead be left out by XmlSerializer.
            this.d = string.Empty;
        }
    }

    /// <summary>
    /// V1接口取得集包地
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PortModelV1 : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersionV1
        /// </summary>
        [XmlElement("h")]
        public BaseVersionV1 PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是PortDataV1
        /// </summary>
        [XmlElement("data")]
        public PortDataV1 PortDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortModelV1()
        {
            // Same eager construction as PortModel, but with BaseVersionV1 as the header and a
            // list-valued d.
            this.PostCompanyVersions = new BaseVersionV1();
            this.PortDatas = new PortDataV1();
        }
    }
    /// <summary>
    /// V1接口取得集包地
    /// </summary>
    public class PortDataV1
    {
        [XmlElement("o")]
        public PortDataDetailV1 DataDetail { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortDataV1()
        {
            this.DataDetail = new PortDataDetailV1();
        }
    }

    /// <summary>
    /// V1接口取得集包地
    /// </summary>
    public class PortDataDetailV1
    {
        /// <summary>
        /// Each list entry becomes its own d element under o, in list order: ["A","B"] gives
        /// &lt;o&gt;&lt;d&gt;A&lt;/d&gt;&lt;d&gt;B&lt;/d&gt;&lt;/o&gt;. An empty list writes an o
        /// with no d inside.
        /// </summary>
        [XmlElement("d")]
        public List<string> d { get; set; }

        public PortDataDetailV1()
        {
            // The empty list lets callers Add entries straight away on a freshly built
            // PortModelV1. The V3, V4, V5 and V51 detail classes do the same.
            this.d = new List<string>();
        }
    }

    /// <summary>
    /// V3接口取得集包地
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PortModelV3 : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是PortDataV3
        /// </summary>
        [XmlElement("data")]
        public PortDataV3 PortDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortModelV3()
        {
            // V3 uses the plain BaseVersion header, while V1, V4, V5 and V51 each have their own
            // header type. The data side of all these versions has the same layout.
            this.PostCompanyVersions = new BaseVersion();
            this.PortDatas = new PortDataV3();
        }
    }
    /// <summary>
    /// V3接口取得集包地
    /// </summary>
    public class PortDataV3
    {
        [XmlElement("o")]
        public PortDataDetailV3 DataDetail { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortDataV3()
        {
            this.DataDetail = new PortDataDetailV3();
        }
    }

    /// <summary>
    /// V3接口取得集包地
    /// </summary>
    public class PortDataDetailV3
    {
        [XmlElement("d")]
        public List<string> d { get; set; }

        public PortDataDetailV3()
        {
            this.d = new List<string>();
        }
    }

    /// <summary>
    /// V4接口取得集包地
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PortModelV4 : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersionV4
        /// </summary>
        [XmlElement("h")]
        public BaseVersionV4 PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是PortDataV4
        /// </summary>
        [XmlElement("data")]
        public PortDataV4 PortDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortModelV4()
        {
            // Constructed like the other versioned port requests; only the header type,
            // BaseVersionV4, sets it apart.
            this.PostCompanyVersions = new BaseVersionV4();
            this.PortDatas = new PortDataV4();
        }
    }

    /// <summary>
    /// V4接口取得集包地
    /// </summary>
    public class PortDataV4
    {
        [XmlElement("o")]
        public PortDataDetailV4 DataDetail { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortDataV4()
        {
            this.DataDetail = new PortDataDetailV4();
        }
    }

    /// <summary>
    /// V4接口取得集包地
    /// </summary>
    public class PortDataDetailV4
    {
        [XmlElement("d")]
        public List<string> d { get; set; }

        public PortDataDetailV4()
        {
            this.d = new List<string>();
        }
    }

    /// <summary>
    /// V5接口取得集包地
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PortModelV5 : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersionV5
        /// </summary>
        [XmlElement("h")]
        public BaseVersionV5 PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是PortDataV5
        /// </summary>
        [XmlElement("data")]
        public PortDataV5 PortDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortModelV5()
        {
            this.PostCompanyVersions = new BaseVersionV5();
            this.PortDatas = new PortDataV5();
        }
    }

    /// <summary>
    /// V5接口取得集包地
    /// </summary>
    public class PortDataV5
    {
        [XmlElement("o")]
        public PortDataDetailV5 DataDetail { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortDataV5()
        {
            this.DataDetail = new PortDataDetailV5();
        }
    }

    /// <summary>
    /// V5接口取得集包地
    /// </summary>
    public class PortDataDetailV5
    {
        [XmlElement("d")]
        public List<string> d { get; set; }

        public PortDataDetailV5()
        {
            this.d = new List<string>();
        }
    }

    /// <summary>
    /// V51接口取得集包地
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PortModelV51 : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersionV51
        /// </summary>
        [XmlElement("h")]
        public BaseVersionV51 PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是PortDataV51
        /// </summary>
        [XmlElement("data")]
        public PortDataV51 PortDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortModelV51()
        {
            // BaseVersionV51 is a distinct header type from BaseVersionV5, even though both
            // requests share the same data layout.
            this.PostCompanyVersions = new BaseVersionV51();
            this.PortDatas = new PortDataV51();
        }
    }

    /// <summary>
    /// V51接口取得集包地
    /// </summary>
    public class PortDataV51
    {
        [XmlElement("o")]
        public PortDataDetailV51 DataDetail { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PortDataV51()
        {
            this.DataDetail = new PortDataDetailV51();
        }
    }

    /// <summary>
    /// V51接口取得集包地
    /// </summary>
    public class PortDataDetailV51
    {
        [XmlElement("d")]
        public List<string> d { get; set; }

        public PortDataDetailV51()
        {
            this.d = new List<string>();
        }
    }


    /// <summary>
    /// F0003 上传图片信息
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class PostPicModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

        /// <summary>
        /// 上传 data,类型是一个列表
        /// </summary>
        [XmlElement("data")]
        public PostPicData postPicData { get; set; }

        /// <summary>
        /// 上传cimg,类型是一个列表
        /// </summary>
        [XmlElement("cimg")]
        public PostPicImg postPicImg { get; set; }

    }

    /// <summary>
    /// F0003 上传图片信息
    /// </summary>
    public class PostPicData
    {
        /// <summary>
        /// o元素，类型是List(PostPicRange)
        /// </summary>
        [XmlElement("o")]
        public List<PostPicRange> postPicRanges
        {
            // Nothing creates postPicRanges, and PostPicModel has no constructor, so postPicData,
            // postPicImg and this list are null until the caller assigns them; a null one is left
            // out of the XML. When set, cimg holds one oimg element per string in ImgList.
            get;
            set;
        }
    }


    /// <summary>
    /// F0003 上传图片信息
    /// </summary>
    public class PostPicRange
    {
        /// <summary>
        /// d元素，类型是一个字符串列表
        /// </summary>
        [XmlElement("d")]
        public List<string> d
        {
            // Each d string becomes one d element inside this o, keeping list order.
            get;
            set;
        }
    }
    /// <summary>
    /// F0003 上传图片信息
    /// </summary>
    public class PostPicImg
    {
        /// <summary>
        /// oimg元素，类型是List(String) img
        /// </summary>
        [XmlElement("oimg")]
        public List<string> ImgList { get; set; }
    }

    /// <summary>
    /// Holds integer line, platform and port numbers, three dimensions, a Volume and a Code string.
    /// There is no constructor or check, so unset ints are 0 and Code is null. Nothing here derives
    /// Volume from Length, Width and Height.
    /// </summary>
    public class ReceiveFromSortingServerModel
    {
        public int LineNumber { get; set; }

        public int PlatformNumber { get; set; }

        public int PortNumber { get; set; }

        public int Length { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int Volume { get; set; }

        public string Code { get; set; }

    }

    public class SendToSortingServerModel
    {
        /// <summary>
        /// Builds a fixed 24-slot code array from the barcode. CodeLength keeps the full length of
        /// code, while CodeList holds at most the first 24 characters, so a 30-character code gives
        /// CodeLength 30 with its last six characters dropped. A null code throws at code.Length.
        /// </summary>
        public SendToSortingServerModel(string code)
        {
            // Slots that are never written stay 0, whether they lie past the end of a short code
            // or sit at a non-numeric character.
            CodeList = new int[24];
            CodeLength = code.Length;
            var codeArr = code.ToCharArray();
            // The loop stops at whichever is smaller, 24 or the code length, so the array is never
            // indexed past its 24 slots.
            for (int i = 0; i < 24 && i < codeArr.Length; i++)
            {
                // char.IsNumber accepts any Unicode number character, not only 0-9, so this test
                // is wider than an ASCII digit check.
                if (char.IsNumber(codeArr[i]))
                {
                    // Assigning a char to an int stores its UTF-16 code, not its digit value. For
                    // "A12", slot 0 stays 0 because the letter is skipped, slot 1 is 49 for '1'
                    // and slot 2 is 50 for '2'.
                    CodeList[i] = codeArr[i];
                }
            }

        }

        public int LineNumber { get; set; }

        public int PlatformNumber { get; set; }

        public int PortNumber { get; set; }

        /// <summary>
        /// The public setter can replace CodeList, in which case its length is no longer tied to
        /// the 24 slots the constructor creates.
        /// </summary>
        public int[] CodeList { get; set; }

        public int CodeLength { get; set; }

        /// <summary>
        /// The constructor does not set Level, so it starts at 0, like LineNumber, PlatformNumber
        /// and PortNumber.
        /// </summary>
        public int Level { get; set; }
    }



    /// <summary>
    /// 扫描退出
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class SignOutModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }
    }

    /// <summary>
    /// 查询派件员工
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class StackEmployeeModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

    }
    /// <summary>
    /// F0004 应用更新信息 (接收更新版本包时候，数据包含appKey和appSecret)
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class UpdateInfoModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是UpdateInfoData
        /// </summary>
        [XmlElement("data")]
        public UpdateInfoData UpdateInfoDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateInfoModel()
        {
            // The chain UpdateInfoModel, UpdateInfoData, UpdateInfoRange and an empty d list is
            // built up front. Callers can add d strings at once, and the output always contains h,
            // data and o.
            this.PostCompanyVersions = new BaseVersion();
            this.UpdateInfoDatas = new UpdateInfoData();
        }
    }

    /// <summary>
    /// F0004 应用更新信息(接收更新版本包时候，数据包含appKey和appSecret)
    /// </summary>
    public class UpdateInfoData
    {
        /// <summary>
        /// o元素，类型是UpdateInfoRange
        /// </summary>
        [XmlElement("o")]
        public UpdateInfoRange UpdateInfoRanges
        {
            // A single o element, unlike the upload classes further down, where o is a list.
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateInfoData()
        {
            this.UpdateInfoRanges = new UpdateInfoRange();
        }
    }

    /// <summary>
    /// F0004 应用更新信息(接收更新版本包时候，数据包含appKey和appSecret)
    /// </summary>
    public class UpdateInfoRange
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

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateInfoRange()
        {
            this.d = new List<string>();
        }
    }

    /// <summary>
    /// F0006 上传集包地基础数据
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class UpdateModel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是UpdateData
        /// </summary>
        [XmlElement("data")]
        public UpdateData UpdateDatas { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateModel()
        {
            // Same eager construction as UpdateInfoModel. Both end in one o holding a string list,
            // and the two differ only in their type names.
            this.PostCompanyVersions = new BaseVersion();
            this.UpdateDatas = new UpdateData();
        }
    }

    /// <summary>
    /// F0006 上传集包地基础数据
    /// </summary>
    public class UpdateData
    {
        /// <summary>
        /// o元素，类型是UpdateRange
        /// </summary>
        [XmlElement("o")]
        public UpdateRange UpdateRanges
        {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateData()
        {
            this.UpdateRanges = new UpdateRange();
        }
    }

    /// <summary>
    /// F0006 上传集包地基础数据
    /// </summary>
    public class UpdateRange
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

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateRange()
        {
            this.d = new List<string>();
        }
    }

    /// <summary>
    /// F0007 上传图片存储信息
    /// </summary>
    public class UploadImgStoreModel
    {
        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public string deviceId { get; set; }

        /// <summary>
        /// 图片列表
        /// </summary>
        public List<ImgData> images { get; set; }

    }

    /// <summary>
    /// F0007 上传图片存储信息
    /// </summary>
    /// 图片列表
    public class ImgData
    {
        /// <summary>
        /// 扫描时间
        /// </summary>
        public string scanTime { get; set; }

        /// <summary>
        /// 面单条码
        /// </summary>
        public string express { get; set; }

        /// <summary>
        /// 图片数据
        /// </summary>
        public string base64Image { get; set; }
    }

    /// <summary>
    /// F0008 中间件接口上传扫描信息
    /// </summary>
    public class UploadmiddlegrounModel
    {

        /// <summary>
        /// Every field here, total included, is a string. Nothing in this class checks that total
        /// matches the number of entries in scan.
        /// </summary>
        public string dev { get; set; }
        public string company { get; set; }
        public string user { get; set; }

        public string pass { get; set; }
        public string title { get; set; }

        public string total { get; set; }

        public string reserve { get; set; }
        public string str1 { get; set; }

        public string str2 { get; set; }

        public string str3 { get; set; }

        /// <summary>
        /// scan has no initializer and stays null until assigned.
        /// </summary>
        public List<UploadmiddlegroundData> scan { get; set; }

    }


    /// <summary>
    /// F0008 中间件接口上传扫描信息
    /// </summary>
    public class UploadmiddlegroundData
    {
        /// <summary>
        /// Each field of a scan record is a string with no default, so any field the caller does
        /// not fill is null.
        /// </summary>
        public string Op_Fid { get; set; }
        public string Bch_Id { get; set; }
        public string Elec_Sign { get; set; }
        public string Doc_Id { get; set; }
        public string Bag_Id { get; set; }
        public string Sdoc_Id { get; set; }
        public string Tdoc_Id { get; set; }
        public string Cont_Id { get; set; }
        public string Obj_Id { get; set; }
        public string Wei_Type { get; set; }
        public string Obj_Wei { get; set; }
        public string Obj_Len { get; set; }
        public string Obj_Wid { get; set; }
        public string Obj_Hei { get; set; }
        public string Vol_Type { get; set; }
        public string Obj_Vol { get; set; }
        public string Obj_Name { get; set; }
        public string Obj_Type { get; set; }
        public string Tran_Type { get; set; }
        public string Seal_Num { get; set; }
        public string Car_Id { get; set; }
        public string Box_Pos { get; set; }
        public string Cls_Id { get; set; }
        public string Lin_Id { get; set; }
        public string Msg_Type { get; set; }
        public string Msg_Num { get; set; }
        public string Tim_Req { get; set; }
        public string Prd_Type { get; set; }
        public string Svc_Lvl { get; set; }
        public string Cmt_Id { get; set; }
        public string Cmt_Inf { get; set; }
        public string Scan_Site { get; set; }
        public string Orig_Site { get; set; }
        public string Prev_Site { get; set; }
        public string Next_Site { get; set; }
        public string Next_Prov { get; set; }
        public string Dest_Site { get; set; }
        public string Dest_Zone { get; set; }
        public string Rout_Id { get; set; }
        public string Cust_Name { get; set; }
        public string Deli_Man { get; set; }
        public string Weig_Man { get; set; }
        public string Work_Man { get; set; }
        public string Scan_Man { get; set; }
        public string Work_Grp { get; set; }
        public string Scan_Type { get; set; }
        public string Scan_Time { get; set; }
        public string Gun_Id { get; set; }
        public string Sim_Id { get; set; }
        public string Api_Id { get; set; }
        public string Api_Ver { get; set; }
        public string Db_Time { get; set; }
        public string Part_Id { get; set; }
        /// <summary>
        /// Udf_01 to Udf_20 are twenty string slots with no meaning assigned in this class.
        /// </summary>
        public string Udf_01 { get; set; }
        public string Udf_02 { get; set; }
        public string Udf_03 { get; set; }
        public string Udf_04 { get; set; }
        public string Udf_05 { get; set; }
        public string Udf_06 { get; set; }
        public string Udf_07 { get; set; }
        public string Udf_08 { get; set; }
        public string Udf_09 { get; set; }
        public string Udf_10 { get; set; }
        public string Udf_11 { get; set; }
        public string Udf_12 { get; set; }
        public string Udf_13 { get; set; }
        public string Udf_14 { get; set; }
        public string Udf_15 { get; set; }
        public string Udf_16 { get; set; }
        public string Udf_17 { get; set; }
        public string Udf_18 { get; set; }
        public string Udf_19 { get; set; }
        public string Udf_20 { get; set; }
    }


    /// <summary>
    /// F0009 中间件接口上传扫描信息返回值
    /// </summary>
    public class ReturnData
    {
        /// <summary>
        /// result is a bool kept separate from the string code, so a reply carries both. body has
        /// no initializer and is null unless filled.
        /// </summary>
        public bool result { get; set; }

        public string code { get; set; }
        public string remark { get; set; }
        public List<ReturnInfoData> body { get; set; }
    }

    /// <summary>
    /// F0009 中间件接口上传扫描信息返回值
    /// </summary>
    public class ReturnInfoData
    {

        /// <summary>
        /// Op_Fid and Bch_Id share their names with fields of UploadmiddlegroundData, here next to
        /// a per-item code string.
        /// </summary>
        public string Op_Fid { get; set; }
        public string Bch_Id { get; set; }
        public string code { get; set; }
    }


    /// <summary>
    /// F0005 上传扫描明细
    /// </summary>
    [XmlRoot(ElementName = "req")]
    public class Uploadmodel : BaseRootDto
    {
        /// <summary>
        /// h元素，类型是BaseVersion
        /// </summary>
        [XmlElement("h")]
        public BaseVersion PostCompanyVersions { get; set; }

        /// <summary>
        /// data元素，类型是UploadData
        /// </summary>
        [XmlElement("data")]
        public UploadData CompanyDatas { get; set; }
    }

    /// <summary>
    /// F0005 上传扫描明细
    /// </summary>
    public class UploadData
    {
        /// <summary>
        /// o元素，类型是List(UploadRange)
        /// </summary>
        [XmlElement("o")]
        public List<UploadRange> CompanyRanges
        {
            // o is a list here, so a scan-detail upload can hold many o elements, each with its
            // own d strings. Nothing creates the list, so an unset CompanyDatas or CompanyRanges
            // yields no data or o output.
            get;
            set;
        }
    }

    /// <summary>
    /// F0005 上传扫描明细
    /// </summary>
    public class UploadRange
    {
        /// <summary>
        /// d元素，类型是一个字符串列表
        /// </summary>
        [XmlElement("d")]
        public List<string> d
        {
            // XmlSerializer writes the d elements in list order.
            get;
            set;
        }
    }
    /// <summary>
    /// Holds a decimal barcode range and a time window. decimal keeps numbers up to 28 digits
    /// exact, more than a long can hold. The class has no logic, so it does not check that
    /// StartBarCode is at most EndBarCode or that StartTime comes before EndTime.
    /// </summary>
    public class ValidBarCodeRegion
    {
        /// <summary>
        /// An explicit empty constructor. Every member starts at its default: 0 for the decimals
        /// and DateTime.MinValue for the times.
        /// </summary>
        public ValidBarCodeRegion() { }
        public decimal StartBarCode { get; set; }

        public decimal EndBarCode { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }
}
