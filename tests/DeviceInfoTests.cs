/*
 * Checks DeviceInfo's address helpers using plain values set on a new instance. It covers the rank
 * of the scanner's and the local IPv4 address by address class, whether the two share a network
 * part, and the texts built from the raw MAC, serial and model byte fields.
 */
using System.Net;
using System.Text;
using Xunit;

namespace RALTAVEL.Tests
{
    public class DeviceInfoTests
    {
        [Fact]
        public void AddressClassOfScannerAndOfThisMachine()
        {
            // The asserted ranks follow the first octets: 10 gives 0, 172.16 gives 1, 192.168
            // gives 2 and 224 gives 3.
            var di = new DeviceInfo();
            di.IpAddr = new byte[] { 10, 0, 0, 1 };
            Assert.Equal(0, di.GetRadarIPRank());
            di.IpAddr = new byte[] { 172, 16, 0, 1 };
            Assert.Equal(1, di.GetRadarIPRank());
            di.IpAddr = new byte[] { 192, 168, 0, 10 };
            Assert.Equal(2, di.GetRadarIPRank());
            di.IpAddr = new byte[] { 224, 0, 0, 1 };
            Assert.Equal(3, di.GetRadarIPRank());

            Assert.Equal(3, di.GetLocalIPRank());   // no local address known yet
            di.LocalIPAddr = IPAddress.Parse("127.0.0.1");
            Assert.Equal(0, di.GetLocalIPRank());
            di.LocalIPAddr = IPAddress.Parse("192.168.1.5");
            Assert.Equal(2, di.GetLocalIPRank());
        }

        [Fact]
        public void SameNetSegmentComparesTheNetworkPartOfTheScannersClass()
        {
            var di = new DeviceInfo();
            di.Initialize();
            di.LocalIPAddr = IPAddress.Parse("192.168.0.77");
            Assert.True(di.IsInSameNetSegment());
            di.LocalIPAddr = IPAddress.Parse("192.168.1.77");
            Assert.False(di.IsInSameNetSegment());

            // For a 10.x scanner only the first octet is compared, so 10.200 matches. For 172.16
            // the first two are, so 172.17 does not.
            di.IpAddr = new byte[] { 10, 1, 2, 3 };
            di.LocalIPAddr = IPAddress.Parse("10.200.0.1");
            Assert.True(di.IsInSameNetSegment());
            di.IpAddr = new byte[] { 172, 16, 2, 3 };
            di.LocalIPAddr = IPAddress.Parse("172.17.2.3");
            Assert.False(di.IsInSameNetSegment());
        }

        [Fact]
        public void MacSerialAndModelStringsFromTheRawRecord()
        {
            var di = new DeviceInfo();
            di.MacAddr = new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0xFE };
            // SN and MN are already byte arrays after construction. The copied text fills only
            // their start, and the strings come out without the rest of the array.
            Encoding.ASCII.GetBytes("SN123").CopyTo(di.SN, 0);
            Encoding.ASCII.GetBytes("RALTAVEL-0427BP").CopyTo(di.MN, 0);

            // These getters fill MacKey, SerialNumber and ModelNumber, which are checked below.
            // The MAC is written as upper-case hex with no separators.
            di.GetMacKeyString();
            di.GetSerialNumberString();
            di.GetModelNumberString();

            Assert.Equal("001A2B3C4DFE", di.MacKey);
            Assert.Equal("SN123", di.SerialNumber);
            Assert.Equal("RALTAVEL-0427BP", di.ModelNumber);
        }
    }
}
