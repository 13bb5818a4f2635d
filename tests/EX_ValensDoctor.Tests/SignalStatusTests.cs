/*
 * Runs the main window against the unit on Harness.PortLink: SetUnit loads known readings, the
 * Start/Stop button is clicked, and labels are checked once polling has filled them. Port errors
 * are checked as the next message in order, each leaving the button on Start. The display
 * thresholds are checked without a port by editing the window's Valensinfo array and calling
 * analysisValensInfo directly.
 */
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Xunit;

namespace EX_ValensDoctor.Tests
{
    public class SignalStatusTests
    {
        /// <summary>
        /// Gives each field a known reading; the 12 in rx.mse sits below the other pairs' 20 so
        /// that pair C fails while pair A passes.
        /// </summary>
        internal static void SetUnit(Harness h)
        {
            foreach (string Command in new string[] { "set tx.link 1", "set tx.5v 1", "set tx.tmds 300", "set tx.length 45",
                                                      "set rx.ber 7", "set rx.mse 20 20 12 20", "set tx.hdbt 1.2.3.4",
                                                      "set rx.hdbt 2.a.b.c", "set version 1.2.5" })
                h.Unit.Command(Command);
        }

        [Fact]
        public void StartPollsTheUnitAndStopClosesThePort()
        {
            using (Harness h = new Harness())
            {
                SetUnit(h);
                h.Click("TEST_BUTTON");
                // The first poll arrives later, so the test waits on LINK before reading the other
                // labels; HPD stays Off as SetUnit never sets it.
                Assert.True(h.WaitFor(() => h.Text("LINK") == "On"));
                Assert.Equal("Stop", h.Text("TEST_BUTTON"));
                Assert.Equal("On", h.Text("HDMI_5V"));
                Assert.Equal("Off", h.Text("HPD"));
                Assert.Equal("300 Mhz", h.Text("TMDS_Clock"));
                Assert.Equal("45 meters", h.Text("Cable_Length"));
                Assert.Equal("-7", h.Text("VQ_BER"));
                Assert.Equal("Pass", h.Text("PairA"));
                Assert.Equal("Fail(-12.0dB)", h.Text("PairC"));
                Assert.Equal("TX", h.Text("UpdateType"));
                // The version sent as 1.2.5 is expected as 1.2.05, its last part shown in two
                // digits.
                Assert.Equal("1.2.05", h.Text("TX_Version"));
                Assert.Equal("1.2.3.4", h.Text("TXHDBT_Version"));
                Assert.Equal("2.a.b.c", h.Text("RXHDBT_Version"));

                // The next poll, 2 s on, shows a change of the unit.
                h.Unit.Command("set tx.link 0");
                Assert.True(h.WaitFor(() => h.Text("LINK") == "Off"));
                // With the link off, the clock shows a dash in place of a reading.
                Assert.Equal("-", h.Text("TMDS_Clock"));

                h.Click("TEST_BUTTON");
                Assert.Equal("Start", h.Text("TEST_BUTTON"));
                // Stop must close the serial port as well as relabel the button.
                Assert.False(h.Get<SerialPort>("MyserialPort").IsOpen);
            }
        }

        [Fact]
        public void StartReportsAMissingPortOneThatWillNotOpenAndALostOne()
        {
            using (Harness h = new Harness())
            {
                ToolStripComboBox ComSel = h.Get<ToolStripComboBox>("ComSel");
                // Index -1 leaves no port chosen, which Start reports as the first message.
                ComSel.SelectedIndex = -1;
                h.Click("TEST_BUTTON");
                Assert.Equal("No active COM port detected.", h.Message(0));

                // A name added by hand, not one the window listed, makes the open fail with the
                // second message.
                ComSel.Items.Add("/dev/ttyUSB9");
                ComSel.SelectedItem = "/dev/ttyUSB9";
                h.Click("TEST_BUTTON");
                Assert.Equal("Failed  to open COM port.", h.Message(1));
                Assert.Equal("Start", h.Text("TEST_BUTTON"));

                ComSel.SelectedItem = Harness.PortLink;
                h.Click("TEST_BUTTON");
                Assert.True(h.WaitFor(() => h.Text("UpdateType") == "TX"));
                // Losing the unit while polling is reported without a click and returns the button
                // to Start.
                h.Unit.Stop();
                Assert.Equal("Loss of COM port connection", h.Message(2));
                Assert.Equal("Start", h.Text("TEST_BUTTON"));

                // The unit back on the line, the next Start opens the port again.
                h.Unit.Start();
                h.Click("TEST_BUTTON");
                Assert.Equal("Stop", h.Text("TEST_BUTTON"));
                Assert.True(h.WaitFor(() => h.Text("UpdateType") == "TX"));
            }
        }

        [Fact]
        public void DisplayRulesForBerPairQualityCableLengthAndLinkOff()
        {
            using (Harness h = new Harness())
            {
                // Info[0] carries link and cable length, Info[1] BER and pair quality;
                // analysisValensInfo redraws the labels from them with no port or poll.
                ValensDoctor.ValensInfo[] Info = h.Form.Valensinfo;
                Info[0].Link = true;
                Info[0].CableLength = 0;
                // BER 5 shows red and 6 orange, while 8 gives VQ_10 a green Pass; qualities -15
                // and -14 give Pass and Fail(-14.0dB), so the fail boundary lies between them.
                Info[1].BER = 5;
                Info[1].CableQualityA = -15;
                Info[1].CableQualityB = -14;
                h.Call("analysisValensInfo");
                Assert.Equal("<20 meters", h.Text("Cable_Length"));
                Assert.Equal(Color.Red, h.Get<Label>("VQ_BER").ForeColor);
                Assert.Equal("Pass", h.Text("PairA"));
                Assert.Equal("Fail(-14.0dB)", h.Text("PairB"));
                Assert.Equal(Color.Red, h.Get<Label>("PairB").ForeColor);

                // Length 0 reads as <20 meters and 255 as >110 meters.
                Info[0].CableLength = 255;
                Info[1].BER = 6;
                h.Call("analysisValensInfo");
                Assert.Equal(">110 meters", h.Text("Cable_Length"));
                Assert.Equal(Color.Orange, h.Get<Label>("VQ_BER").ForeColor);

                Info[1].BER = 8;
                h.Call("analysisValensInfo");
                Assert.Equal("Pass", h.Text("VQ_10"));
                Assert.Equal(Color.Green, h.Get<Label>("VQ_10").ForeColor);

                // With the link off, the readings show dashes whatever the other fields hold.
                Info[0].Link = false;
                h.Call("analysisValensInfo");
                Assert.Equal("Off", h.Text("LINK"));
                Assert.Equal("-", h.Text("Cable_Length"));
                Assert.Equal("-", h.Text("PairB"));
                Assert.Equal("-", h.Text("VQ_10"));
            }
        }
    }
}
