/*
 * Turns on the debug log, has the unit send three lines, and expects Info and Debug_Text to hold
 * only the two plain ones; saving writes them with CRLF, Clear empties the box, and the button
 * reads Debug again once the unit leaves the line.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EX_ValensDoctor.Tests
{
    public class DebugLogTests
    {
        [Fact]
        public void DebugShowsTheLogWithoutFillerAndSavesItWithCrlf()
        {
            using (Harness h = new Harness())
            {
                h.Click("BN_LogOn");
                Assert.Equal("Stop", h.Text("BN_LogOn"));
                h.Unit.Command("log hello");
                // A line made only of '=' signs is the filler that must not show.
                h.Unit.Command("log ==============");
                h.Unit.Command("log world");
                Assert.True(h.WaitFor(() => h.Form.Info == "hello\nworld\n"));
                Assert.True(h.WaitFor(() => h.Text("Debug_Text") == h.Form.Info));

                string Saved = Path.Combine(h.Dir, "log.txt");
                h.ChooseFile(h.Get<SaveFileDialog>("openLogFile"), Saved);
                h.Click("BN_Save_Log");
                Assert.Equal("hello\r\nworld\r\n", File.ReadAllText(Saved));

                h.Click("BN_Clear");
                Assert.Equal("", h.Text("Debug_Text"));

                h.Unit.Stop();
                Assert.True(h.WaitFor(() => h.Text("BN_LogOn") == "Debug"));
            }
        }
    }
}
