namespace HostPC
{
    partial class HostMain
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
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslConnectedState = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbControl = new System.Windows.Forms.TabControl();
            this.tpMotor1 = new System.Windows.Forms.TabPage();
            this.tbx_ThresDistance_M1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbx_FEncoderResolution_M1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbx_GrabStep_M1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbx_ZhouChang_M1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tpMotor2 = new System.Windows.Forms.TabPage();
            this.tbx_ThresDistance_M2 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbx_FEncoderResolution_M2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbx_GrabStep_M2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbx_ZhouChang_M2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbxCompensateMode = new System.Windows.Forms.ComboBox();
            this.cbx_AutoConnect = new System.Windows.Forms.CheckBox();
            this.tbxPort = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisConnect = new System.Windows.Forms.Button();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.btnLightControl_Motor01 = new System.Windows.Forms.Button();
            this.btnSaveParams_Motor01 = new System.Windows.Forms.Button();
            this.btnResetCount_Motor01 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbxActCurrentNum_Motor01 = new System.Windows.Forms.TextBox();
            this.tbxActGrabNum_Motor01 = new System.Windows.Forms.TextBox();
            this.lblActStepDist_Motor01 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnLightControl_Motor02 = new System.Windows.Forms.Button();
            this.btnSaveParams_Motor02 = new System.Windows.Forms.Button();
            this.btnResetCount_Motor02 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxActCurrentNum_Motor02 = new System.Windows.Forms.TextBox();
            this.tbxActGrabNum_Motor02 = new System.Windows.Forms.TextBox();
            this.lblActStepDist_Motor02 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxInfo = new System.Windows.Forms.TextBox();
            this.TimerUpd = new System.Windows.Forms.Timer(this.components);
            this.T_ReadPLC = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbControl.SuspendLayout();
            this.tpMotor1.SuspendLayout();
            this.tpMotor2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslConnectedState});
            this.statusStrip1.Location = new System.Drawing.Point(0, 689);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(909, 22);
            this.statusStrip1.TabIndex = 57;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslConnectedState
            // 
            this.tsslConnectedState.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.tsslConnectedState.Name = "tsslConnectedState";
            this.tsslConnectedState.Size = new System.Drawing.Size(56, 17);
            this.tsslConnectedState.Text = "连接状态";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbControl);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(267, 689);
            this.panel1.TabIndex = 58;
            // 
            // tbControl
            // 
            this.tbControl.Controls.Add(this.tpMotor1);
            this.tbControl.Controls.Add(this.tpMotor2);
            this.tbControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbControl.Location = new System.Drawing.Point(0, 0);
            this.tbControl.Name = "tbControl";
            this.tbControl.SelectedIndex = 0;
            this.tbControl.Size = new System.Drawing.Size(267, 386);
            this.tbControl.TabIndex = 1;
            // 
            // tpMotor1
            // 
            this.tpMotor1.Controls.Add(this.tbx_ThresDistance_M1);
            this.tpMotor1.Controls.Add(this.label7);
            this.tpMotor1.Controls.Add(this.tbx_FEncoderResolution_M1);
            this.tpMotor1.Controls.Add(this.label6);
            this.tpMotor1.Controls.Add(this.tbx_GrabStep_M1);
            this.tpMotor1.Controls.Add(this.label4);
            this.tpMotor1.Controls.Add(this.tbx_ZhouChang_M1);
            this.tpMotor1.Controls.Add(this.label3);
            this.tpMotor1.Location = new System.Drawing.Point(4, 22);
            this.tpMotor1.Name = "tpMotor1";
            this.tpMotor1.Padding = new System.Windows.Forms.Padding(3);
            this.tpMotor1.Size = new System.Drawing.Size(259, 360);
            this.tpMotor1.TabIndex = 0;
            this.tpMotor1.Text = "电机一";
            this.tpMotor1.UseVisualStyleBackColor = true;
            // 
            // tbx_ThresDistance_M1
            // 
            this.tbx_ThresDistance_M1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_ThresDistance_M1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_ThresDistance_M1.Location = new System.Drawing.Point(3, 145);
            this.tbx_ThresDistance_M1.Name = "tbx_ThresDistance_M1";
            this.tbx_ThresDistance_M1.Size = new System.Drawing.Size(253, 26);
            this.tbx_ThresDistance_M1.TabIndex = 7;
            this.tbx_ThresDistance_M1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_ThresDistance_M1_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(3, 129);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 16);
            this.label7.TabIndex = 6;
            this.label7.Text = "补偿阈值：";
            // 
            // tbx_FEncoderResolution_M1
            // 
            this.tbx_FEncoderResolution_M1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_FEncoderResolution_M1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_FEncoderResolution_M1.Location = new System.Drawing.Point(3, 103);
            this.tbx_FEncoderResolution_M1.Name = "tbx_FEncoderResolution_M1";
            this.tbx_FEncoderResolution_M1.Size = new System.Drawing.Size(253, 26);
            this.tbx_FEncoderResolution_M1.TabIndex = 5;
            this.tbx_FEncoderResolution_M1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_FEncoderResolution_M1_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(3, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 16);
            this.label6.TabIndex = 4;
            this.label6.Text = "编码器分辨率：";
            // 
            // tbx_GrabStep_M1
            // 
            this.tbx_GrabStep_M1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_GrabStep_M1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_GrabStep_M1.Location = new System.Drawing.Point(3, 61);
            this.tbx_GrabStep_M1.Name = "tbx_GrabStep_M1";
            this.tbx_GrabStep_M1.Size = new System.Drawing.Size(253, 26);
            this.tbx_GrabStep_M1.TabIndex = 3;
            this.tbx_GrabStep_M1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_GrabStep_M1_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(3, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "步长：";
            // 
            // tbx_ZhouChang_M1
            // 
            this.tbx_ZhouChang_M1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_ZhouChang_M1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_ZhouChang_M1.Location = new System.Drawing.Point(3, 19);
            this.tbx_ZhouChang_M1.Name = "tbx_ZhouChang_M1";
            this.tbx_ZhouChang_M1.Size = new System.Drawing.Size(253, 26);
            this.tbx_ZhouChang_M1.TabIndex = 1;
            this.tbx_ZhouChang_M1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_ZhouChang_M1_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "轮子周长：";
            // 
            // tpMotor2
            // 
            this.tpMotor2.Controls.Add(this.tbx_ThresDistance_M2);
            this.tpMotor2.Controls.Add(this.label8);
            this.tpMotor2.Controls.Add(this.tbx_FEncoderResolution_M2);
            this.tpMotor2.Controls.Add(this.label12);
            this.tpMotor2.Controls.Add(this.tbx_GrabStep_M2);
            this.tpMotor2.Controls.Add(this.label13);
            this.tpMotor2.Controls.Add(this.tbx_ZhouChang_M2);
            this.tpMotor2.Controls.Add(this.label14);
            this.tpMotor2.Location = new System.Drawing.Point(4, 22);
            this.tpMotor2.Name = "tpMotor2";
            this.tpMotor2.Padding = new System.Windows.Forms.Padding(3);
            this.tpMotor2.Size = new System.Drawing.Size(259, 360);
            this.tpMotor2.TabIndex = 1;
            this.tpMotor2.Text = "电机二";
            this.tpMotor2.UseVisualStyleBackColor = true;
            // 
            // tbx_ThresDistance_M2
            // 
            this.tbx_ThresDistance_M2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_ThresDistance_M2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_ThresDistance_M2.Location = new System.Drawing.Point(3, 145);
            this.tbx_ThresDistance_M2.Name = "tbx_ThresDistance_M2";
            this.tbx_ThresDistance_M2.Size = new System.Drawing.Size(253, 26);
            this.tbx_ThresDistance_M2.TabIndex = 15;
            this.tbx_ThresDistance_M2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_ThresDistance_M2_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(3, 129);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 16);
            this.label8.TabIndex = 14;
            this.label8.Text = "补偿阈值：";
            // 
            // tbx_FEncoderResolution_M2
            // 
            this.tbx_FEncoderResolution_M2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_FEncoderResolution_M2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_FEncoderResolution_M2.Location = new System.Drawing.Point(3, 103);
            this.tbx_FEncoderResolution_M2.Name = "tbx_FEncoderResolution_M2";
            this.tbx_FEncoderResolution_M2.Size = new System.Drawing.Size(253, 26);
            this.tbx_FEncoderResolution_M2.TabIndex = 13;
            this.tbx_FEncoderResolution_M2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_FEncoderResolution_M2_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(3, 87);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(127, 16);
            this.label12.TabIndex = 12;
            this.label12.Text = "编码器分辨率：";
            // 
            // tbx_GrabStep_M2
            // 
            this.tbx_GrabStep_M2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_GrabStep_M2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_GrabStep_M2.Location = new System.Drawing.Point(3, 61);
            this.tbx_GrabStep_M2.Name = "tbx_GrabStep_M2";
            this.tbx_GrabStep_M2.Size = new System.Drawing.Size(253, 26);
            this.tbx_GrabStep_M2.TabIndex = 11;
            this.tbx_GrabStep_M2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_GrabStep_M2_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(3, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 16);
            this.label13.TabIndex = 10;
            this.label13.Text = "步长：";
            // 
            // tbx_ZhouChang_M2
            // 
            this.tbx_ZhouChang_M2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbx_ZhouChang_M2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbx_ZhouChang_M2.Location = new System.Drawing.Point(3, 19);
            this.tbx_ZhouChang_M2.Name = "tbx_ZhouChang_M2";
            this.tbx_ZhouChang_M2.Size = new System.Drawing.Size(253, 26);
            this.tbx_ZhouChang_M2.TabIndex = 9;
            this.tbx_ZhouChang_M2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_ZhouChang_M2_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 16);
            this.label14.TabIndex = 8;
            this.label14.Text = "轮子周长：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cbxCompensateMode);
            this.groupBox1.Controls.Add(this.cbx_AutoConnect);
            this.groupBox1.Controls.Add(this.tbxPort);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.btnConnect);
            this.groupBox1.Controls.Add(this.btnDisConnect);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(0, 386);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(267, 303);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(24, 195);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 16);
            this.label16.TabIndex = 98;
            this.label16.Text = "补偿方式：";
            // 
            // cbxCompensateMode
            // 
            this.cbxCompensateMode.FormattingEnabled = true;
            this.cbxCompensateMode.Items.AddRange(new object[] {
            "正补偿",
            "反补偿"});
            this.cbxCompensateMode.Location = new System.Drawing.Point(23, 214);
            this.cbxCompensateMode.Name = "cbxCompensateMode";
            this.cbxCompensateMode.Size = new System.Drawing.Size(206, 27);
            this.cbxCompensateMode.TabIndex = 97;
            this.cbxCompensateMode.SelectedValueChanged += new System.EventHandler(this.cbxCompensateMode_SelectedValueChanged);
            // 
            // cbx_AutoConnect
            // 
            this.cbx_AutoConnect.AutoSize = true;
            this.cbx_AutoConnect.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbx_AutoConnect.Location = new System.Drawing.Point(23, 92);
            this.cbx_AutoConnect.Name = "cbx_AutoConnect";
            this.cbx_AutoConnect.Size = new System.Drawing.Size(123, 20);
            this.cbx_AutoConnect.TabIndex = 96;
            this.cbx_AutoConnect.Text = "开机自动连接";
            this.cbx_AutoConnect.UseVisualStyleBackColor = true;
            this.cbx_AutoConnect.CheckedChanged += new System.EventHandler(this.cbx_AutoConnect_CheckedChanged);
            // 
            // tbxPort
            // 
            this.tbxPort.Location = new System.Drawing.Point(23, 57);
            this.tbxPort.Name = "tbxPort";
            this.tbxPort.Size = new System.Drawing.Size(206, 29);
            this.tbxPort.TabIndex = 95;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(24, 38);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(76, 16);
            this.label15.TabIndex = 94;
            this.label15.Text = "端口号：";
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConnect.Location = new System.Drawing.Point(23, 129);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 40);
            this.btnConnect.TabIndex = 91;
            this.btnConnect.Text = "连接";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click_1);
            // 
            // btnDisConnect
            // 
            this.btnDisConnect.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDisConnect.Location = new System.Drawing.Point(129, 129);
            this.btnDisConnect.Name = "btnDisConnect";
            this.btnDisConnect.Size = new System.Drawing.Size(100, 40);
            this.btnDisConnect.TabIndex = 92;
            this.btnDisConnect.Text = "断开";
            this.btnDisConnect.UseVisualStyleBackColor = true;
            this.btnDisConnect.Click += new System.EventHandler(this.btnDisConnect_Click_1);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.btnLightControl_Motor01);
            this.gb1.Controls.Add(this.btnSaveParams_Motor01);
            this.gb1.Controls.Add(this.btnResetCount_Motor01);
            this.gb1.Controls.Add(this.label10);
            this.gb1.Controls.Add(this.label11);
            this.gb1.Controls.Add(this.tbxActCurrentNum_Motor01);
            this.gb1.Controls.Add(this.tbxActGrabNum_Motor01);
            this.gb1.Controls.Add(this.lblActStepDist_Motor01);
            this.gb1.Controls.Add(this.label9);
            this.gb1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gb1.Location = new System.Drawing.Point(267, 0);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(642, 230);
            this.gb1.TabIndex = 93;
            this.gb1.TabStop = false;
            this.gb1.Text = "电机一";
            // 
            // btnLightControl_Motor01
            // 
            this.btnLightControl_Motor01.Location = new System.Drawing.Point(412, 84);
            this.btnLightControl_Motor01.Name = "btnLightControl_Motor01";
            this.btnLightControl_Motor01.Size = new System.Drawing.Size(200, 60);
            this.btnLightControl_Motor01.TabIndex = 95;
            this.btnLightControl_Motor01.Text = "光源亮";
            this.btnLightControl_Motor01.UseVisualStyleBackColor = true;
            this.btnLightControl_Motor01.Click += new System.EventHandler(this.btnLightControl_Motor01_Click);
            // 
            // btnSaveParams_Motor01
            // 
            this.btnSaveParams_Motor01.Location = new System.Drawing.Point(412, 149);
            this.btnSaveParams_Motor01.Name = "btnSaveParams_Motor01";
            this.btnSaveParams_Motor01.Size = new System.Drawing.Size(200, 60);
            this.btnSaveParams_Motor01.TabIndex = 94;
            this.btnSaveParams_Motor01.Text = "保存参数";
            this.btnSaveParams_Motor01.UseVisualStyleBackColor = true;
            this.btnSaveParams_Motor01.Click += new System.EventHandler(this.btnSaveParams_Motor01_Click);
            // 
            // btnResetCount_Motor01
            // 
            this.btnResetCount_Motor01.Location = new System.Drawing.Point(412, 21);
            this.btnResetCount_Motor01.Name = "btnResetCount_Motor01";
            this.btnResetCount_Motor01.Size = new System.Drawing.Size(200, 60);
            this.btnResetCount_Motor01.TabIndex = 93;
            this.btnResetCount_Motor01.Text = "计数复位";
            this.btnResetCount_Motor01.UseVisualStyleBackColor = true;
            this.btnResetCount_Motor01.Click += new System.EventHandler(this.btnResetCount_Motor01_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(18, 166);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(93, 16);
            this.label10.TabIndex = 92;
            this.label10.Text = "当前计数值";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(18, 107);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(93, 16);
            this.label11.TabIndex = 91;
            this.label11.Text = "拍照脉冲数";
            // 
            // tbxActCurrentNum_Motor01
            // 
            this.tbxActCurrentNum_Motor01.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxActCurrentNum_Motor01.Location = new System.Drawing.Point(180, 156);
            this.tbxActCurrentNum_Motor01.Name = "tbxActCurrentNum_Motor01";
            this.tbxActCurrentNum_Motor01.ReadOnly = true;
            this.tbxActCurrentNum_Motor01.Size = new System.Drawing.Size(160, 26);
            this.tbxActCurrentNum_Motor01.TabIndex = 90;
            // 
            // tbxActGrabNum_Motor01
            // 
            this.tbxActGrabNum_Motor01.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxActGrabNum_Motor01.Location = new System.Drawing.Point(180, 97);
            this.tbxActGrabNum_Motor01.Name = "tbxActGrabNum_Motor01";
            this.tbxActGrabNum_Motor01.ReadOnly = true;
            this.tbxActGrabNum_Motor01.Size = new System.Drawing.Size(160, 26);
            this.tbxActGrabNum_Motor01.TabIndex = 89;
            // 
            // lblActStepDist_Motor01
            // 
            this.lblActStepDist_Motor01.AutoSize = true;
            this.lblActStepDist_Motor01.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblActStepDist_Motor01.Location = new System.Drawing.Point(177, 48);
            this.lblActStepDist_Motor01.Name = "lblActStepDist_Motor01";
            this.lblActStepDist_Motor01.Size = new System.Drawing.Size(17, 16);
            this.lblActStepDist_Motor01.TabIndex = 88;
            this.lblActStepDist_Motor01.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(18, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 16);
            this.label9.TabIndex = 87;
            this.label9.Text = "实时步长";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnLightControl_Motor02);
            this.groupBox2.Controls.Add(this.btnSaveParams_Motor02);
            this.groupBox2.Controls.Add(this.btnResetCount_Motor02);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbxActCurrentNum_Motor02);
            this.groupBox2.Controls.Add(this.tbxActGrabNum_Motor02);
            this.groupBox2.Controls.Add(this.lblActStepDist_Motor02);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox2.Location = new System.Drawing.Point(267, 230);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(642, 230);
            this.groupBox2.TabIndex = 98;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "电机二";
            // 
            // btnLightControl_Motor02
            // 
            this.btnLightControl_Motor02.Location = new System.Drawing.Point(412, 84);
            this.btnLightControl_Motor02.Name = "btnLightControl_Motor02";
            this.btnLightControl_Motor02.Size = new System.Drawing.Size(200, 60);
            this.btnLightControl_Motor02.TabIndex = 95;
            this.btnLightControl_Motor02.Text = "光源亮";
            this.btnLightControl_Motor02.UseVisualStyleBackColor = true;
            this.btnLightControl_Motor02.Click += new System.EventHandler(this.btnLightControl_Motor02_Click);
            // 
            // btnSaveParams_Motor02
            // 
            this.btnSaveParams_Motor02.Location = new System.Drawing.Point(412, 149);
            this.btnSaveParams_Motor02.Name = "btnSaveParams_Motor02";
            this.btnSaveParams_Motor02.Size = new System.Drawing.Size(200, 60);
            this.btnSaveParams_Motor02.TabIndex = 94;
            this.btnSaveParams_Motor02.Text = "保存参数";
            this.btnSaveParams_Motor02.UseVisualStyleBackColor = true;
            this.btnSaveParams_Motor02.Click += new System.EventHandler(this.btnSaveParams_Motor02_Click);
            // 
            // btnResetCount_Motor02
            // 
            this.btnResetCount_Motor02.Location = new System.Drawing.Point(412, 21);
            this.btnResetCount_Motor02.Name = "btnResetCount_Motor02";
            this.btnResetCount_Motor02.Size = new System.Drawing.Size(200, 60);
            this.btnResetCount_Motor02.TabIndex = 93;
            this.btnResetCount_Motor02.Text = "计数复位";
            this.btnResetCount_Motor02.UseVisualStyleBackColor = true;
            this.btnResetCount_Motor02.Click += new System.EventHandler(this.btnResetCount_Motor02_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(18, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 92;
            this.label1.Text = "当前计数值";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(18, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 16);
            this.label2.TabIndex = 91;
            this.label2.Text = "拍照脉冲数";
            // 
            // tbxActCurrentNum_Motor02
            // 
            this.tbxActCurrentNum_Motor02.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxActCurrentNum_Motor02.Location = new System.Drawing.Point(180, 156);
            this.tbxActCurrentNum_Motor02.Name = "tbxActCurrentNum_Motor02";
            this.tbxActCurrentNum_Motor02.ReadOnly = true;
            this.tbxActCurrentNum_Motor02.Size = new System.Drawing.Size(160, 26);
            this.tbxActCurrentNum_Motor02.TabIndex = 90;
            // 
            // tbxActGrabNum_Motor02
            // 
            this.tbxActGrabNum_Motor02.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxActGrabNum_Motor02.Location = new System.Drawing.Point(180, 97);
            this.tbxActGrabNum_Motor02.Name = "tbxActGrabNum_Motor02";
            this.tbxActGrabNum_Motor02.ReadOnly = true;
            this.tbxActGrabNum_Motor02.Size = new System.Drawing.Size(160, 26);
            this.tbxActGrabNum_Motor02.TabIndex = 89;
            // 
            // lblActStepDist_Motor02
            // 
            this.lblActStepDist_Motor02.AutoSize = true;
            this.lblActStepDist_Motor02.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblActStepDist_Motor02.Location = new System.Drawing.Point(177, 48);
            this.lblActStepDist_Motor02.Name = "lblActStepDist_Motor02";
            this.lblActStepDist_Motor02.Size = new System.Drawing.Size(17, 16);
            this.lblActStepDist_Motor02.TabIndex = 88;
            this.lblActStepDist_Motor02.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(18, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 16);
            this.label5.TabIndex = 87;
            this.label5.Text = "实时步长";
            // 
            // tbxInfo
            // 
            this.tbxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxInfo.Location = new System.Drawing.Point(267, 460);
            this.tbxInfo.Multiline = true;
            this.tbxInfo.Name = "tbxInfo";
            this.tbxInfo.ReadOnly = true;
            this.tbxInfo.Size = new System.Drawing.Size(642, 229);
            this.tbxInfo.TabIndex = 99;
            // 
            // TimerUpd
            // 
            this.TimerUpd.Enabled = true;
            this.TimerUpd.Tick += new System.EventHandler(this.TimerUpd_Tick);
            // 
            // T_ReadPLC
            // 
            this.T_ReadPLC.Tick += new System.EventHandler(this.T_ReadPLC_Tick);
            // 
            // HostMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 711);
            this.Controls.Add(this.tbxInfo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.Name = "HostMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HostPC";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HostMain_FormClosed);
            this.Load += new System.EventHandler(this.HostMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tbControl.ResumeLayout(false);
            this.tpMotor1.ResumeLayout(false);
            this.tpMotor1.PerformLayout();
            this.tpMotor2.ResumeLayout(false);
            this.tpMotor2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectedState;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisConnect;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnResetCount_Motor01;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbxActCurrentNum_Motor01;
        private System.Windows.Forms.TextBox tbxActGrabNum_Motor01;
        private System.Windows.Forms.Label lblActStepDist_Motor01;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnLightControl_Motor01;
        private System.Windows.Forms.Button btnSaveParams_Motor01;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnLightControl_Motor02;
        private System.Windows.Forms.Button btnSaveParams_Motor02;
        private System.Windows.Forms.Button btnResetCount_Motor02;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxActCurrentNum_Motor02;
        private System.Windows.Forms.TextBox tbxActGrabNum_Motor02;
        private System.Windows.Forms.Label lblActStepDist_Motor02;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbxInfo;
        private System.Windows.Forms.Timer TimerUpd;
        private System.Windows.Forms.TabControl tbControl;
        private System.Windows.Forms.TabPage tpMotor1;
        private System.Windows.Forms.TabPage tpMotor2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbx_ZhouChang_M1;
        private System.Windows.Forms.TextBox tbx_ThresDistance_M1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbx_FEncoderResolution_M1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbx_GrabStep_M1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbx_ThresDistance_M2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbx_FEncoderResolution_M2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbx_GrabStep_M2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbx_ZhouChang_M2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbxPort;
        private System.Windows.Forms.CheckBox cbx_AutoConnect;
        private System.Windows.Forms.Timer T_ReadPLC;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbxCompensateMode;
    }
}
