// Stand-in for the network camera SDK (NetSDKCS) that CapturePic calls. A camera is a device and
// is not rebuilt: this holds only the members CapturePicture uses. A login on a non-empty IP
// gives a handle; a snapshot on a logged-in handle calls the registered snap callback from
// another thread with a blank JPEG of the requested size; a recording writes the file it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace NetSDKCS
{
    public delegate void fDisConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser);

    public delegate void fHaveReConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser);

    public delegate void fRealDataCallBackEx2(IntPtr lRealHandle, uint dwDataType, IntPtr pBuffer, uint dwBufSize, IntPtr param, IntPtr dwUser);

    public delegate void fSnapRevCallBack(IntPtr lLoginID, IntPtr pBuf, uint RevLen, uint EncodeType, uint CmdSerial, IntPtr dwUser);

    public enum EM_LOGIN_SPAC_CAP_TYPE
    {
        TCP = 0,
    }

    public enum EM_RealPlayType
    {
        Realplay = 0,
        Realplay_1 = 2,
    }

    [Flags]
    public enum EM_REALDATA_FLAG
    {
        RAW_DATA = 0x1,
        DATA_WITH_FRAME_INFO = 0x2,
        YUV_DATA = 0x4,
        PCM_AUDIO_DATA = 0x8,
    }

    public struct NET_DEVICEINFO_Ex
    {
    }

    public struct NET_SNAP_PARAMS
    {
        public uint Channel;
        public uint Quality;
        /// <summary>0 QCIF, 1 CIF, 2 D1.</summary>
        public uint ImageSize;
        public uint mode;
        public uint InterSnap;
        public uint CmdSerial;
    }

    public static class NETClient
    {
        /// <summary>EncodeType of a JPEG snapshot.</summary>
        private const uint JpegEncodeType = 10;
        private static readonly Size[] ImageSizes = { new Size(176, 144), new Size(352, 288), new Size(704, 576) };

        private static readonly object sync = new object();
        private static readonly HashSet<IntPtr> logins = new HashSet<IntPtr>();
        private static readonly HashSet<IntPtr> plays = new HashSet<IntPtr>();
        private static readonly Dictionary<IntPtr, FileStream> recordings = new Dictionary<IntPtr, FileStream>();
        private static int lastHandle;
        private static fSnapRevCallBack snapRevCallBack;
        private static IntPtr snapUser;

        public static bool Init(fDisConnectCallBack cbDisConnect, IntPtr dwUser, object stuInitParam)
        {
            return true;
        }

        /// <summary>
        /// Empty here, so the reconnect callback is never called, whereas the SDK calls it when a
        /// lost device comes back.
        /// </summary>
        public static void SetAutoReconnect(fHaveReConnectCallBack cbAutoConnect, IntPtr dwUser)
        {
        }

        public static void SetSnapRevCallBack(fSnapRevCallBack OnSnapRevMessage, IntPtr dwUser)
        {
            snapRevCallBack = OnSnapRevMessage;
            snapUser = dwUser;
        }

        /// <summary>
        /// Only the IP is checked; the port, user name and password are ignored, so a wrong
        /// password still logs in, where a real device refuses it.
        /// </summary>
        public static IntPtr LoginWithHighLevelSecurity(string pchDVRIP, ushort wDVRPort, string pchUserName, string pchPassword,
            EM_LOGIN_SPAC_CAP_TYPE emSpecCap, IntPtr pCapParam, ref NET_DEVICEINFO_Ex deviceInfo)
        {
            if (string.IsNullOrEmpty(pchDVRIP))
            {
                return IntPtr.Zero;
            }
            return NewHandle(logins);
        }

        public static bool Logout(IntPtr lLoginID)
        {
            lock (sync)
            {
                return logins.Remove(lLoginID);
            }
        }

        /// <summary>
        /// hWnd is ignored and nothing is drawn, where the SDK shows the live video in that window.
        /// </summary>
        public static IntPtr RealPlay(IntPtr lLoginID, int nChannelID, IntPtr hWnd, EM_RealPlayType rType)
        {
            lock (sync)
            {
                if (!logins.Contains(lLoginID))
                {
                    return IntPtr.Zero;
                }
            }
            return NewHandle(plays);
        }

        /// <summary>
        /// The callback is neither kept nor ever called; the SDK would hand it the stream data of
        /// that play handle.
        /// </summary>
        public static bool SetRealDataCallBack(IntPtr lRealHandle, fRealDataCallBackEx2 cbRealData, IntPtr dwUser, EM_REALDATA_FLAG dwFlag)
        {
            lock (sync)
            {
                return plays.Contains(lRealHandle);
            }
        }

        public static bool StopRealPlay(IntPtr lRealHandle)
        {
            StopSaveRealData(lRealHandle);
            lock (sync)
            {
                return plays.Remove(lRealHandle);
            }
        }

        public static bool SaveRealData(IntPtr lRealHandle, string pchFileName)
        {
            lock (sync)
            {
                if (!plays.Contains(lRealHandle) || recordings.ContainsKey(lRealHandle))
                {
                    return false;
                }
                // No video ever arrives, so the recording file stays empty, where the SDK writes
                // the recorded stream into it.
                recordings[lRealHandle] = new FileStream(pchFileName, FileMode.Create);
                return true;
            }
        }

        public static bool StopSaveRealData(IntPtr lRealHandle)
        {
            lock (sync)
            {
                if (!recordings.TryGetValue(lRealHandle, out FileStream recording))
                {
                    return false;
                }
                recording.Dispose();
                recordings.Remove(lRealHandle);
                return true;
            }
        }

        public static bool SnapPictureEx(IntPtr lLoginID, NET_SNAP_PARAMS par, IntPtr reserved)
        {
            fSnapRevCallBack callBack = snapRevCallBack;
            IntPtr user = snapUser;
            lock (sync)
            {
                if (!logins.Contains(lLoginID) || callBack == null)
                {
                    return false;
                }
            }
            new Thread(() =>
            {
                // Always a blank image sized by ImageSize, not the scene a camera would capture; a
                // size code above 2 gets the largest size.
                byte[] jpeg = BlankJpeg(ImageSizes[Math.Min(par.ImageSize, (uint)ImageSizes.Length - 1)]);
                IntPtr buffer = Marshal.AllocHGlobal(jpeg.Length);
                try
                {
                    Marshal.Copy(jpeg, 0, buffer, jpeg.Length);
                    callBack(lLoginID, buffer, (uint)jpeg.Length, JpegEncodeType, par.CmdSerial, user);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }).Start();
            return true;
        }

        public static void Cleanup()
        {
            lock (sync)
            {
                foreach (FileStream recording in recordings.Values)
                {
                    recording.Dispose();
                }
                recordings.Clear();
                plays.Clear();
                logins.Clear();
            }
        }

        private static IntPtr NewHandle(HashSet<IntPtr> handles)
        {
            lock (sync)
            {
                IntPtr handle = new IntPtr(++lastHandle);
                handles.Add(handle);
                return handle;
            }
        }

        private static byte[] BlankJpeg(Size size)
        {
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
