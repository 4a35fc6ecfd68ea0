/*
 * Captures pictures from a network camera through the NetSDKCS client and stores them in a local
 * directory. In capture mode "0", the constructor creates the save directory, initialises the SDK
 * with disconnect, reconnect and snapshot callbacks, logs in and starts a live preview.
 * CaptureVideoCamera sends asynchronous snapshot requests and records the intended file name under
 * each request's serial number. SnapRevCallBack, running on an SDK thread, then writes the
 * returned bytes under the shared static path. Save instead starts or stops recording the preview
 * stream to a file. Settings come from VideoCameraInfo, whose static constructor loads them from
 * an INI file.
 */
using System;
using System.Text;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;
using NetSDKCS;
using System.Runtime.InteropServices;

namespace CapturePic
{
    /// <summary>
    /// Holds the login and preview handles per instance, while the file name parts, save directory
    /// and SDK delegates are static and shared by every instance.
    /// </summary>
    public class CapturePicture
    {
        #region 日志类
        /// <summary>
        /// Logs go to the log4net logger named "MV Log", so its configuration decides where these
        /// messages end up.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger("MV Log");
        #endregion

        /// <summary>
        /// Only mode "0" sets up the camera; in any other mode no login happens and the static path
        /// stays empty.
        /// </summary>
        public CapturePicture()
        {
            // CaptureMode is compared as a string, so a value such as " 0" read from the INI file
            // counts as another mode.
            if (VideoCameraInfo.CaptureMode == "0")
            {
                log.Info("获取图片模式: VideoCameraInfo.CaptureMode ==0");
                GetCaptureDirectory();
                IniRealPlay();
            }
            else
            {
                log.Info("获取图片模式: VideoCameraInfo.CaptureMode ==" + VideoCameraInfo.CaptureMode);
            }
        }

        #region 摄像机接口
        private const Int32 m_WaitTime = 5000;
        private const Int32 SyncFileSize = 6164480;
        private IntPtr m_LoginID = IntPtr.Zero;           //登录句柄
        private IntPtr m_RealPlayID = IntPtr.Zero;        //预览句柄
        /// <summary>
        /// Holding the callback delegates in fields keeps them reachable while native code may
        /// still call them; being static, a second instance replaces the first one's delegates.
        /// </summary>
        private static fDisConnectCallBack m_DisConnectCallBack = null;
        private static fHaveReConnectCallBack m_ReConnectCallBack = null;
        private static fRealDataCallBackEx2 m_RealDataCallBackEx2 = null;
        private static fSnapRevCallBack m_SnapRevCallBack = null;
        private bool m_IsInSave = false;
        private NET_DEVICEINFO_Ex m_DeviceInfo = new NET_DEVICEINFO_Ex();

        //初始化
        private void IniRealPlay() 
        {
            //摄像机断线时会回调该函数。使用时客户端根据自己业务需求编写相应处理函数，可在函数内弹窗警示，也可进行自动登录操作等
            m_DisConnectCallBack = new fDisConnectCallBack(DisConnectCallBack);
            //摄像机服务重连时会回调该函数。使用时客户端根据自己业务需求编写相应处理函数，可在画面上弹出正在重连提示，也可根据实际业务需求编写其他独特功能
            m_ReConnectCallBack = new fHaveReConnectCallBack(ReConnectCallBack);
            //摄像机回调实时数据信息,数据包括流类型。SDK3.0 对该回调接口进行了升级，用户注册实时码流回调函数后根据回传回来的实时码流类型，把实时码流进行解码。SDK 增加可回调完全帧的功能。
            m_RealDataCallBackEx2 = new fRealDataCallBackEx2(RealDataCallBackEx);
            //摄像机注册抓图回调函数
            m_SnapRevCallBack = new fSnapRevCallBack(SnapRevCallBack);
            //接口调用必须先进行初始化
            try
            {
                // Any exception from the later login or preview steps, such as a bad channel
                // number, also lands in the catch below, so the constructor itself does not throw.
                NETClient.Init(m_DisConnectCallBack, IntPtr.Zero, null);
                //设置摄像机重连功能
                NETClient.SetAutoReconnect(m_ReConnectCallBack, IntPtr.Zero);  
                //SDK 抓图接收回调。
                NETClient.SetSnapRevCallBack(m_SnapRevCallBack, IntPtr.Zero);
                //打开登录
                log.Info("初始化摄像机成功！");
                InitOrLogoutUI();
                LoginVideoCamera();
            }
            catch (Exception ex)
            {
                log.Error("初始化摄像机失败！", ex);
            }

        }

        //获取图片新路径
        public string GetCaptureDirectory()
        {
            // 本地保存目录
            path = AppDomain.CurrentDomain.BaseDirectory + VideoCameraInfo.SavePath;
            // The directory is BaseDirectory and SavePath joined with no separator added, and it
            // is stored in the static path from which both capture methods build file paths.
            // CreateDirectory also creates any missing parent directories.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        //反馈摄像机断线事件UI
        async Task UpdateDisConnectUI()
        {
            string sStatus = "CapturePicture(实时预览与云台) --- Offline(离线)";
            log.Info(sStatus);
        }

        //事件：设置视像机回调掉线
        private void DisConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
            // Runs on an SDK thread when the connection drops; the only effect is the log line, so
            // nothing here triggers a new login.
            UpdateDisConnectUI();
        }

        //反馈摄像机重连事件UI
        async Task UpdateReConnectUI()
        {
            string sStatus = "CapturePicture(实时预览与云台) --- Online(在线)";
            log.Info(sStatus);
        }

        //事件：设置视像机回调在线
        private void ReConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
            // Runs when the SDK reports the connection restored; only logs, and the existing login
            // handle is kept.
            UpdateReConnectUI();
        }

        //事件：视像机实时数据回调
        private void RealDataCallBackEx(IntPtr lRealHandle, uint dwDataType, IntPtr pBuffer, uint dwBufSize, IntPtr param, IntPtr dwUser)
        {
 
        }

        //事件:视像机抓图回调
        private static string scode = "";
        /// <summary>
        /// These statics keep the last arguments given to CaptureVideoCamera or Save, and
        /// SnapRevCallBack falls back on them when a reply's serial has no recorded name.
        /// </summary>
        private static string syuetai = "";
        private static string ssitecode = "";
        private static string sdatetime = "";
        private static string path = "";
        private static string fileName = "";
        // The name each snapshot request was made for, by its CmdSerial.
        private static readonly ConcurrentDictionary<uint, string> snapFileNames = new ConcurrentDictionary<uint, string>();
        /// <summary>
        /// Runs on an SDK thread, not the caller's. It only writes data whose EncodeType is 10. The
        /// file takes the name CaptureVideoCamera recorded for the reply's CmdSerial, so a second
        /// capture issued before this callback fires does not rename the first picture.
        /// </summary>
        private void SnapRevCallBack(IntPtr lLoginID, IntPtr pBuf, uint RevLen, uint EncodeType, uint CmdSerial, IntPtr dwUser)
        {
            // 异步抓图回调
            if (EncodeType == 10)
            {
                // 本地保存目录
                if (snapFileNames.TryRemove(CmdSerial, out string requestedName))
                    fileName = requestedName;
                else if (string.IsNullOrEmpty(VideoCameraInfo.FileName))
                    fileName = scode + "_" + ssitecode + "_" + sdatetime + ".jpg";
                else
                    fileName = VideoCameraInfo.FileName;
                // If the serial had no recorded name and FileName is empty, the name is built from
                // the statics, e.g. code "A1", sitecode "S2", datetime "T3" gives "A1_S2_T3.jpg"
                // in path.
                string filePath = path + "\\" + fileName;
                log.Info("摄像机异步存图  filePath =" + filePath + " ！");

                // 将文件从非托管内存复制到托管内存
                byte[] picBuf = new byte[RevLen];
                // RevLen is the byte count the SDK reports for pBuf; the copy into a managed array
                // must finish before the callback returns.
                Marshal.Copy(pBuf, picBuf, 0, (int)RevLen);

                // FileMode.Create replaces an existing file of the same name, so two captures with
                // the same code, site and time keep only the later picture.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    fs.Write(picBuf, 0, (int)RevLen);
                    fs.Flush();
                    fs.Dispose();
                }
            }
            return;
        }

        //视像机登录
        private void LoginVideoCamera()
        {
            // The method toggles: when a login handle already exists, it logs out instead of
            // logging in again.
            if (IntPtr.Zero == m_LoginID)
            {
                ushort nPort = 0;
                try
                {
                    // An empty or non-numeric port throws FormatException, and a value above 65535
                    // throws OverflowException. Either way the error is logged with nPort still 0
                    // and no login is attempted.
                    nPort = Convert.ToUInt16(VideoCameraInfo.VideoCameraPort);
                }
                catch (Exception ex)
                {
                    log.Error("摄像机端口=" + nPort + "错误！", ex);
                    return;
                }

                // The password is masked in the log, while IP, port and user name are written in
                // clear.
                log.Info("登录摄像机,IP=" + VideoCameraInfo.VideoCameraIP.Trim() + ";端口=" + nPort + ";用户=" + VideoCameraInfo.UserName.Trim() + ";密码=******" + "！");
                m_DeviceInfo = new NET_DEVICEINFO_Ex();
                // A zero handle means the login failed; on success the SDK fills m_DeviceInfo
                // through the ref argument.
                m_LoginID = NetSDKCS.NETClient.LoginWithHighLevelSecurity(VideoCameraInfo.VideoCameraIP.Trim(),
                            nPort,
                            VideoCameraInfo.UserName.Trim(),
                            VideoCameraInfo.Password.Trim(),
                            EM_LOGIN_SPAC_CAP_TYPE.TCP,
                            IntPtr.Zero,
                            ref m_DeviceInfo);

                // On failure, no preview is started, so Save reports failure until a later login
                // succeeds.
                if (IntPtr.Zero == m_LoginID)
                {
                    log.Info("打开摄像机失败！");
                    return;
                }
                else
                {
                    log.Info("打开摄像机成功！");
                }
                LoginUI();
                // Saving needs a running preview, so it starts as soon as the login succeeds.
                StartRealplay();
            }
            else
            {
                CloseVideoCamera();
            }
        }

        //关闭视像机
        public Boolean CloseVideoCamera()
        {
            // Returns false both when no login exists and when Logout fails.
            bool eRet = false;
            if (IntPtr.Zero != m_LoginID)
            {
                // True only after a successful logout. If Logout fails, the handle is kept so a
                // later call can retry.
                if (NETClient.Logout(m_LoginID) == false)
                {
                    return eRet;
                }

                // Clearing the handle lets the next LoginVideoCamera call perform a fresh login
                // rather than a logout.
                m_LoginID = IntPtr.Zero;
                InitOrLogoutUI();

                return true;
            }
            return eRet;
        }

        //打开监视
        private void StartRealplay()
        {
            // Like login, this toggles: with no preview it starts one; with a preview it stops it.
            if (IntPtr.Zero == m_RealPlayID)
            {
                EM_RealPlayType emPlayType;
                // "0" selects the main stream; any other value selects the sub stream.
                if (VideoCameraInfo.StreamType == "0")
                {
                    emPlayType = EM_RealPlayType.Realplay;
                }
                else
                {
                    emPlayType = EM_RealPlayType.Realplay_1;
                }
                // Int32.Parse throws on a non-numeric ChannelType; the video is rendered into this
                // instance's own PictureBox window handle.
                m_RealPlayID = NETClient.RealPlay(m_LoginID, Int32.Parse(VideoCameraInfo.ChannelType), realplay_pictureBox.Handle, emPlayType);
                if (IntPtr.Zero == m_RealPlayID)
                {
                    return;
                }

                // The flags ask the SDK to deliver raw, frame-info, YUV and PCM audio data to the
                // registered delegate.
                NETClient.SetRealDataCallBack(m_RealPlayID, m_RealDataCallBackEx2, IntPtr.Zero, EM_REALDATA_FLAG.RAW_DATA | EM_REALDATA_FLAG.DATA_WITH_FRAME_INFO | EM_REALDATA_FLAG.YUV_DATA | EM_REALDATA_FLAG.PCM_AUDIO_DATA);
            }
            else
            {
                // If stopping fails, the handle is kept, so a later call tries to stop the same
                // preview again.
                bool bRealPlayResult = NETClient.StopRealPlay(m_RealPlayID);
                if (bRealPlayResult == false)
                {
                    return;
                }
                m_RealPlayID = IntPtr.Zero;

                // A stopped preview cannot still be recording, so the save flag is cleared and the
                // next Save call starts a new recording.
                if (m_IsInSave == true)
                {
                    m_IsInSave = false;
                }
            }
        }

        /// <summary>
        /// 视像机异步抓图
        /// </summary>
        /// <param name="code">物资条码</param>
        /// <param name="datetime">扫描日期时间</param>
        /// <param name="yuetai">月台</param>
        /// <param name="sitecode">站点编码</param>
        /// <returns></returns>
        public string CaptureVideoCamera(string code, string datetime, string yuetai, string sitecode)
        {
            // Returns the path the callback is expected to write, or "" when the request failed,
            // an exception occurred or the mode is not "0".
            string filePath = "";
            try
            {
                log.Info("摄像机抓图调用！");
                scode = code;
                syuetai = yuetai;
                ssitecode = sitecode;
                sdatetime = datetime;

                // 生成图片名
                string fileName = "async" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".jpg";
                // The concatenation is empty only when all four arguments are null or empty. In
                // that case the timestamp name is kept.
                if (!string.IsNullOrEmpty(scode + sdatetime + syuetai + ssitecode))
                {
                    // Only code, sitecode and datetime make up the name. If only yuetai is
                    // non-empty, e.g. yuetai "Y" and the rest empty, the name becomes "__.jpg".
                    fileName = scode + "_" + ssitecode + "_" + sdatetime + ".jpg";
                }
                // This global name is the callback's fallback when the reply's serial was not
                // recorded.
                VideoCameraInfo.FileName = fileName;

                if (VideoCameraInfo.CaptureMode == "0")
                {
                    log.Info("VideoCameraInfo.CaptureMode ==0.第一种模式：本地存图！");
                    //本地保存目录
                    filePath = path + "\\" + fileName;
                    NET_SNAP_PARAMS asyncSnap;
                    asyncSnap = new NET_SNAP_PARAMS();
                    // A non-numeric ChannelType throws here; the catch below logs it and returns
                    // "".
                    asyncSnap.Channel = (uint)Int32.Parse(VideoCameraInfo.ChannelType); // 通道号
                    asyncSnap.Quality = 6;                  // 6默认/1 差/2 较差/3 一般 /4 好/5 更好/6 最好
                    asyncSnap.ImageSize = 2;                // 0QCIF/1CIF/2D1
                    asyncSnap.mode = 0;                     // 0:请求一帧 1:定时发送请求--已无效 2:连续请求数据
                    asyncSnap.InterSnap = 0;                // 定时发送请求的时间间隔，单位：秒           
                    // The serial ties the SDK's reply to the file name recorded for it.
                    asyncSnap.CmdSerial = m_SnapSerialNum;  // 请求序列号

                    // 异步抓图 
                    snapFileNames[m_SnapSerialNum] = fileName;
                    // The name is stored before the request is sent, because the reply may arrive
                    // on another thread before SnapPictureEx returns.
                    bool ret = NetSDKCS.NETClient.SnapPictureEx(m_LoginID, asyncSnap, IntPtr.Zero);
                    if (!ret)
                    {
                        log.Info("调用摄像机抓图方法SnapPictureEx(m_LoginID=" + m_LoginID.ToString() + ", asyncSnap, IntPtr.Zero)失败 ret =" + ret.ToString() + "！");
                        return "";
                    }
                    else
                    {
                        log.Info("调用摄像机抓图方法SnapPictureEx(m_LoginID=" + m_LoginID.ToString() + ", asyncSnap, IntPtr.Zero)成功 ret =" + ret.ToString() + "！");
                    }
                    // The serial advances only after a successful request. After a failure the
                    // next call reuses the same serial and overwrites its recorded name.
                    m_SnapSerialNum++;
                }
                else
                {
                    log.Info("VideoCameraInfo.CaptureMode ==1.第一种模式：摄像机本地存图！");
                    filePath = "";
                }
            }
            catch (Exception ex)
            {
                log.Error("摄像机抓图失败！", ex);
                filePath = "";
            }

            // The file may not exist yet when this returns, because the bytes are written later by
            // SnapRevCallBack.
            return filePath;
        }

        /// <summary>
        /// 摄像机实时存储
        /// </summary>
        /// <param name="code">物资条码</param>
        /// <param name="datetime">扫描日期时间</param>
        /// <param name="yuetai">月台</param>
        /// <param name="sitecode">站点编码</param>
        public Boolean Save(string code, string datetime, string yuetai, string sitecode)
        {
            // The statics are updated even when saving fails, so a later snapshot callback may
            // build its fallback name from these values.
            scode = code;
            syuetai = yuetai;
            ssitecode = sitecode;
            sdatetime = datetime;

            bool eRet = false;
            try
            {
                log.Info("摄像机实时存储调用！");
                if (VideoCameraInfo.CaptureMode == "0")
                {
                    log.Info("0.第一种模式：本地存图！");

                    // Recording needs the preview handle that StartRealplay sets after a
                    // successful login.
                    if (IntPtr.Zero == m_RealPlayID)
                    {
                        eRet = false;
                        log.Info("打开监视失败！");
                        return eRet;
                    }
                    //判断是否正在保存
                    if (m_IsInSave == true)
                    {
                        // A call made while recording stops it and still returns false, since eRet
                        // is never set to true on this path.
                        bool bResult = NETClient.StopSaveRealData(m_RealPlayID);
                        if (bResult == false)
                        {
                            eRet = false;
                            log.Info("停止实时存储错误！");
                            return eRet;
                        }
                        m_IsInSave = false;
                        log.Info("开始实时存储！");
                    }
                    else
                    {
                        // When all four arguments are null or empty and no recording is running,
                        // nothing starts and false is returned.
                        if (!string.IsNullOrEmpty(code + datetime + yuetai + sitecode))
                        {
                            //按图片名字加路径
                            string filePath = path + "\\" + code +"_"+ yuetai + "_" + sitecode + "_" + datetime + ".jpg";
                            // This name orders the parts differently from snapshots: "A1", "T3",
                            // "Y", "S2" as code, datetime, yuetai, sitecode gives
                            // "A1_Y_S2_T3.jpg".
                            bool bResult = NETClient.SaveRealData(m_RealPlayID, filePath);
                            if (bResult == false)
                            {
                                m_IsInSave = false;
                                eRet = false;
                                log.Info("开始实时存储失败！");
                                return eRet;
                            }
                            else
                            {
                                // The flag makes the next Save call stop this recording instead of
                                // starting another.
                                m_IsInSave = true;
                                eRet = true;
                                log.Info("开始实时存储成功！");
                                return eRet;
                            }
                        }
                    }
                }
                else
                {
                    log.Info("1.第一种模式：远程存图！");
                }
            }
            catch (Exception ex)
            {
                log.Error("摄像机实时存储失败！", ex);
            }
            return eRet;
        }

        //初始化或者退出
        private void InitOrLogoutUI()
        {
        }

        //反馈登录UI
        private void LoginUI()
        {
        }
        #endregion

        #region PictureBox实时监视控件初始化
        /// <summary>
        /// Each instance owns this PictureBox; StartRealplay passes its Handle to the SDK as the
        /// render window.
        /// </summary>
        PictureBox realplay_pictureBox = new PictureBox();
        /// <summary>
        /// Starts at 1 and advances once per successful snapshot request; as an unsigned value in
        /// an unchecked context it would wrap to 0 after its maximum.
        /// </summary>
        UInt32 m_SnapSerialNum = 1; // SDK抓图请求序列号
        #endregion

        #region 退出时资源释放
        /// <summary>
        /// Runs on the finalizer thread. If Logout returns false, the method returns before
        /// Cleanup, and the empty catch swallows any exception.
        /// </summary>
        ~CapturePicture()
        {
            try
            {
                if (NETClient.Logout(m_LoginID) == false)
                {
                    return;
                }

                m_LoginID = IntPtr.Zero;
                InitOrLogoutUI();
                //摄像机服务终止，释放资源，业务逻辑结束退出程序前调用。
                //不调用该方法也可退出程序，SDK由动态库(dll)提供，会自动、强制进行资源释放
                //此接口用于提前主动释放，避免资源释放过慢(几秒时间)造成体验不流畅
                NETClient.Cleanup();
            }
            catch
            { }
        }
        #endregion

        #region 速度参数
        /// <summary>
        /// SpeedValue starts at 4, inside the range MinSpeed 1 to MaxSpeed 8.
        /// </summary>
        private const int MaxSpeed = 8;
        private const int MinSpeed = 1;
        private int SpeedValue = 4;

        #endregion
    }

    //获取视像机参数信息
    public static class VideoCameraInfo
    {
        /// <summary>
        /// 采集图片模式：0:第一种模式，1:第二种模式
        /// </summary>
        public static string CaptureMode = "0";

        /// <summary>
        /// IP地址
        /// </summary>
        public static string VideoCameraIP = "192.168.1.108";
        /// <summary>
        /// 端口
        /// </summary>
        public static string VideoCameraPort = "37777";
        /// <summary>
        /// 用户名
        /// </summary>
        public static string UserName = "admin";
        /// <summary>
        /// 用户密码
        /// </summary>
        public static string Password = "admin123";
        /// <summary>
        /// 码流类型:0:主码流，其他:辅码流
        /// </summary>
        public static string StreamType = "0";
        /// <summary>
        /// 通道号
        /// </summary>
        public static string ChannelType = "0";
        /// <summary>
        /// 保存摄像图片的目录,相对于C#程序执行档的目录
        /// </summary>
        public static string SavePath = "savedata";
        /// <summary>
        /// 来回视像机步数,可执行步骤0～步骤7的步数
        /// </summary>
        public static string StepNumber = "0";

        /// <summary>
        /// 保存摄像图片的文件名
        /// </summary>
        public static string FileName = "";

        #region 读取VideoCameraInfo.ini中视像机的初始参数
        /// <summary>
        /// Win32 reader for INI files: it copies at most size minus one characters of the value
        /// into retVal, or the default when the key or file is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, System.Text.StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Runs once, before the first use of any member and after the field initializers, so INI
        /// values replace the initial values; FileName is not read from the file.
        /// </summary>
        static VideoCameraInfo()
        {
            // One buffer of 256 characters is reused for every key, and each call overwrites it,
            // so values longer than 255 characters are cut.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(256);
            // The INI file is looked up in the current working directory, which can differ from
            // the application base directory used for SavePath.
            GetPrivateProfileString("VideoCameraParam", "CaptureMode", "0", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            CaptureMode = temp.ToString();

            // IP, port, user name and password default to an empty string when the key is missing.
            GetPrivateProfileString("VideoCameraParam", "VideoCameraIP", "", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            VideoCameraIP = temp.ToString();

            GetPrivateProfileString("VideoCameraParam", "VideoCameraPort", "", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            VideoCameraPort = temp.ToString();

            GetPrivateProfileString("VideoCameraParam", "UserName", "", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            UserName = temp.ToString();

            GetPrivateProfileString("VideoCameraParam", "Password", "", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            Password = temp.ToString();

            GetPrivateProfileString("VideoCameraParam", "StreamType", "0", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            StreamType = temp.ToString();

            GetPrivateProfileString("VideoCameraParam", "ChannelType", "0", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            ChannelType = temp.ToString();

            // SavePath falls back to "savedata" and is appended to the base directory by
            // GetCaptureDirectory.
            GetPrivateProfileString("VideoCameraParam", "SavePath", "savedata", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            SavePath = temp.ToString();

            // StepNumber is read as a string and is not parsed here.
            GetPrivateProfileString("VideoCameraParam", "StepNumber", "0", temp, 256, System.Environment.CurrentDirectory + "\\VideoCameraInfo.ini");
            StepNumber = temp.ToString();
        }
        #endregion
    }
}
