/*
 * Checks that the main window's port list shows the unit's port, drops it when the unit stops and
 * shows it again when it starts. It also checks that closing the drop-down resets the unit type to
 * Unknown only when the chosen port differs from the last one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EX_ValensDoctor.Tests
{
    public class PortListTests
    {
        [Fact]
        public void MainWindowListsThePortsAndFollowsThem()
        {
            using (Harness h = new Harness())
            {
                ToolStripComboBox ComSel = h.Get<ToolStripComboBox>("ComSel");
                Func<bool> Listed = () => ComSel.Items.Cast<string>().Contains(Harness.PortLink);
                Assert.True(Listed());

                h.Unit.Stop();
                // WaitFor is used because the list follows the unit's state some time after it
                // changes; the assertion fails if the list never catches up.
                Assert.True(h.WaitFor(() => !Listed()));
                h.Unit.Start();
                Assert.True(h.WaitFor(Listed));

                // Another port than the one last chosen makes the unit type Unknown; the same one
                // leaves it.
                ComSel.SelectedItem = Harness.PortLink;
                // The drop-down close is raised through Harness.Raise in place of a user closing
                // it.
                Harness.Raise(ComSel, "OnDropDownClosed", EventArgs.Empty);
                Assert.Equal("Unknown", h.Text("UpdateType"));
                h.Get<Label>("UpdateType").Text = "TX";
                Harness.Raise(ComSel, "OnDropDownClosed", EventArgs.Empty);
                Assert.Equal("TX", h.Text("UpdateType"));
            }
        }
    }
}
