/*
 * Main window with one button: the button shows the search dialog modally, and if a module was
 * chosen there, its name and IP are written into a label. All visible texts come from TextHelper,
 * whose locale the constructor switches to zh_TW under a zh-TW UI culture. It never switches the
 * locale back to en_US. InitializeComponent first sets the English defaults, and
 * InitializeLocalization then replaces them.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using WISERuleUtility.PluginCore.Localization;

namespace WISERuleUtility
{
    /// <summary>
    /// Main window. It opens the search dialog and shows the module that was chosen there.
    /// </summary>
    public class MainForm : Form
    {
        private Button btn_communication;
        private Label label_selectedDevice;
        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            // The locale is a static of TextHelper, so it is chosen here, before any text is read.
            if (CultureInfo.CurrentUICulture.Name == "zh-TW")
                new TextHelper().Localization = LocaleVersion.zh_TW;
            InitializeComponent();
            // This has to run after InitializeComponent, because before that the button field is
            // still null. It also replaces the English texts that InitializeComponent sets.
            InitializeLocalization();
        }

        /// <summary>
        /// This sets only the title and the button. The label stays empty until a module is chosen.
        /// </summary>
        private void InitializeLocalization()
        {
            this.Text = TextHelper.GetString("SelectAnOperation");
            this.btn_communication.Text = TextHelper.GetString("CommunicationInterfaceSetting");
        }

        private void btn_communication_Click(object sender, EventArgs e)
        {
            // The dialog's SelectName and SelectIP are read inside the using block, before the
            // dialog is disposed.
            using (UdpSearchDialog dialog = new UdpSearchDialog())
            {
                dialog.ShowDialog();
                // SelectIP stays null when the dialog is cancelled or closed.
                if (dialog.SelectIP != null)
                {
                    this.label_selectedDevice.Text = TextHelper.GetString("DeviceName") + ": " + dialog.SelectName
                        + "    " + TextHelper.GetString("IPAddress") + ": " + dialog.SelectIP;
                }
            }
        }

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
            this.btn_communication = new Button();
            this.label_selectedDevice = new Label();
            this.SuspendLayout();
            // 
            // btn_communication
            // 
            this.btn_communication.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_communication.Location = new Point(12, 12);
            this.btn_communication.Name = "btn_communication";
            this.btn_communication.Size = new Size(300, 36);
            this.btn_communication.TabIndex = 0;
            this.btn_communication.Text = "Communication Interface Setting";
            this.btn_communication.UseVisualStyleBackColor = true;
            this.btn_communication.Click += new EventHandler(this.btn_communication_Click);
            // 
            // label_selectedDevice
            // 
            this.label_selectedDevice.AutoSize = true;
            this.label_selectedDevice.Font = new Font("Tahoma", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_selectedDevice.Location = new Point(12, 62);
            this.label_selectedDevice.Name = "label_selectedDevice";
            this.label_selectedDevice.Size = new Size(0, 18);
            this.label_selectedDevice.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(520, 100);
            this.Controls.Add(this.label_selectedDevice);
            this.Controls.Add(this.btn_communication);
            this.Name = "MainForm";
            this.Text = "Select an operation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
