namespace EX_ValensDoctor
{
    partial class Insturction
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BN_CloseForm = new System.Windows.Forms.Button();
            this.EP_FW_Verison = new System.Windows.Forms.Label();
            this.DeviceType = new System.Windows.Forms.Label();
            this.TX_FW = new System.Windows.Forms.Label();
            this.RX_FW = new System.Windows.Forms.Label();
            this.G_Device = new System.Windows.Forms.GroupBox();
            this.G_Valens = new System.Windows.Forms.GroupBox();
            this.G_Device.SuspendLayout();
            this.G_Valens.SuspendLayout();
            this.SuspendLayout();
            // 
            // BN_CloseForm
            // 
            this.BN_CloseForm.Location = new System.Drawing.Point(95, 278);
            this.BN_CloseForm.Name = "BN_CloseForm";
            this.BN_CloseForm.Size = new System.Drawing.Size(83, 29);
            this.BN_CloseForm.TabIndex = 7;
            this.BN_CloseForm.Text = "Close";
            this.BN_CloseForm.UseVisualStyleBackColor = true;
            this.BN_CloseForm.Click += new System.EventHandler(this.BN_CloseForm_Click);
            // 
            // EP_FW_Verison
            // 
            this.EP_FW_Verison.AutoSize = true;
            this.EP_FW_Verison.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EP_FW_Verison.Location = new System.Drawing.Point(26, 64);
            this.EP_FW_Verison.Name = "EP_FW_Verison";
            this.EP_FW_Verison.Size = new System.Drawing.Size(140, 17);
            this.EP_FW_Verison.TabIndex = 87;
            this.EP_FW_Verison.Text = "Device FW version:N/A";
            // 
            // DeviceType
            // 
            this.DeviceType.AutoSize = true;
            this.DeviceType.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DeviceType.Location = new System.Drawing.Point(26, 28);
            this.DeviceType.Name = "DeviceType";
            this.DeviceType.Size = new System.Drawing.Size(104, 17);
            this.DeviceType.TabIndex = 86;
            this.DeviceType.Text = "Device Type:N/A";
            // 
            // TX_FW
            // 
            this.TX_FW.AutoSize = true;
            this.TX_FW.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TX_FW.Location = new System.Drawing.Point(26, 66);
            this.TX_FW.Name = "TX_FW";
            this.TX_FW.Size = new System.Drawing.Size(49, 17);
            this.TX_FW.TabIndex = 85;
            this.TX_FW.Text = "TX:N/A";
            // 
            // RX_FW
            // 
            this.RX_FW.AutoSize = true;
            this.RX_FW.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RX_FW.Location = new System.Drawing.Point(26, 33);
            this.RX_FW.Name = "RX_FW";
            this.RX_FW.Size = new System.Drawing.Size(50, 17);
            this.RX_FW.TabIndex = 84;
            this.RX_FW.Text = "RX:N/A";
            // 
            // G_Device
            // 
            this.G_Device.Controls.Add(this.DeviceType);
            this.G_Device.Controls.Add(this.EP_FW_Verison);
            this.G_Device.Location = new System.Drawing.Point(12, 12);
            this.G_Device.Name = "G_Device";
            this.G_Device.Size = new System.Drawing.Size(238, 109);
            this.G_Device.TabIndex = 88;
            this.G_Device.TabStop = false;
            this.G_Device.Text = "Device";
            // 
            // G_Valens
            // 
            this.G_Valens.Controls.Add(this.RX_FW);
            this.G_Valens.Controls.Add(this.TX_FW);
            this.G_Valens.Location = new System.Drawing.Point(12, 128);
            this.G_Valens.Name = "G_Valens";
            this.G_Valens.Size = new System.Drawing.Size(238, 100);
            this.G_Valens.TabIndex = 89;
            this.G_Valens.TabStop = false;
            this.G_Valens.Text = "Valens";
            // 
            // Insturction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 329);
            this.Controls.Add(this.G_Valens);
            this.Controls.Add(this.G_Device);
            this.Controls.Add(this.BN_CloseForm);
            this.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Insturction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device information";
            this.G_Device.ResumeLayout(false);
            this.G_Device.PerformLayout();
            this.G_Valens.ResumeLayout(false);
            this.G_Valens.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button BN_CloseForm;
        private System.Windows.Forms.Label EP_FW_Verison;
        private System.Windows.Forms.Label DeviceType;
        private System.Windows.Forms.Label TX_FW;
        private System.Windows.Forms.Label RX_FW;
        private System.Windows.Forms.GroupBox G_Device;
        private System.Windows.Forms.GroupBox G_Valens;
    }
}
