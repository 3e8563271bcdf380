/*
 * Exercises GeneralUtil's shared host list, its address helpers, its password encryption and
 * UnitsUtil.getValueForUnit. The host list is static and shared by the whole process, so the list
 * test clears it in finally to leave an empty list for other tests.
 */
using System;
using VMConfigTool;
using Xunit;

namespace VMConfigTool.Tests
{
    public class UtilTests
    {
        [Fact]
        public void HostListAddsFindsAndDeletesByHostName()
        {
            VMHostDetails first = new VMHostDetails();
            first.HostName = "esx1";
            VMHostDetails second = new VMHostDetails();
            second.HostName = "esx2";
            VMHostDetails again = new VMHostDetails();
            again.HostName = "esx1";
            try
            {
                Assert.True(GeneralUtil.addHost(first));
                Assert.True(GeneralUtil.addHost(second));
                // A different object with the same HostName is refused, so duplicates are decided
                // by name rather than by reference.
                Assert.False(GeneralUtil.addHost(again));
                // The lookup returns the very instance that was added, and an unknown name gives
                // null.
                Assert.Same(first, new GeneralUtil().getVMByHostName("esx1"));
                Assert.Null(new GeneralUtil().getVMByHostName("esx3"));
                Assert.True(GeneralUtil.isDataAvailable());

                Assert.True(GeneralUtil.deleteHost("esx1"));
                Assert.True(GeneralUtil.deleteHost("esx2"));
                // isDataAvailable turns false once the last host is deleted.
                Assert.False(GeneralUtil.isDataAvailable());
            }
            finally
            {
                GeneralUtil.getVMHostList().Clear();
            }
        }

        [Fact]
        public void AddressChecksOnLoopback()
        {
            Assert.True(GeneralUtil.isIPAddress("127.0.0.1"));
            Assert.False(GeneralUtil.isIPAddress("localhost"));
            // The name localhost resolves to the IPv4 loopback address as text.
            Assert.Equal("127.0.0.1", GeneralUtil.getIpAddress("localhost"));
            Assert.True(GeneralUtil.isHostReachable("127.0.0.1"));
            // The reserved .invalid domain never resolves, so this host cannot be reached.
            Assert.False(GeneralUtil.isHostReachable("nosuch.invalid"));
        }

        [Fact]
        public void EncryptedPasswordDecryptsBackAndNullIsRefused()
        {
            // Inputs of two lengths are used, and the second runs past 24 characters.
            foreach (string s in new[] { "secret", "a longer pass phrase, 24+ chars" })
            {
                string crypted = GeneralUtil.Encrypt(s);
                Assert.NotEqual(s, crypted);
                Assert.Equal(s, GeneralUtil.Decrypt(crypted));
            }
            // Null input throws ArgumentNullException in both directions.
            Assert.Throws<ArgumentNullException>(() => GeneralUtil.Encrypt(null));
            Assert.Throws<ArgumentNullException>(() => GeneralUtil.Decrypt(null));
        }

        [Fact]
        public void ValueForUnitPicksTheUnitAndRounds()
        {
            // 2048 K becomes 2 M after one step of 1024 into the next unit.
            Assert.Equal(new[] { "2", "M" }, UnitsUtil.getValueForUnit(2048, "K", 2));
            Assert.Equal(new[] { "512", "" }, UnitsUtil.getValueForUnit(512, "", 2));
            // An unknown unit such as X gives "0" with an empty unit.
            Assert.Equal(new[] { "0", "" }, UnitsUtil.getValueForUnit(5, "X", 2));
            // 1500 with no unit gives 1500 / 1024 ≈ 1.4648, shown as 1.46 K even though 0 is
            // passed; ToString keeps the current culture's decimal separator.
            Assert.Equal(new[] { (1.46).ToString(), "K" }, UnitsUtil.getValueForUnit(1500, "", 0));
        }
    }
}
