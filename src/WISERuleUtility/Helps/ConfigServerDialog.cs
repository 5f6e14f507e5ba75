/*
 * Shows and edits the network settings of one module found by the UDP broadcast search, through
 * the native USearch wrappers in UdpHelper. A caller passes the module's index to SetProject,
 * which reads the module's name, alias, IP, mask, gateway, MAC and DHCP flag with
 * USearch_GetModuleInfo and fills the form. On OK, Apply and Proc_ConfigureDevice check the IP
 * text and send the edited IP, mask and gateway back with USearch_ConfigModule for the same index.
 * The stored MAC, alias and DHCP flag go back with them. The dialog closes on OK only when that
 * call returns 0; otherwise it stays open after an error box.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WISERuleUtility.PluginCore.Localization;
using PowerMeterUtility.Helps;

namespace WISERuleUtility.Helps
{
	public class ConfigServerDialog : Form
	{
		/// <summary>
		/// Cleared when a module's data loads and set by Apply before the reserved-address check
		/// and the native call, so it is true after any attempt with a non-empty IP, whether or not
		/// it succeeded.
		/// </summary>
		private bool propertiesChanged;
		private string alias;
		private string dhcpStr;
		private TextBox deviceNameTextBox;
		private TextBox gatewayTextBox;
		private Label gatewayLabel;
		private TextBox maskTextBox;
		private Label maskLabel;
		private TextBox ipTextBox;
		private Label ipLabel;
		private Label deviceNameLabel;
		private Button btnCancel;
		private Button btnOK;
		private TextBox macTextBox;
		private Label macLabel;
		/// <summary>
		/// Index into the latest broadcast result, from 1 to USearch_GetCount(); a new search
		/// before OK can make it point at another module.
		/// </summary>
		private int udpSelectedIndex = 0;
		private System.ComponentModel.IContainer components = null;

		#region 自定義區塊
		public ConfigServerDialog()
		{
			InitializeComponent();
			// Must run after InitializeComponent, since it overwrites the texts of controls
			// created there.
			InitializeLocalization();
		}

		private void InitializeLocalization()
		{
			this.Text = TextHelper.GetString("ConfigureDevice");
			this.deviceNameLabel.Text = TextHelper.GetString("DeviceName") + ":";
			this.ipLabel.Text = TextHelper.GetString("IPAddress") + ":";
			this.maskLabel.Text = TextHelper.GetString("SubnetMask") + ":";
			this.gatewayLabel.Text = TextHelper.GetString("Gateway") + ":";
			this.macLabel.Text = TextHelper.GetString("MacAddress") + ":";
			this.btnCancel.Text = TextHelper.GetString("Cancel");
			this.btnOK.Text = TextHelper.GetString("Ok");
		}

		public bool PropertiesChanged
		{
			get { return propertiesChanged; }
			protected set { propertiesChanged = value; }
		}
		#endregion

		public void SetProject(int idx)
		{
			udpSelectedIndex = idx;
			BuildDisplay();
		}

		protected virtual void BuildDisplay()
		{
			int iDHCP = 0;
			// Each capacity sets how many characters the native call may write into that buffer.
			StringBuilder sbDevice_name = new StringBuilder(30);
			StringBuilder sbAlias = new StringBuilder(30);
			StringBuilder sbIP = new StringBuilder(20);
			StringBuilder sbMask = new StringBuilder(20);
			StringBuilder sbGate = new StringBuilder(20);
			StringBuilder sbMac = new StringBuilder(20);

			int iData = UdpHelper.USearch_GetModuleInfo(udpSelectedIndex, sbDevice_name, sbAlias,
			   sbIP, sbMask, sbGate, sbMac, ref iDHCP);
			// A negative result means the index matched no module in the latest search.
			if (iData < 0)
			{
				string sResultMsg = TextHelper.GetString("DeviceNotFound");
				System.Windows.Forms.MessageBox.Show(this, sResultMsg, "Error Message", MessageBoxButtons.OK);
				// Closing the form before it is shown would dispose it, and the caller's ShowDialog
				// would throw, so it closes as soon as it loads.
				this.Load += (sender, e) => this.Close();
			}
			else
			{
				string sDevice_name = sbDevice_name.ToString();
				string sAlias = sbAlias.ToString();
				string sIP = sbIP.ToString();
				string sMask = sbMask.ToString();
				string sGate = sbGate.ToString();
				string sMac = sbMac.ToString();

				// No control shows the DHCP mode, so it is kept as "ON"/"OFF" and sent back
				// unchanged by Proc_ConfigureDevice.
				dhcpStr = (iDHCP == 1) ? "ON" : "OFF";

				deviceNameTextBox.Text = sDevice_name;
				alias = sAlias;
				ipTextBox.Text = sIP;
				maskTextBox.Text = sMask;
				gatewayTextBox.Text = sGate;
				macTextBox.Text = sMac;
				propertiesChanged = false;
				// Gives Cancel the initial focus.
				this.btnCancel.Select();
			}
		}

		private bool Proc_ConfigureDevice()
		{
			bool success = false;
			this.ipTextBox.Text = this.ipTextBox.Text.Trim();

			if (this.ipTextBox.Text.EndsWith(".255") || this.ipTextBox.Text.EndsWith(".0"))
			{
				string caption = TextHelper.GetString("ErrorDialog");
				string message = string.Format(TextHelper.GetString("ReservedIpAddresses"), this.ipTextBox.Text);
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

				return false;
			}

			StringBuilder sDevice_name, sAlias, sIP, sMask, sGate, sMac;
			sDevice_name = new StringBuilder(this.deviceNameTextBox.Text);
			sAlias = new StringBuilder(this.alias);
			sIP = new StringBuilder(this.ipTextBox.Text);
			sMask = new StringBuilder(this.maskTextBox.Text);
			sGate = new StringBuilder(this.gatewayTextBox.Text);
			sMac = new StringBuilder(this.macTextBox.Text);

			int dhcp;
			dhcp = (this.dhcpStr == "ON") ? 1 : 0;

			int iReturn;
            // The alias comes from the value read in BuildDisplay, not from a text box; 0 means
            // success and any other code is shown in the error message.
            iReturn = UdpHelper.USearch_ConfigModule(udpSelectedIndex, sIP, sMask, sGate, sMac, dhcp, sAlias);
			if (iReturn != 0)
			{
				string caption = TextHelper.GetString("ErrorDialog");
				string message = string.Format(TextHelper.GetString("ConfigModuleFailed"), iReturn.ToString());
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				string caption = TextHelper.GetString("InfoDialog");
				string message = TextHelper.GetString("ConfigModuleOK");
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

				success = true;
			}

			return success;
		}

		private bool Apply()
		{
			this.ipTextBox.Text = this.ipTextBox.Text.Trim();
			// Trim is written back to the box, so an IP of only spaces counts as empty.
			if (String.IsNullOrEmpty(this.ipTextBox.Text))
			{
				string message = TextHelper.GetString("NameIsEmpty");
				string caption = TextHelper.GetString("ErrorDialog");
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			propertiesChanged = true;
			return Proc_ConfigureDevice();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (Apply())
			{
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The texts set here are replaced by InitializeLocalization and, when the module is found,
		/// by BuildDisplay; the device name and MAC boxes are read-only, leaving IP, mask and
		/// gateway editable.
		/// </summary>
		private void InitializeComponent()
		{
			this.deviceNameTextBox = new TextBox();
			this.gatewayTextBox = new TextBox();
			this.gatewayLabel = new Label();
			this.maskTextBox = new TextBox();
			this.maskLabel = new Label();
			this.ipTextBox = new TextBox();
			this.ipLabel = new Label();
			this.deviceNameLabel = new Label();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			this.macTextBox = new TextBox();
			this.macLabel = new Label();
			this.SuspendLayout();
			// 
			// deviceNameTextBox
			// 
			this.deviceNameTextBox.BackColor = Color.Beige;
			this.deviceNameTextBox.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.deviceNameTextBox.Location = new Point(140, 14);
			this.deviceNameTextBox.Name = "deviceNameTextBox";
			this.deviceNameTextBox.ReadOnly = true;
			this.deviceNameTextBox.Size = new Size(199, 26);
			this.deviceNameTextBox.TabIndex = 13;
			this.deviceNameTextBox.Text = "PM-2133";
			// 
			// gatewayTextBox
			// 
			this.gatewayTextBox.BackColor = SystemColors.Window;
			this.gatewayTextBox.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.gatewayTextBox.Location = new Point(140, 178);
			this.gatewayTextBox.Name = "gatewayTextBox";
			this.gatewayTextBox.Size = new Size(199, 26);
			this.gatewayTextBox.TabIndex = 16;
			// 
			// gatewayLabel
			// 
			this.gatewayLabel.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.gatewayLabel.Location = new Point(14, 181);
			this.gatewayLabel.Name = "gatewayLabel";
			this.gatewayLabel.Size = new Size(120, 18);
			this.gatewayLabel.TabIndex = 7;
			this.gatewayLabel.Text = "Gateway:";
			this.gatewayLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// maskTextBox
			// 
			this.maskTextBox.BackColor = SystemColors.Window;
			this.maskTextBox.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.maskTextBox.Location = new Point(140, 137);
			this.maskTextBox.Name = "maskTextBox";
			this.maskTextBox.Size = new Size(199, 26);
			this.maskTextBox.TabIndex = 14;
			this.maskTextBox.Text = "255.255.0.0";
			// 
			// maskLabel
			// 
			this.maskLabel.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.maskLabel.Location = new Point(14, 140);
			this.maskLabel.Name = "maskLabel";
			this.maskLabel.Size = new Size(120, 18);
			this.maskLabel.TabIndex = 8;
			this.maskLabel.Text = "Subnet Mask:";
			this.maskLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// ipTextBox
			// 
			this.ipTextBox.BackColor = SystemColors.Window;
			this.ipTextBox.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ipTextBox.Location = new Point(140, 96);
			this.ipTextBox.Name = "ipTextBox";
			this.ipTextBox.Size = new Size(199, 26);
			this.ipTextBox.TabIndex = 15;
			this.ipTextBox.Text = "192.168.255.1";
			// 
			// ipLabel
			// 
			this.ipLabel.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ipLabel.Location = new Point(14, 99);
			this.ipLabel.Name = "ipLabel";
			this.ipLabel.Size = new Size(120, 18);
			this.ipLabel.TabIndex = 9;
			this.ipLabel.Text = "IP Address:";
			this.ipLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// deviceNameLabel
			// 
			this.deviceNameLabel.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.deviceNameLabel.Location = new Point(14, 17);
			this.deviceNameLabel.Name = "deviceNameLabel";
			this.deviceNameLabel.Size = new Size(120, 18);
			this.deviceNameLabel.TabIndex = 11;
			this.deviceNameLabel.Text = "Device Name:";
			this.deviceNameLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new Point(184, 229);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(107, 31);
			this.btnCancel.TabIndex = 31;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new Point(60, 229);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(107, 31);
			this.btnOK.TabIndex = 30;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// macTextBox
			// 
			this.macTextBox.BackColor = Color.Beige;
			this.macTextBox.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.macTextBox.Location = new Point(140, 55);
			this.macTextBox.Name = "macTextBox";
			this.macTextBox.ReadOnly = true;
			this.macTextBox.Size = new Size(199, 26);
			this.macTextBox.TabIndex = 28;
			this.macTextBox.Text = "00-16-F4-B2-C3-90";
			// 
			// macLabel
			// 
			this.macLabel.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.macLabel.Location = new Point(14, 58);
			this.macLabel.Name = "macLabel";
			this.macLabel.Size = new Size(120, 18);
			this.macLabel.TabIndex = 23;
			this.macLabel.Text = "MAC Address:";
			this.macLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// ConfigServerDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(355, 272);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.macTextBox);
			this.Controls.Add(this.macLabel);
			this.Controls.Add(this.deviceNameTextBox);
			this.Controls.Add(this.gatewayTextBox);
			this.Controls.Add(this.gatewayLabel);
			this.Controls.Add(this.maskTextBox);
			this.Controls.Add(this.maskLabel);
			this.Controls.Add(this.ipTextBox);
			this.Controls.Add(this.ipLabel);
			this.Controls.Add(this.deviceNameLabel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigServerDialog";
			this.ShowIcon = false;
			this.Text = "Configure Server";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
