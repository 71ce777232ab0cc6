/*
 * Holds a network device's identity and address settings as raw byte buffers, and turns them into
 * strings and IP class checks. The constructor sizes the buffers, and Initialize writes default
 * address, mask, gateway, port and rank values. The Get...String methods rebuild MacKey,
 * SerialNumber and ModelNumber from the buffers. The rank methods classify IpAddr and LocalIPAddr
 * by the leading bits of the first octet. IsInSameNetSegment uses the device's rank to choose how
 * many leading octets must match.
 */
using System;

namespace RALTAVEL
{
    /// <summary>
    /// 网络设备信息
    /// </summary>
    public class DeviceInfo
    {
        public Byte[] MN;

        public Byte[] SN;

        public Byte[] MacAddr;

        public Byte[] IpAddr;

        public Byte[] SubNetMask;

        public Byte[] NetGate;

        public UInt16 PortNumber;

        public Byte[] FirmWareVersion;

        public Byte[] HardWareVersion;


        public String MacKey;

        public String SerialNumber;

        public String ModelNumber;

        public System.Net.IPAddress LocalIPAddr;

        public int RadarIPRank;

        public int LocalIPRank;

        public DeviceInfo()
        {
            // These sizes are the limits the string methods read up to: 40 bytes for MN, 32 for SN
            // and 6 for the MAC.
            MN = new Byte[40];
            SN = new Byte[32];
            MacAddr = new Byte[6];
            IpAddr = new Byte[4];
            SubNetMask = new Byte[4];
            NetGate = new Byte[4];
            FirmWareVersion = new Byte[4];
            HardWareVersion = new Byte[4];
            // -1 marks a rank that has not been computed yet.
            RadarIPRank = -1;
            LocalIPRank = -1;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            IpAddr[0] = 192;
            IpAddr[1] = 168;
            IpAddr[2] = 0;
            IpAddr[3] = 10;

            SubNetMask[0] = 255;
            SubNetMask[1] = 255;
            SubNetMask[2] = 255;
            SubNetMask[3] = 0;

            NetGate[0] = 192;
            NetGate[1] = 168;
            NetGate[2] = 0;
            NetGate[3] = 1;
            
            PortNumber = 2112;
            // Rank 2 is what GetRadarIPRank computes for the first octet 192 written above (binary
            // 11000000).
            RadarIPRank = 2;
        }

        /// <summary>
        /// 获得设备的Mac地址的字符串形式
        /// </summary>
        public void GetMacKeyString()
        {
            MacKey = "";
            for (var i = 0; i < 6; i++)
            {
                // Each byte becomes two uppercase hex digits with no separator, so the key is 12
                // characters long.
                MacKey += MacAddr[i].ToString("X2");
            }
        }

        /// <summary>
        /// 获得序列号的字符串形式
        /// </summary>
        public void GetSerialNumberString()
        {
            SerialNumber = "";
            for (var i = 0; i < 32; i++)
            {
                // Stops at the first zero byte, so the buffer is read as a zero-terminated string.
                // Each byte becomes the char with that code.
                if (SN[i] == 0)
                {
                    break;
                }
                SerialNumber += ((char)SN[i]).ToString();
            }
        }

        /// <summary>
        /// 获取激光雷达型号的字符串形式
        /// </summary>
        public void GetModelNumberString()
        {
            ModelNumber = "";
            for (var i = 0; i < 40; i++)
            {
                if (MN[i] == 0)
                {
                    break;
                }
                ModelNumber += ((char)MN[i]).ToString();
            }
        }

        /// <summary>
        ///获取激光雷达IP地址等级
        /// </summary>
        /// <returns>0:A类 1:B类 2:C类 -1:错误</returns>
        public int GetRadarIPRank()
        {
            // Tests the top bits of the first octet: 0xxxxxxx gives 0, 10xxxxxx gives 1, 110xxxxx
            // gives 2 and anything else gives 3. For example, 172 (10101100) gives 1.
            if (((IpAddr[0] >> 7) & 0x01) == 0)
            {
                RadarIPRank = 0;
            }
            else if (((IpAddr[0] >> 6) & 0x01) == 0)
            {
                RadarIPRank = 1;
            }
            else if (((IpAddr[0] >> 5) & 0x01) == 0)
            {
                RadarIPRank = 2;
            }
            else
            {
                RadarIPRank = 3;
            }
            return RadarIPRank;
        }

        /// <summary>
        /// 获取本机IP地址等级
        /// </summary>
        public int GetLocalIPRank()
        {
            // With no local address set, it returns 3 and leaves LocalIPRank unchanged.
            if (LocalIPAddr == null)
            {
                return 3;
            }
            Byte[] arrAddrBytes = LocalIPAddr.GetAddressBytes();

            if (((arrAddrBytes[0] >> 7) & 0x01) == 0)
            {
                LocalIPRank = 0;
            }
            else if (((arrAddrBytes[0] >> 6) & 0x01) == 0)
            {
                LocalIPRank = 1;
            }
            else if (((arrAddrBytes[0] >> 5) & 0x01) == 0)
            {
                LocalIPRank = 2;
            }
            else
            {
                LocalIPRank = 3;
            }
            return LocalIPRank;
        }

        /// <summary>
        /// 是否与激光雷达在同一个网段内
        /// </summary>
        public bool IsInSameNetSegment()
        {
            bool sameSegment = false;

            Byte[] arrAddrBytes = LocalIPAddr.GetAddressBytes();

            // Refreshes RadarIPRank from the current IpAddr so the octet count below matches it.
            GetRadarIPRank();
            if (RadarIPRank == 0)
            {
                if (arrAddrBytes[0] == IpAddr[0])
                {
                    sameSegment = true;
                }
            }
            else if (RadarIPRank == 1)
            {
                if ((arrAddrBytes[0] == IpAddr[0]) && (arrAddrBytes[1] == IpAddr[1]))
                {
                    sameSegment = true;
                }
            }
            else if (RadarIPRank == 2)
            {
                if ((arrAddrBytes[0] == IpAddr[0]) && (arrAddrBytes[1] == IpAddr[1]) && (arrAddrBytes[2] == IpAddr[2]))
                {
                    sameSegment = true;
                }
            }
            else
            {
                sameSegment = false;
            }
            return sameSegment;
        }
    }
}
