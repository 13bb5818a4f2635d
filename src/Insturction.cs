/*
 * Shows a fixed dialog with the device type and the device, TX and RX firmware versions given to
 * the constructor; Close sets DialogResult to OK, which closes a modal dialog.
 */
using System;
using System.Windows.Forms;

namespace EX_ValensDoctor
{
    public partial class Insturction : Form
    {
        public Insturction(string DeviceType, string Version, string VTX, string VRX)
        {
            InitializeComponent();
            this.DeviceType.Text = DeviceType;
            EP_FW_Verison.Text = "Device FW version:" + Version;
            TX_FW.Text = "TX:" + VTX;
            RX_FW.Text = "RX:" + VRX;
        }

        private void BN_CloseForm_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
