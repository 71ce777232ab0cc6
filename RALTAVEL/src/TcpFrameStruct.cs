/*
 * Bundles the fields for receiving one TCP frame: a fixed four-byte header, two-byte length and
 * checksum buffers, command and subcommand bytes, the info payload, and the index counters and
 * flags that track progress. The constructor allocates the buffers and writes the header bytes
 * once. Initialize resets the counters, flags, command bytes and the length and checksum bytes,
 * but leaves frameHeader and info untouched. info is never allocated here, so it stays null until
 * a caller sets it.
 */
namespace RALTAVEL
{
    public class TcpFrameStruct
    {
        public byte[] frameHeader;
        public byte[] frameLenth;
        public byte[] checkSum;
        public byte cmdType;
        public byte subCmdType;
        public byte[] info;
        
        public int infoLenth;
        public int infoIndex;

        public byte headerIndex;
        public byte lenthIndex;
        public byte checkSumIndex;

        public bool haveFindCmd;
        public bool haveFindSubCmd;
        public bool recvAll;

        public TcpFrameStruct()
        {
            frameHeader = new byte[4];
            frameLenth = new byte[2];
            checkSum = new byte[2];
            frameHeader[0] = 0xFA;
            frameHeader[1] = 0x5A;
            frameHeader[2] = 0xA5;
            frameHeader[3] = 0xAA;
        }

        public void Initialize()
        {
            frameLenth[0] = 0x00;
            frameLenth[1] = 0x00;
            checkSum[0] = 0x00;
            checkSum[1] = 0x00;

            cmdType = 0x00;
            subCmdType = 0x00;
            infoLenth = 0x00;

            headerIndex = 0;
            lenthIndex = 0;
            checkSumIndex = 0;

            haveFindCmd = false;
            haveFindSubCmd = false;

            infoIndex = 0;
            recvAll = false;
        }
    }
}
