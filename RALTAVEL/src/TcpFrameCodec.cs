/*
 * Builds and parses the frames exchanged with the scanner. Build turns a command, a sub-command
 * and a payload into one complete frame. Feed consumes received bytes one at a time into a
 * TcpFrameStruct, whose fields keep the parse position between calls. A caller passes every
 * received byte to Feed in order and reads cmdType, subCmdType and info when Feed returns
 * Complete; the next call to Feed clears that frame. PutU16 and GetU16 read and write the
 * big-endian 16-bit values inside info.
 */
namespace RALTAVEL
{
    /// <summary>
    /// 设备通信帧的唯一定义（程序与 stubs/ScannerStandIn 共用此文件）：
    /// FA 5A A5 AA | LEN(2) | cmdType | subCmdType | info(LEN) | CHK(2)
    /// 多字节数值一律大端；LEN = info 的字节数；CHK = 从 LEN 到 info 末字节的16位累加和。
    /// </summary>
    public static class TcpFrameCodec
    {
        #region 命令
        /// <summary>
        /// 读取设备信息，应答 info 为100字节：MN[40] SN[32] MAC[6] IP[4] 掩码[4] 网关[4] 端口(2) 固件[4] 硬件[4]
        /// </summary>
        public const byte CmdIdentify = 0x01;
        /// <summary>
        /// 读设备参数，应答：转速(1字节,Hz) + 角分辨率(2字节,千分之一度)
        /// </summary>
        public const byte CmdReadDevicePars = 17;
        /// <summary>
        /// 写设备参数，请求同上；应答：状态(1字节,0=成功)
        /// </summary>
        public const byte CmdWriteDevicePars = 18;
        /// <summary>
        /// 读窗口脏污，应答：10个结果(0=干净) + 10×u16 ADC值 + 10×u16 基准值
        /// </summary>
        public const byte CmdReadSmudge = 20;
        /// <summary>
        /// 窗口脏污校准（基准值 := ADC值），应答：状态(1字节) + 与读窗口脏污相同的50字节
        /// </summary>
        public const byte CmdCalibrateSmudge = 21;
        /// <summary>
        /// 读设备内配置（项目文件的字节），请求：块号(u16)；应答：块号(u16) + 块数(u16) + 数据
        /// </summary>
        public const byte CmdReadConfig = 0x30;

        /// <summary>
        /// Sub-command values: 0x00 marks a request, 0x01 a successful reply and 0xFF an error
        /// reply.
        /// </summary>
        public const byte SubRequest = 0x00;
        public const byte SubOk = 0x01;
        public const byte SubError = 0xFF;

        public const int DeviceInfoLength = 100;
        public const int SmudgeSegments = 10;
        public const int ConfigChunkSize = 16384;
        #endregion

        /// <summary>
        /// 逐字节解析的结果
        /// </summary>
        public enum FeedResult
        {
            More,           // 帧未完整
            Complete,       // 帧完整且校验正确，内容在 TcpFrameStruct 中
            BadCheckSum     // 校验错误，该帧被丢弃
        }

        /// <summary>
        /// 组帧
        /// </summary>
        public static byte[] Build(byte cmdType, byte subCmdType, byte[] info)
        {
            if (info == null)
            {
                info = new byte[0];
            }
            // The frame is 10 bytes plus the payload: header 4, LEN 2, command 1, sub-command 1,
            // checksum 2. A 3-byte info gives 13 bytes.
            byte[] frame = new byte[4 + 2 + 2 + info.Length + 2];
            frame[0] = 0xFA;
            frame[1] = 0x5A;
            frame[2] = 0xA5;
            frame[3] = 0xAA;
            // LEN holds only 16 bits, so a payload longer than 65535 bytes cannot be described
            // correctly.
            frame[4] = (byte)(info.Length >> 8);
            frame[5] = (byte)info.Length;
            frame[6] = cmdType;
            frame[7] = subCmdType;
            info.CopyTo(frame, 8);
            int sum = 0;
            // The sum covers LEN, the command, the sub-command and info, but not the header.
            for (int i = 4; i < 8 + info.Length; i++)
            {
                sum += frame[i];
            }
            // Only the low 16 bits of the sum are kept. Example: Build(0x01, 0x00, null) gives sum
            // 1 and the frame FA 5A A5 AA 00 00 01 00 00 01.
            frame[8 + info.Length] = (byte)(sum >> 8);
            frame[9 + info.Length] = (byte)sum;
            return frame;
        }

        /// <summary>
        /// 把收到的一个字节送入解析器。依次找帧头(headerIndex)、长度(lenthIndex)、命令、子命令、
        /// info（按 LEN 分配）和校验和(checkSumIndex)；帧完整时置 recvAll。
        /// 上一帧完整后再送入字节时先 Initialize。
        /// </summary>
        public static FeedResult Feed(TcpFrameStruct f, byte b)
        {
            // A completed frame stays readable in f until the next byte arrives.
            if (f.recvAll)
            {
                f.Initialize();
            }
            if (f.headerIndex < 4)
            {
                if (b == f.frameHeader[f.headerIndex])
                {
                    f.headerIndex++;
                }
                else
                {
                    // A mismatched byte that is itself 0xFA starts a new header. Example: FA FA 5A
                    // A5 AA is accepted, because the second FA restarts the match at index 1.
                    f.headerIndex = (byte)(b == f.frameHeader[0] ? 1 : 0);
                }
                return FeedResult.More;
            }
            if (f.lenthIndex < 2)
            {
                f.frameLenth[f.lenthIndex++] = b;
                if (f.lenthIndex == 2)
                {
                    // With LEN 0, info is empty and the byte after the sub-command goes straight
                    // to the checksum.
                    f.infoLenth = (f.frameLenth[0] << 8) | f.frameLenth[1];
                    f.info = new byte[f.infoLenth];
                    f.infoIndex = 0;
                }
                return FeedResult.More;
            }
            if (!f.haveFindCmd)
            {
                f.cmdType = b;
                f.haveFindCmd = true;
                return FeedResult.More;
            }
            if (!f.haveFindSubCmd)
            {
                f.subCmdType = b;
                f.haveFindSubCmd = true;
                return FeedResult.More;
            }
            // Bytes keep filling info until LEN bytes have arrived; only then does the next byte
            // count as checksum.
            if (f.infoIndex < f.infoLenth)
            {
                f.info[f.infoIndex++] = b;
                return FeedResult.More;
            }
            f.checkSum[f.checkSumIndex++] = b;
            if (f.checkSumIndex < 2)
            {
                return FeedResult.More;
            }
            // The checksum is recomputed from the stored fields and compared as 16 bits, the same
            // way Build creates it.
            int sum = f.frameLenth[0] + f.frameLenth[1] + f.cmdType + f.subCmdType;
            for (int i = 0; i < f.infoLenth; i++)
            {
                sum += f.info[i];
            }
            if ((ushort)sum == ((f.checkSum[0] << 8) | f.checkSum[1]))
            {
                f.recvAll = true;
                return FeedResult.Complete;
            }
            // On a bad checksum the whole frame is discarded, and its bytes are not scanned again
            // for a header.
            f.Initialize();
            return FeedResult.BadCheckSum;
        }

        /// <summary>
        /// Stores the low 16 bits of value, high byte first. Example: 0x1234 is written as 12 34.
        /// </summary>
        public static void PutU16(byte[] buf, int offset, int value)
        {
            buf[offset] = (byte)(value >> 8);
            buf[offset + 1] = (byte)value;
        }

        public static int GetU16(byte[] buf, int offset)
        {
            return (buf[offset] << 8) | buf[offset + 1];
        }
    }
}
