using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    partial class UC_Static_IP_Addresses
    {
        private GroupBox groupBoxStaticIP;
        private TableLayoutPanel tableLayoutPanelStaticIP;
        private Label labelIPAddress;
        private Label labelSubnetMask;
        private Label labelDefaultGateway;
        private TextBox textBoxDefaultGateway;
        private TextBox textBoxSubnetMask;
        private TextBox textBoxIPAddress;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxStaticIP = new GroupBox();
            this.tableLayoutPanelStaticIP = new TableLayoutPanel();
            this.labelIPAddress = new Label();
            this.labelSubnetMask = new Label();
            this.labelDefaultGateway = new Label();
            this.textBoxDefaultGateway = new TextBox();
            this.textBoxSubnetMask = new TextBox();
            this.textBoxIPAddress = new TextBox();
            this.groupBoxStaticIP.SuspendLayout();
            this.tableLayoutPanelStaticIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStaticIP
            // 
            this.groupBoxStaticIP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxStaticIP.Controls.Add(this.tableLayoutPanelStaticIP);
            this.groupBoxStaticIP.Location = new Point(3, 3);
            this.groupBoxStaticIP.Name = "groupBoxStaticIP";
            this.groupBoxStaticIP.Size = new Size(300, 110);
            this.groupBoxStaticIP.TabIndex = 0;
            this.groupBoxStaticIP.TabStop = false;
            this.groupBoxStaticIP.Text = "ETH2 IP-Adressen";
            // 
            // tableLayoutPanelStaticIP
            // 
            this.tableLayoutPanelStaticIP.ColumnCount = 2;
            this.tableLayoutPanelStaticIP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.tableLayoutPanelStaticIP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.tableLayoutPanelStaticIP.Controls.Add(this.labelIPAddress, 0, 0);
            this.tableLayoutPanelStaticIP.Controls.Add(this.labelSubnetMask, 0, 1);
            this.tableLayoutPanelStaticIP.Controls.Add(this.labelDefaultGateway, 0, 2);
            this.tableLayoutPanelStaticIP.Controls.Add(this.textBoxDefaultGateway, 1, 2);
            this.tableLayoutPanelStaticIP.Controls.Add(this.textBoxSubnetMask, 1, 1);
            this.tableLayoutPanelStaticIP.Controls.Add(this.textBoxIPAddress, 1, 0);
            this.tableLayoutPanelStaticIP.Location = new Point(6, 19);
            this.tableLayoutPanelStaticIP.Name = "tableLayoutPanelStaticIP";
            this.tableLayoutPanelStaticIP.RowCount = 3;
            this.tableLayoutPanelStaticIP.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanelStaticIP.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanelStaticIP.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanelStaticIP.Size = new Size(288, 84);
            this.tableLayoutPanelStaticIP.TabIndex = 0;
            this.tableLayoutPanelStaticIP.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelIPAddress.Text = "IP-Adresse:";
            this.labelIPAddress.TextAlign = ContentAlignment.MiddleRight;
            this.labelIPAddress.TabIndex = 3;
            this.labelIPAddress.Name = "labelIPAddress";
            // 
            // labelSubnetMask
            // 
            this.labelSubnetMask.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSubnetMask.Text = "Subnetzmaske:";
            this.labelSubnetMask.TextAlign = ContentAlignment.MiddleRight;
            this.labelSubnetMask.TabIndex = 4;
            this.labelSubnetMask.Name = "labelSubnetMask";
            // 
            // labelDefaultGateway
            // 
            this.labelDefaultGateway.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelDefaultGateway.Text = "Standardgateway:";
            this.labelDefaultGateway.TextAlign = ContentAlignment.MiddleRight;
            this.labelDefaultGateway.TabIndex = 5;
            this.labelDefaultGateway.Name = "labelDefaultGateway";
            // 
            // textBoxDefaultGateway
            // 
            this.textBoxDefaultGateway.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDefaultGateway.TabIndex = 2;
            this.textBoxDefaultGateway.Name = "textBoxDefaultGateway";
            // 
            // textBoxSubnetMask
            // 
            this.textBoxSubnetMask.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSubnetMask.TabIndex = 1;
            this.textBoxSubnetMask.Name = "textBoxSubnetMask";
            // 
            // textBoxIPAddress
            // 
            this.textBoxIPAddress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxIPAddress.TabIndex = 0;
            this.textBoxIPAddress.Name = "textBoxIPAddress";
            // 
            // UC_Static_IP_Addresses
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxStaticIP);
            this.Name = "UC_Static_IP_Addresses";
            this.Size = new Size(306, 116);
            this.groupBoxStaticIP.ResumeLayout(false);
            this.tableLayoutPanelStaticIP.ResumeLayout(false);
            this.tableLayoutPanelStaticIP.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
