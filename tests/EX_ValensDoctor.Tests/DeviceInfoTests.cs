/*
 * Checks the Device Information dialog, which the harness reads and closes, against the values the
 * status poll read, and calls two of the window's byte routines directly.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EX_ValensDoctor.Tests
{
    public class DeviceInfoTests
    {
        [Fact]
        public void DeviceInformationShowsWhatThePollRead()
        {
            using (Harness h = new Harness())
            {
                SignalStatusTests.SetUnit(h);
                h.Click("TEST_BUTTON");
                Assert.True(h.WaitFor(() => h.Text("UpdateType") == "TX"));
                h.Get<ToolStripButton>("BN_DeviceInfo").PerformClick();
                Assert.Equal(new string[] { "Device FW version:1.2.05", "Device Type:TX", "RX:2.a.b.c", "TX:1.2.3.4" },
                             h.DialogTexts.OrderBy(Text => Text));
                Assert.Single(Application.OpenForms);
            }
        }

        [Fact]
        public void GetCrcIsCrc16WithPolynomial1021()
        {
            using (Harness h = new Harness())
            {
                // 0x31C3 is the usual CRC-16 check value for polynomial 0x1021 and start value 0
                // over the digits 1 to 9.
                Assert.Equal(0x31C3UL, h.Form.GetCRC(System.Text.Encoding.ASCII.GetBytes("123456789"), 9));
            }
        }

        [Fact]
        public void AppendEscapedEscapesEveryByteThatNeedsIt()
        {
            using (Harness h = new Harness())
            {
                byte[] Data = new byte[] { 0x04, 0x04, 0, 0, 0 };
                // Two 0x04 bytes in give five out: each becomes 0x05 0x04 and one 0x04 follows, so
                // the array needs room for the growth.
                Assert.Equal(5, h.Form.appendEscaped(Data, 2));
                Assert.Equal(new byte[] { 0x05, 0x04, 0x05, 0x04, 0x04 }, Data);
            }
        }
    }
}
