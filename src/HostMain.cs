/*
 * Runs a Windows Forms host that drives a controller over Modbus serial through functions exported
 * by DMT.dll, and keeps per-motor settings in Params.xml beside the executable. The constructor
 * loads the settings. HostMain_Load lists the machine's serial ports and may connect at once, then
 * fills the edit boxes. A successful connect enables T_ReadPLC, which now and then reads live step
 * and count registers into _systemParams; TimerUpd copies those strings to the read-only boxes.
 * Operator edits and the public pulse and compensation methods write coils and D registers through
 * ReadAndWrite or the two inner transaction methods. Each caller pauses T_ReadPLC while it talks
 * to the device.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using static HostPC.Params;
using Microsoft.Win32;

namespace HostPC
{
    public partial class HostMain : Form
    {
        /// <summary>
        /// kernel32 imports. HostMain_Load loads DMT.dll by name with LoadLibrary and keeps the
        /// returned handle in hDMTDll.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string dllPath);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool FreeLibrary(IntPtr hDll);
        /// <summary>
        /// DMT.dll imports used for every device access in this form. Each call takes comm_type and
        /// conn_num as its first two arguments, taken from the fields below.
        /// </summary>
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int RequestData(int comm_type, int conn_num, int slave_addr, int func_code, byte[] sendbuf, int sendlen);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ResponseData(int comm_type, int conn_num, ref int slave_addr, ref int func_code, byte[] recvbuf);
        /// <summary>
        /// OpenConnect calls this with the fixed serial settings held in fields further down. A
        /// return of -1 is the only value the form treats as a failed open.
        /// </summary>
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int OpenModbusSerial(int conn_num, int baud_rate, int data_len, char parity, int stop_bits, int modbus_mode);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern void CloseSerial(int conn_num);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int GetLastSerialErr();
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern void ResetSerialErr();
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int OpenModbusTCPSocket(int conn_num, int ipaddr);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern void CloseSocket(int conn_num);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int GetLastSocketErr();
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern void ResetSocketErr();
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ReadSelect(int conn_num, int millisecs);
        /// <summary>
        /// Turns a series name and a device string such as "D2002" or "M1" into a numeric address.
        /// The transaction methods treat -1, -2 and -3 as separate errors and use any other value
        /// as the address.
        /// </summary>
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int DevToAddrW(string series, string device, int qty);
        /// <summary>
        /// The read imports fill data_r with qty values. req and res are 1024-capacity
        /// StringBuilders that the transaction methods create for each call and never read
        /// afterwards.
        /// </summary>
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ReadCoilsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_r, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ReadInputsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_r, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ReadHoldRegsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_r, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ReadHoldRegs32W(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_r, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int ReadInputRegsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_r, StringBuilder req, StringBuilder res);
        /// <summary>
        /// The single-value write imports take one uint, while the multi-value imports further down
        /// take an array and a quantity.
        /// </summary>
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int WriteSingleCoilW(int comm_type, int conn_num, int slave_addr, int dev_addr, uint data_w, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int WriteSingleRegW(int comm_type, int conn_num, int slave_addr, int dev_addr, uint data_w, StringBuilder req, StringBuilder res);
        /// <summary>
        /// This import shares its name with the managed five-argument WriteSingleReg32W below. C#
        /// chooses the overload by argument list, so the seven-argument call inside that method
        /// reaches this import and does not recurse.
        /// </summary>
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int WriteSingleReg32W(int comm_type, int conn_num, int slave_addr, int dev_addr, uint data_w, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int WriteMultiCoilsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_w, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int WriteMultiRegsW(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_w, StringBuilder req, StringBuilder res);
        [DllImport("DMT.dll", CharSet = CharSet.Auto)]
        private static extern int WriteMultiRegs32W(int comm_type, int conn_num, int slave_addr, int dev_addr, int qty, uint[] data_w, StringBuilder req, StringBuilder res);

        /// <summary>
        /// Module handle returned by LoadLibrary in HostMain_Load.
        /// </summary>
        private IntPtr hDMTDll;

        private Thread threadReadState;
        /// <summary>
        /// Raised at the end of SaveParams, after Params.xml has been written, so subscribers see
        /// the saved state.
        /// </summary>
        public event delSaveParams _SaveParams;
        /// <summary>
        /// Raised by ShowMsg with the raw message, before it gets a timestamp and goes into
        /// tbxInfo.
        /// </summary>
        public event delShowMsg _ShowMsg;

        /// <summary>
        /// Passed as the first argument of every DLL call. OpenConnect sets it to 0 in the same
        /// step that opens the serial port.
        /// </summary>
        private int comm_type = 0;
        /// <summary>
        /// Port number parsed from the port name by OpenConnect, for example "COM3" gives 3. Every
        /// transaction and CloseConnect use it.
        /// </summary>
        private int conn_num = 0;

        /// <summary>
        /// Signature shared by the close functions, so that CloseConnect does not need to know
        /// which one was picked.
        /// </summary>
        private delegate void DelegateClose(int conn_num);

        /// <summary>
        /// Close function that CloseConnect calls. OpenConnect sets it to CloseSerial again on
        /// every open.
        /// </summary>
        private DelegateClose CloseModbus = new DelegateClose(CloseSerial);
        /// <summary>
        /// Last return value of OpenModbusSerial. It starts at 0, and T_ReadPLC_Tick skips its work
        /// while it is -1.
        /// </summary>
        private int status = 0;
        /// <summary>
        /// Serial settings passed unchanged to OpenModbusSerial: 9600 baud, 7 data bits, even
        /// parity, 1 stop bit. Nothing in the UI changes them.
        /// </summary>
        private int modbus_mode = 1;
        private int baud_rate = 9600;
        private int data_len = 7;
        private char parity = 'E';
        private int stop_bits = 1;
        /// <summary>
        /// True after a successful open and false after CloseConnect; T_ReadPLC_Tick polls only
        /// while it is true. It is separate from _systemParams.BPLCConnected, which is what
        /// SendOKOff, NGReset, Start and Stop check.
        /// </summary>
        private bool _bConnect = false;

        /// <summary>
        /// Gives outside code the same Params object the form edits. After the setter replaces it,
        /// the handlers use the new object on their next access, but the text boxes keep the old
        /// values until UpDateParamsShow runs, and that happens only in HostMain_Load.
        /// </summary>
        public Params m_SystemParams
        {
            get {
                return this._systemParams;
            }
            set {
                this._systemParams = value;
            }
        }

        /// <summary>
        /// Default instance. ReadParams replaces it during construction when Params.xml exists.
        /// </summary>
        private Params _systemParams = new Params();
        /// <summary>
        /// ReadAndWrite holds _mutex for a whole transaction. The two transaction methods take
        /// _mutex1 inside it, so callers that use those methods directly are kept apart from
        /// ReadAndWrite callers only by _mutex1. A Mutex belongs to the thread that holds it, so it
        /// must be released on that same thread.
        /// </summary>
        private Mutex _mutex = new Mutex();
        private Mutex _mutex1 = new Mutex();
        /// <summary>
        /// The order of the values matters. 0 to 4 are reads and 5 to 10 are writes, and the
        /// transaction methods fill the read value only when the style is below WriteSingleCoil. A
        /// new read style must therefore come before WriteSingleCoil.
        /// </summary>
        public enum ReadAndWriteStyle
        {
            ReadCoils = 0,
            ReadDiscreteInputs = 1,
            ReadHoldingRegisters = 2,
            ReadHoldingRegisters32_bit = 3,
            ReadInputRegisters = 4,
            WriteSingleCoil = 5,
            WriteSingleRegister = 6,
            WriteSingleRegister32_bit = 7,
            WriteMultipleCoils = 8,
            WriteMultipleRegisters = 9,
            WriteMultipleRegisters32_bit = 10
        }

        /// <summary>
        /// Step text recorded by WriteNewDistanceToPLC after each write for motor one and motor
        /// two. Its -1 path compares against it to skip a write. Both start empty, so the first -1
        /// call for a motor always writes.
        /// </summary>
        private string _CurrentFGrabStep01 = string.Empty;
        private string _CurrentFGrabStep02 = string.Empty;

        /// <summary>
        /// Builds the controls and loads settings. The values appear on screen only later, when
        /// HostMain_Load calls UpDateParamsShow.
        /// </summary>
        public HostMain()
        {
            InitializeComponent();
            // Must run before HostMain_Load, which reads SComName and BAutoConnect from the loaded
            // settings.
            ReadParams();
        }

        /// <summary>
        /// Runs once the form handle exists, so the ShowMsg calls here can use Invoke on tbxInfo.
        /// Any exception in the steps below ends up in one message box.
        /// </summary>
        private void HostMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Loads DMT.dll by name and keeps the handle in hDMTDll.
                hDMTDll = LoadLibrary("DMT.dll");
                // OpenSubKey returns null when the key does not exist. GetValueNames then throws,
                // the catch below shows the message, and UpDateParamsShow is skipped, so the edit
                // boxes stay empty.
                RegistryKey keyCom = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                bool bFind = false;
                // Each value under this key is a port name such as "COM3". Every name is logged
                // and compared exactly, case included, with the saved SComName.
                foreach (string sName in keyCom.GetValueNames())
                {
                    string sCom = keyCom.GetValue(sName).ToString();

                    ShowMsg("设备存在串口=>" + sCom);

                    if (sCom == _systemParams.SComName)
                    {
                        bFind = true;
                    }
                }
                // Connects automatically only when the saved port exists and auto-connect is on.
                // Otherwise a prompt is logged and the connection waits for the Connect button.
                if (bFind&&_systemParams.BAutoConnect)
                {
                    this.OpenConnect();
                }
                else
                {
                    ShowMsg("请输入设备上存在的串口号: ");
                }

                // Runs after the connection attempt. It sets cbx_AutoConnect.Checked and
                // cbxCompensateMode.Text, whose change handlers write back into _systemParams.
                UpDateParamsShow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Takes the port name from tbxPort into SComName before opening. That name reaches
        /// Params.xml only at the next SaveParams.
        /// </summary>
        private void btnConnect_Click_1(object sender, EventArgs e)
        {
            this._systemParams.SComName = this.tbxPort.Text;
            this.OpenConnect();
            ReadFromDevice();
        }

        /// <summary>
        /// Closes the port and clears BPLCConnected, so the public pulse methods that check that
        /// flag stop writing. CloseConnect also clears _bConnect, which stops polling.
        /// </summary>
        private void btnDisConnect_Click_1(object sender, EventArgs e)
        {
            this.CloseConnect();
            this._systemParams.BPLCConnected = false;
            //默认断开
            this.tsslConnectedState.BackColor = Color.Red;
            this.tsslConnectedState.Text = "断开连接";
        }

        /// <summary>
        /// 电机一清零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResetCount_Motor01_Click(object sender, EventArgs e)
        {
            // Polling is paused so a T_ReadPLC tick cannot run its own transactions between the
            // two writes below; it is turned back on at the end.
            this.T_ReadPLC.Enabled = false;
            string sReadValue = string.Empty;
            string sErrorInfo = string.Empty;
            // Pulses coil M1 to 1 and then to 0. The success message appears only when both writes
            // succeed. If the set succeeds and the clear fails, neither message appears.
            if (ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M1", "1", out sReadValue, out sErrorInfo))
            {
                // Holds M1 at 1 for 5 ms before it is cleared.
                Thread.Sleep(5);
                if (ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M1", "0", out sReadValue, out sErrorInfo))
                {
                    MessageBox.Show("清除计数成功");
                }
            }
            else
            {
                MessageBox.Show("清除计数失败");
            }

            // Logs the result text of the last write: "Request Done", an error text or an
            // exception message.
            ShowMsg(sErrorInfo);
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// 光源开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLightControl_Motor01_Click(object sender, EventArgs e)
        {
            // The button caption carries the on/off state. It is flipped first and then M2 is
            // written to match; the write result is not checked, so the caption changes even if
            // the write fails.
            this.T_ReadPLC.Enabled = false;
            string sReadValue = string.Empty;
            string sErrorInfo = string.Empty;
            if (btnLightControl_Motor01.Text == "光源亮")
            {
                this.btnLightControl_Motor01.Text = "光源灭";
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M2", "1", out sReadValue, out sErrorInfo);
            }
            else
            {
                this.btnLightControl_Motor01.Text = "光源亮";
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M2", "0", out sReadValue, out sErrorInfo);
            }
            ShowMsg(sErrorInfo);
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveParams_Motor01_Click(object sender, EventArgs e)
        {
            // Saves the whole settings object, both motors included; the motor two button does the
            // same.
            SaveParams();
        }

        /// <summary>
        /// 电机二计数复位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResetCount_Motor02_Click(object sender, EventArgs e)
        {
            // Same pulse as the motor one reset, on coil M3.
            this.T_ReadPLC.Enabled = false;
            string sReadValue = string.Empty;
            string sErrorInfo = string.Empty;
            if (ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M3", "1", out sReadValue, out sErrorInfo))
            {
                Thread.Sleep(5);
                if (ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M3", "0", out sReadValue, out sErrorInfo))
                {
                    MessageBox.Show("清除计数成功");
                }
            }
            else
            {
                MessageBox.Show("清除计数失败");
            }
            ShowMsg(sErrorInfo);
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// 电机二，光源开关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLightControl_Motor02_Click(object sender, EventArgs e)
        {
            // Same caption-as-state toggle as motor one, on coil M4.
            this.T_ReadPLC.Enabled = false;
            string sReadValue = string.Empty;
            string sErrorInfo = string.Empty;
            if (btnLightControl_Motor02.Text == "光源亮")
            {
                this.btnLightControl_Motor02.Text = "光源灭";
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M4", "1", out sReadValue, out sErrorInfo);
            }
            else
            {
                this.btnLightControl_Motor02.Text = "光源亮";
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M4", "0", out sReadValue, out sErrorInfo);
            }

            ShowMsg(sErrorInfo);
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// 电机二保存参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveParams_Motor02_Click(object sender, EventArgs e)
        {
            SaveParams();
        }

        /// <summary>
        /// Acts only on Enter. IsNumberic shows its own message for text that is not a number.
        /// Nothing happens when the parsed value equals the stored one, so pressing Enter again
        /// does not write again.
        /// </summary>
        private void tbx_ZhouChang_M1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_ZhouChang_M1.Text))
                {
                    if (float.Parse(this.tbx_ZhouChang_M1.Text) != this._systemParams.MotorPamrams01.FZhouChang)
                    {
                        // Polling is paused while the register is written and is turned back on at
                        // the end of this branch.
                        this.T_ReadPLC.Enabled = false;
                        this._systemParams.MotorPamrams01.FZhouChang = float.Parse(this.tbx_ZhouChang_M1.Text);
                        string sReadData;
                        string sErrorInfo;
                        // Writes the circumference to D2002 scaled by 1000 and truncated by the
                        // int cast: 250.5 gives 250500, and 0.0004 gives 0. For a negative value,
                        // Convert.ToUInt32 in the transaction throws; the throw is caught and
                        // reported as a failure.
                        if (ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2002", ((int)(this._systemParams.MotorPamrams01.FZhouChang * 1000)).ToString(), out sReadData, out sErrorInfo))
                        {
                            MessageBox.Show("写入电机一轮子周长值： " + this._systemParams.MotorPamrams01.FZhouChang + " 成功");
                        }
                        else
                        {
                            MessageBox.Show("写入电机一轮子周长值： " + this._systemParams.MotorPamrams01.FZhouChang + " 失败");
                        }
                        // Saved to Params.xml whether or not the write succeeded, because the
                        // value in memory was already changed above.
                        SaveParams();
                        ShowMsg(sErrorInfo);
                        this.T_ReadPLC.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the circumference handler, writing to D2010. WriteNewDistanceToPLC later
        /// writes that same register for motor one, using FGrabStep as its base.
        /// </summary>
        private void tbx_GrabStep_M1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_GrabStep_M1.Text))
                {
                    if (float.Parse(this.tbx_GrabStep_M1.Text) != this._systemParams.MotorPamrams01.FGrabStep)
                    {
                        this.T_ReadPLC.Enabled = false;
                        this._systemParams.MotorPamrams01.FGrabStep = float.Parse(this.tbx_GrabStep_M1.Text);
                        string sReadData;
                        string sErrorInfo;
                        if (ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2010", ((int)(this._systemParams.MotorPamrams01.FGrabStep * 1000)).ToString(), out sReadData, out sErrorInfo))
                        {
                            MessageBox.Show("写入电机一步长值： " + this._systemParams.MotorPamrams01.FGrabStep + " 成功");
                        }
                        else
                        {
                            MessageBox.Show("写入电机一步长值： " + this._systemParams.MotorPamrams01.FGrabStep + " 失败");
                        }
                        SaveParams();
                        ShowMsg(sErrorInfo);
                        this.T_ReadPLC.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, writing the encoder resolution to D2004 scaled by 1000.
        /// </summary>
        private void tbx_FEncoderResolution_M1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_FEncoderResolution_M1.Text))
                {
                    if (float.Parse(this.tbx_FEncoderResolution_M1.Text) != this._systemParams.MotorPamrams01.FEncoderResolution)
                    {
                        this.T_ReadPLC.Enabled = false;
                        this._systemParams.MotorPamrams01.FEncoderResolution = float.Parse(this.tbx_FEncoderResolution_M1.Text);
                        string sReadData;
                        string sErrorInfo;
                        if (ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2004", ((int)(this._systemParams.MotorPamrams01.FEncoderResolution * 1000)).ToString(), out sReadData, out sErrorInfo))
                        {
                            MessageBox.Show("写入电机一编码器分辨率值： " + this._systemParams.MotorPamrams01.FEncoderResolution + " 成功");
                        }
                        else
                        {
                            MessageBox.Show("写入电机一编码器分辨率值： " + this._systemParams.MotorPamrams01.FEncoderResolution + " 失败");
                        }
                        SaveParams();
                        ShowMsg(sErrorInfo);
                        this.T_ReadPLC.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The threshold is only stored and saved, never written to the device, so polling is not
        /// paused here.
        /// </summary>
        private void tbx_ThresDistance_M1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_ThresDistance_M1.Text))
                {
                    if (float.Parse(this.tbx_ThresDistance_M1.Text) != this._systemParams.MotorPamrams01.FThresDistance)
                    {
                        this._systemParams.MotorPamrams01.FThresDistance = float.Parse(this.tbx_ThresDistance_M1.Text);
                        SaveParams();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as motor one, writing to D2006.
        /// </summary>
        private void tbx_ZhouChang_M2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_ZhouChang_M2.Text))
                {
                    if (float.Parse(this.tbx_ZhouChang_M2.Text) != this._systemParams.MotorPamrams02.FZhouChang)
                    {
                        this.T_ReadPLC.Enabled = false;
                        this._systemParams.MotorPamrams02.FZhouChang = float.Parse(this.tbx_ZhouChang_M2.Text);
                        string sReadData;
                        string sErrorInfo;
                        if (ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2006", ((int)(this._systemParams.MotorPamrams02.FZhouChang * 1000)).ToString(), out sReadData, out sErrorInfo))
                        {
                            MessageBox.Show("写入电机二轮子周长值： " + this._systemParams.MotorPamrams02.FZhouChang + " 成功");
                        }
                        else
                        {
                            MessageBox.Show("写入电机二轮子周长值： " + this._systemParams.MotorPamrams02.FZhouChang + " 失败");
                        }
                        SaveParams();
                        ShowMsg(sErrorInfo);
                        this.T_ReadPLC.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, writing to D2020. WriteNewDistanceToPLC uses that same register for motor
        /// two.
        /// </summary>
        private void tbx_GrabStep_M2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_GrabStep_M2.Text))
                {
                    if (float.Parse(this.tbx_GrabStep_M2.Text) != this._systemParams.MotorPamrams02.FGrabStep)
                    {
                        this.T_ReadPLC.Enabled = false;
                        this._systemParams.MotorPamrams02.FGrabStep = float.Parse(this.tbx_GrabStep_M2.Text);
                        string sReadData;
                        string sErrorInfo;
                        if (ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2020", ((int)(this._systemParams.MotorPamrams02.FGrabStep * 1000)).ToString(), out sReadData, out sErrorInfo))
                        {
                            MessageBox.Show("写入电机二步长值： " + this._systemParams.MotorPamrams02.FGrabStep + " 成功");
                        }
                        else
                        {
                            MessageBox.Show("写入电机二步长值： " + this._systemParams.MotorPamrams02.FGrabStep + " 失败");
                        }
                        SaveParams();
                        ShowMsg(sErrorInfo);
                        this.T_ReadPLC.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, writing to D2008.
        /// </summary>
        private void tbx_FEncoderResolution_M2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_FEncoderResolution_M2.Text))
                {
                    if (float.Parse(this.tbx_FEncoderResolution_M2.Text) != this._systemParams.MotorPamrams02.FEncoderResolution)
                    {
                        this.T_ReadPLC.Enabled = false;
                        this._systemParams.MotorPamrams02.FEncoderResolution = float.Parse(this.tbx_FEncoderResolution_M2.Text);
                        string sReadData;
                        string sErrorInfo;
                        if (ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2008", ((int)(this._systemParams.MotorPamrams02.FEncoderResolution * 1000)).ToString(), out sReadData, out sErrorInfo))
                        {
                            MessageBox.Show("写入电机二编码器分辨率值： " + this._systemParams.MotorPamrams02.FEncoderResolution + " 成功");
                        }
                        else
                        {
                            MessageBox.Show("写入电机二编码器分辨率值： " + this._systemParams.MotorPamrams02.FEncoderResolution + " 失败");
                        }
                        SaveParams();
                        ShowMsg(sErrorInfo);
                        this.T_ReadPLC.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Motor two threshold, like motor one: stored and saved, with no device write.
        /// </summary>
        private void tbx_ThresDistance_M2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (IsNumberic(this.tbx_ThresDistance_M2.Text))
                {
                    if (float.Parse(this.tbx_ThresDistance_M2.Text) != this._systemParams.MotorPamrams02.FThresDistance)
                    {
                        this._systemParams.MotorPamrams02.FThresDistance = float.Parse(this.tbx_ThresDistance_M2.Text);
                        SaveParams();
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the value in memory. It reaches Params.xml at the next SaveParams and takes
        /// effect in HostMain_Load at the next start.
        /// </summary>
        private void cbx_AutoConnect_CheckedChanged(object sender, EventArgs e)
        {
            if (cbx_AutoConnect.Checked)
            {
                this._systemParams.BAutoConnect = true;
            }
            else
            {
                this._systemParams.BAutoConnect = false;
            }
        }

        /// <summary>
        /// Copies the settings into the controls. Setting Text on the parameter boxes does not
        /// write anything, because their handlers react only to Enter.
        /// </summary>
        private void UpDateParamsShow()
        {
            this.tbxPort.Text = this._systemParams.SComName;
            // Shows the enum name, such as 正补偿, which is also the text of one of the combo box
            // items.
            this.cbxCompensateMode.Text = this._systemParams.CompensateMode.ToString();
            this.tbx_ZhouChang_M1.Text = this._systemParams.MotorPamrams01.FZhouChang.ToString();
            this.tbx_GrabStep_M1.Text = this._systemParams.MotorPamrams01.FGrabStep.ToString();
            this.tbx_FEncoderResolution_M1.Text = this._systemParams.MotorPamrams01.FEncoderResolution.ToString();
            this.tbx_ThresDistance_M1.Text = this._systemParams.MotorPamrams01.FThresDistance.ToString();

            this.tbx_ZhouChang_M2.Text = this._systemParams.MotorPamrams02.FZhouChang.ToString();
            this.tbx_GrabStep_M2.Text = this._systemParams.MotorPamrams02.FGrabStep.ToString();
            this.tbx_FEncoderResolution_M2.Text = this._systemParams.MotorPamrams02.FEncoderResolution.ToString();
            this.tbx_ThresDistance_M2.Text = this._systemParams.MotorPamrams02.FThresDistance.ToString();
            // Setting Checked raises CheckedChanged, which stores the same value back into
            // BAutoConnect.
            if (_systemParams.BAutoConnect)
            {
                cbx_AutoConnect.Checked = true;
            }
            else
                cbx_AutoConnect.Checked = false;
        }

        /// <summary>
        /// Opens the serial port named by SComName and updates the status label and both connection
        /// flags. Exceptions are shown in a message box.
        /// </summary>
        private void OpenConnect()
        {
            try
            {
                comm_type = 0;
                // "COM3" gives 3. A name that is empty or not numeric once "COM" is removed throws
                // FormatException; the catch below shows it, and the status label is not changed.
                conn_num = System.Convert.ToInt32(this._systemParams.SComName.Replace("COM", ""));
                this.CloseModbus = new DelegateClose(CloseSerial);
                status = OpenModbusSerial(conn_num, baud_rate, data_len, parity, stop_bits, modbus_mode);
                // On failure BPLCConnected is cleared, but _bConnect keeps its earlier value.
                if (status == -1)
                {
                    this.tsslConnectedState.Text = "连接失败";

                    this.tsslConnectedState.BackColor = Color.Red;
                    _systemParams.BPLCConnected = false;

                    return;
                }
                else
                {
                    // On success both flags are set, and ReadFromDevice turns on T_ReadPLC.
                    this._bConnect = true;
                    this.tsslConnectedState.Text = "连接成功";

                    this.tsslConnectedState.BackColor = Color.Lime;
                    this._systemParams.BPLCConnected = true;

                    this.ReadFromDevice();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes the port for the conn_num of the last open. It leaves status and BPLCConnected as
        /// they are; btnDisConnect clears BPLCConnected itself.
        /// </summary>
        private void CloseConnect()
        {
            this.CloseModbus(this.conn_num);
            this._bConnect = false;
        }

        /// <summary>
        /// Entry point for most device access. It holds _mutex for the whole transaction, and the
        /// finally block releases it even when an exception is thrown.
        /// </summary>
        private bool ReadAndWrite(ReadAndWriteStyle _Style, string _sAddress, string _sWriteValue, out string _sReadValue, out string _sErrorInfo)
        {
            _sReadValue = string.Empty;
            _sErrorInfo = string.Empty;
            this._mutex.WaitOne();
            try
            {
                return WriteSingleReg32W(_Style, _sAddress, _sWriteValue, out _sReadValue, out _sErrorInfo);
            }
            finally
            {
                this._mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Runs one transaction of any style, not only 32-bit writes. It turns the address into a
        /// device address, calls the import that matches _Style, and converts the result into a
        /// bool plus a text.
        /// </summary>
        private bool WriteSingleReg32W(ReadAndWriteStyle _Style, string _sAddress, string _sWriteValue, out string _sReadValue, out string _sErrorInfo)
        {
            // Called once on entry and again in the finally block, with START and END texts around
            // the body.
            DHDLL.DH_Console.DHWriteCurrentTime("WriteSingleReg32W++++>  START");
            this._mutex1.WaitOne();
            _sReadValue = string.Empty;
            _sErrorInfo = string.Empty;
            try
            {
                StringBuilder req_data = new StringBuilder(1024);
                StringBuilder res_data = new StringBuilder(1024);
                uint[] buf_data_r = { 0 };
                // The write value is parsed before the address is looked up. Read callers pass "1"
                // so the parse succeeds. A negative or non-numeric string throws; the catch below
                // returns false with the exception message.
                uint[] buf_data_w = { Convert.ToUInt32(_sWriteValue) };
                // The series name, slave address 0 and quantity 1 are fixed for every transaction.
                string sSieral = "DVP";
                int slave_addr = 0;
                int qty = 1;
                int dev_addr;

                dev_addr = DevToAddrW(sSieral, _sAddress, qty);
                if (dev_addr == -1)
                {
                    _sErrorInfo = "Invalid Product of Series";
                    return false;
                }
                if (dev_addr == -2)
                {
                    _sErrorInfo = "Invalid Device";
                    return false;
                }
                if (dev_addr == -3)
                {
                    _sErrorInfo = "Device With Such Quantity Is Out Of Valid Range";
                    return false;
                }
                int resule = 0;
                switch (_Style)
                {
                    case ReadAndWriteStyle.ReadCoils:
                        resule = ReadCoilsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadDiscreteInputs:
                        resule = ReadInputsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadHoldingRegisters:
                        resule = ReadHoldRegsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadHoldingRegisters32_bit:
                        resule = ReadHoldRegs32W(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadInputRegisters:
                        resule = ReadInputRegsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteSingleCoil:
                        resule = WriteSingleCoilW(this.comm_type, this.conn_num, slave_addr, dev_addr, buf_data_w[0], req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteSingleRegister:
                        resule = WriteSingleRegW(this.comm_type, this.conn_num, slave_addr, dev_addr, buf_data_w[0], req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteSingleRegister32_bit:
                        resule = WriteSingleReg32W(this.comm_type, this.conn_num, slave_addr, dev_addr, buf_data_w[0], req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteMultipleCoils:
                        resule = WriteMultiCoilsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_w, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteMultipleRegisters:
                        resule = WriteMultiRegsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_w, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteMultipleRegisters32_bit:
                        resule = WriteMultiRegs32W(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_w, req_data, res_data);
                        break;
                }
                // Only -1 counts as a failed request; any other return counts as success.
                if (resule == -1)
                {
                    _sErrorInfo = "Request Failed";
                    return false;
                }
                _sErrorInfo = "Request Done";
                // For the five read styles the first buffer element becomes a decimal string. For
                // example, a 32-bit read of "D2000" that returns 1234 gives "1234".
                if (_Style < ReadAndWriteStyle.WriteSingleCoil)
                    _sReadValue = buf_data_r[0].ToString();
                return true;
            }
            catch (Exception ex)
            {
                _sErrorInfo = ex.Message;
                return false;
            }
            finally
            {
                DHDLL.DH_Console.DHWriteCurrentTime("WriteSingleReg32W------>  END");
                this._mutex1.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same body as the method above without the START and END calls. It takes only _mutex1,
        /// and OutputOK calls it directly for cameras 0 and 1.
        /// </summary>
        private bool WriteSingleCoilW(ReadAndWriteStyle _Style, string _sAddress, string _sWriteValue, out string _sReadValue, out string _sErrorInfo)
        {
            this._mutex1.WaitOne();
            _sReadValue = string.Empty;
            _sErrorInfo = string.Empty;
            try
            {
                StringBuilder req_data = new StringBuilder(1024);
                StringBuilder res_data = new StringBuilder(1024);
                uint[] buf_data_r = { 0 };
                uint[] buf_data_w = { Convert.ToUInt32(_sWriteValue) };
                string sSieral = "DVP";
                int slave_addr = 0;
                int qty = 1;
                int dev_addr;

                dev_addr = DevToAddrW(sSieral, _sAddress, qty);
                if (dev_addr == -1)
                {
                    _sErrorInfo = "Invalid Product of Series";
                    return false;
                }
                if (dev_addr == -2)
                {
                    _sErrorInfo = "Invalid Device";
                    return false;
                }
                if (dev_addr == -3)
                {
                    _sErrorInfo = "Device With Such Quantity Is Out Of Valid Range";
                    return false;
                }
                int resule = 0;
                switch (_Style)
                {
                    case ReadAndWriteStyle.ReadCoils:
                        resule = ReadCoilsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadDiscreteInputs:
                        resule = ReadInputsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadHoldingRegisters:
                        resule = ReadHoldRegsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadHoldingRegisters32_bit:
                        resule = ReadHoldRegs32W(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.ReadInputRegisters:
                        resule = ReadInputRegsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_r, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteSingleCoil:
                        resule = WriteSingleCoilW(this.comm_type, this.conn_num, slave_addr, dev_addr, buf_data_w[0], req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteSingleRegister:
                        resule = WriteSingleRegW(this.comm_type, this.conn_num, slave_addr, dev_addr, buf_data_w[0], req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteSingleRegister32_bit:
                        resule = WriteSingleReg32W(this.comm_type, this.conn_num, slave_addr, dev_addr, buf_data_w[0], req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteMultipleCoils:
                        resule = WriteMultiCoilsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_w, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteMultipleRegisters:
                        resule = WriteMultiRegsW(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_w, req_data, res_data);
                        break;
                    case ReadAndWriteStyle.WriteMultipleRegisters32_bit:
                        resule = WriteMultiRegs32W(this.comm_type, this.conn_num, slave_addr, dev_addr, qty, buf_data_w, req_data, res_data);
                        break;
                }
                if (resule == -1)
                {
                    _sErrorInfo = "Request Failed";
                    return false;
                }
                _sErrorInfo = "Request Done";
                if (_Style < ReadAndWriteStyle.WriteSingleCoil)
                    _sReadValue = buf_data_r[0].ToString();
                return true;
            }
            catch (Exception ex)
            {
                _sErrorInfo = ex.Message;
                return false;
            }
            finally
            {
                this._mutex1.ReleaseMutex();
            }
        }

        /// <summary>
        /// Only turns polling on; the reads themselves happen in T_ReadPLC_Tick.
        /// </summary>
        private void ReadFromDevice()
        {
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="_sValue"></param>
        private void ShowMsg(string _sValue)
        {
            // Subscribers get the message first. Invoke then runs the append on the UI thread and
            // blocks until it finishes, so worker threads can call this method as well.
            if (this._ShowMsg != null)
            {
                this._ShowMsg(_sValue);
            }
            this.tbxInfo.Invoke(new MethodInvoker(() =>
            {
                // Once the log passes 5000 characters it is cleared completely before the new line
                // is added, so it never grows much past that size.
                if (this.tbxInfo.TextLength > 5000)
                {
                    this.tbxInfo.Clear();
                }
                this.tbxInfo.AppendText(System.DateTime.Now + ": " + _sValue + "\r\n");
            }));
        }

        /// <summary>
        /// A close from the system menu or the title bar only hides the form, so
        /// HostMain_FormClosed does not run on that path. Other ways of closing still reach the
        /// base handler.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;

            if (msg.Msg == WM_SYSCOMMAND && (int)msg.WParam == SC_CLOSE)
            {
                this.Visible = false;
                return;
            }

            base.WndProc(ref msg);
        }

        /// <summary>
        /// Copies the strings polled into _systemParams into the read-only boxes. The designer
        /// enables this timer, so it ticks from construction on. It is turned off while the body
        /// runs.
        /// </summary>
        private void TimerUpd_Tick(object sender, EventArgs e)
        {
            TimerUpd.Enabled = false;
            tbxActCurrentNum_Motor01.Text = _systemParams.MotorPamrams01.SActCount;
            tbxActGrabNum_Motor01.Text = _systemParams.MotorPamrams01.SActGrabStep;

            tbxActCurrentNum_Motor02.Text = _systemParams.MotorPamrams02.SActCount;
            tbxActGrabNum_Motor02.Text = _systemParams.MotorPamrams02.SActGrabStep;

            TimerUpd.Enabled = true;
        }

        /// <summary>
        /// Shows its own message box when the text does not parse, so callers only check the
        /// result. TryParse uses the current culture, the same culture the callers' float.Parse
        /// uses.
        /// </summary>
        public static bool IsNumberic(string strnum)
        {
            float x = 0;
            bool IsNum = float.TryParse(strnum, out x);
            if (!IsNum)
            {
                MessageBox.Show("输入内容不是数字");
            }
            return IsNum;
        }

        /// <summary>
        /// 读取xml文件
        /// </summary>
        private void ReadParams()
        {
            // Params.xml sits in the executable's folder. When it is missing, the default settings
            // are written, so the file exists after the first run.
            if (File.Exists(Application.StartupPath + "/Params.xml"))
            {
                this._systemParams = CYVIRIO.ReadXml<Params>(Application.StartupPath + "/Params.xml");
            }
            else
            {
                CYVIRIO.WriteXML(Application.StartupPath + "/Params.xml", this._systemParams);
            }
        }

        /// <summary>
        /// 保存参数
        /// </summary>
        private void SaveParams()
        {
            // Called by every edit handler, by the compensation combo box and by the save buttons.
            // The whole settings object is written, and then _SaveParams is raised.
            CYVIRIO.WriteXML(Application.StartupPath + "/Params.xml", this._systemParams);
            if (this._SaveParams != null)
            {
                this._SaveParams();
            }
        }


        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveParams_Click(object sender, EventArgs e)
        {
            // Same save as the per-motor save buttons.
            SaveParams();
        }

        private void HostMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            #region 内存回收
            // Forces a garbage collection before the process ends.
            GC.Collect();
            // Kill ends the whole process, worker threads included, without further cleanup.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            Application.Exit();
            #endregion
        }

        /// <summary>
        /// 补偿后下发
        /// </summary>
        /// <param name="iCameraIndex">补偿相机索引（0-电机一，2-电机二）</param>
        /// <param name="_fOffsetValue">偏差值，传-1时写步长实际值，否则根据正反补偿模式调整步长值</param>
        public void WriteNewDistanceToPLC(int iCameraIndex, float _fOffsetValue)
        {
            // Invoke runs the timer change on the UI thread and waits for it. This makes the
            // method callable from other threads, and it also works when called from the UI
            // thread.
            this.Invoke(new MethodInvoker(() =>
            {
                this.T_ReadPLC.Enabled = false;
            }));
            // Index 0 is motor one (D2010) and index 2 is motor two (D2020). Any other index only
            // pauses and resumes polling.
            if (iCameraIndex == 0)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                // -1 is a sentinel compared exactly. It writes the unchanged FGrabStep, scaled by
                // 1000, but only when its text differs from the cached value.
                if (_fOffsetValue == -1)
                {
                    if (((int)(this._systemParams.MotorPamrams01.FGrabStep * 1000)).ToString() != this._CurrentFGrabStep01)
                    {
                        // Motor one goes straight through the inner transaction method and so
                        // holds only _mutex1; motor two below goes through ReadAndWrite. Write
                        // results are not checked here.
                        WriteSingleReg32W(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2010", ((int)(this._systemParams.MotorPamrams01.FGrabStep * 1000)).ToString(), out sReadValue, out sErrorInfo);
                        this._CurrentFGrabStep01 = this._systemParams.MotorPamrams01.FGrabStep.ToString();
                    }
                }
                else
                {
                    // 正补偿 subtracts the offset and 反补偿 adds it. With FGrabStep 10 and an offset of
                    // 0.5 they write 9500 and 10500. A result below zero makes the transaction
                    // throw, and nothing is written.
                    switch (this._systemParams.CompensateMode)
                    {
                        case CompensationMode.正补偿:
                            {
                                WriteSingleReg32W(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2010", ((int)((this._systemParams.MotorPamrams01.FGrabStep - _fOffsetValue) * 1000)).ToString(), out sReadValue, out sErrorInfo);
                                this._CurrentFGrabStep01 = (this._systemParams.MotorPamrams01.FGrabStep - _fOffsetValue).ToString();
                                break;
                            }
                        case CompensationMode.反补偿:
                            {
                                WriteSingleReg32W(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2010", ((int)((this._systemParams.MotorPamrams01.FGrabStep + _fOffsetValue) * 1000)).ToString(), out sReadValue, out sErrorInfo);
                                this._CurrentFGrabStep01 = (this._systemParams.MotorPamrams01.FGrabStep + _fOffsetValue).ToString();
                                break;
                            }
                    }
                }
            }
            if (iCameraIndex == 2)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                if (_fOffsetValue == -1)
                {
                    if (((int)(this._systemParams.MotorPamrams02.FGrabStep * 1000)).ToString() != this._CurrentFGrabStep02)
                    {
                        ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2020", ((int)(this._systemParams.MotorPamrams02.FGrabStep * 1000)).ToString(), out sReadValue, out sErrorInfo);
                        this._CurrentFGrabStep02 = this._systemParams.MotorPamrams02.FGrabStep.ToString();
                    }
                }
                else
                {
                    // Same compensation rule as motor one, applied to FGrabStep of motor two and
                    // written to D2020.
                    switch (this._systemParams.CompensateMode)
                    {
                        case CompensationMode.正补偿:
                            {
                                ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2020", ((int)((this._systemParams.MotorPamrams02.FGrabStep - _fOffsetValue) * 1000)).ToString(), out sReadValue, out sErrorInfo);
                                this._CurrentFGrabStep02 = (this._systemParams.MotorPamrams02.FGrabStep - _fOffsetValue).ToString();
                                break;
                            }
                        case CompensationMode.反补偿:
                            {
                                ReadAndWrite(ReadAndWriteStyle.WriteSingleRegister32_bit, "D2020", ((int)((this._systemParams.MotorPamrams02.FGrabStep + _fOffsetValue) * 1000)).ToString(), out sReadValue, out sErrorInfo);
                                this._CurrentFGrabStep02 = (this._systemParams.MotorPamrams02.FGrabStep + _fOffsetValue).ToString();
                                break;
                            }
                    }
                }
            }
            this.Invoke(new MethodInvoker(() =>
            {
                this.T_ReadPLC.Enabled = true;
            }));
        }

        /// <summary>
        /// Uses the same light coils as the buttons, M2 for index 0 and M4 for index 2, but does
        /// not change the button captions. Any other index writes nothing.
        /// </summary>
        public void LightControl(int iCamIndex, bool _bValue)
        {
            this.T_ReadPLC.Enabled = false;
            if (iCamIndex == 0)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                if (_bValue)
                {
                    ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M2", "1", out sReadValue, out sErrorInfo);
                }
                else
                {
                    ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M2", "0", out sReadValue, out sErrorInfo);
                }
            }
            if (iCamIndex == 2)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                if (_bValue)
                {
                    ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M4", "1", out sReadValue, out sErrorInfo);
                }
                else
                {
                    ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M4", "0", out sReadValue, out sErrorInfo);
                }
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Sets the OK coil for the camera, waits _iTime ms and clears it. Cameras 0, 2 and 3 block
        /// the caller for that time. Camera 1 runs on a new thread and returns at once, so polling
        /// resumes while M10 is still set.
        /// </summary>
        public void OutputOK(int iCamIndex, int _iTime)
        {
            this.T_ReadPLC.Enabled = false;
            if (iCamIndex == 0)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                // Camera 0 uses the inner WriteSingleCoilW directly and not ReadAndWrite.
                this.WriteSingleCoilW(ReadAndWriteStyle.WriteSingleCoil, "M8", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                this.WriteSingleCoilW(ReadAndWriteStyle.WriteSingleCoil, "M8", "0", out sReadValue, out sErrorInfo);
            }
            if (iCamIndex == 1)
            {
                Thread thread_1 = new Thread(new ThreadStart(() =>
                {
                    string sReadValue = string.Empty;
                    string sErrorInfo = string.Empty;
                    this.WriteSingleCoilW(ReadAndWriteStyle.WriteSingleCoil, "M10", "1", out sReadValue, out sErrorInfo);
                    Thread.Sleep(_iTime);
                    this.WriteSingleCoilW(ReadAndWriteStyle.WriteSingleCoil, "M10", "0", out sReadValue, out sErrorInfo);
                }));
                thread_1.Start();
            }
            if (iCamIndex == 2)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M12", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M12", "0", out sReadValue, out sErrorInfo);
            }
            if (iCamIndex == 3)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M14", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M14", "0", out sReadValue, out sErrorInfo);
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// NG pulses on M9, M11, M13 and M15 for cameras 0 to 3. All go through ReadAndWrite and
        /// block the caller for _iTime ms.
        /// </summary>
        public void OutputNG(int iCamIndex, int _iTime)
        {
            this.T_ReadPLC.Enabled = false;
            if (iCamIndex == 0)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M9", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M9", "0", out sReadValue, out sErrorInfo);
            }
            if (iCamIndex == 1)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M11", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M11", "0", out sReadValue, out sErrorInfo);
            }
            if (iCamIndex == 2)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M13", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M13", "0", out sReadValue, out sErrorInfo);
            }
            if (iCamIndex == 3)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M15", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(_iTime);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M15", "0", out sReadValue, out sErrorInfo);
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Clears all four OK coils (M8, M10, M12, M14) in one call. Writes happen only while
        /// BPLCConnected is set; polling is paused and resumed either way.
        /// </summary>
        public void SendOKOff()
        {
            this.T_ReadPLC.Enabled = false;
            if (this._systemParams.BPLCConnected)
            {

                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M8", "0", out sReadValue, out sErrorInfo);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M10", "0", out sReadValue, out sErrorInfo);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M12", "0", out sReadValue, out sErrorInfo);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M14", "0", out sReadValue, out sErrorInfo);
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Pulses M30 for about 2 ms, only while BPLCConnected is set.
        /// </summary>
        public void NGReset()
        {
            this.T_ReadPLC.Enabled = false;
            if (this._systemParams.BPLCConnected)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M30", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(2);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M30", "0", out sReadValue, out sErrorInfo);
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Pulses M31 for about 2 ms, only while BPLCConnected is set.
        /// </summary>
        public void Start()
        {
            this.T_ReadPLC.Enabled = false;
            if (this._systemParams.BPLCConnected)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M31", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(2);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M31", "0", out sReadValue, out sErrorInfo);
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Pulses M32 for about 2 ms, only while BPLCConnected is set.
        /// </summary>
        public void Stop()
        {
            this.T_ReadPLC.Enabled = false;
            if (this._systemParams.BPLCConnected)
            {
                string sReadValue = string.Empty;
                string sErrorInfo = string.Empty;
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M32", "1", out sReadValue, out sErrorInfo);
                System.Threading.Thread.Sleep(2);
                ReadAndWrite(ReadAndWriteStyle.WriteSingleCoil, "M32", "0", out sReadValue, out sErrorInfo);
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Counts T_ReadPLC ticks. The reads run only when the count is above 1000; the count is
        /// then set to 0 and at once raised to 1, so after the first read, reads come every 1001st
        /// tick.
        /// </summary>
        private int _iTickCount = 0;
        /// <summary>
        /// The timer is turned off while the body runs so that slow serial reads cannot overlap.
        /// Both ways out of the method turn it back on.
        /// </summary>
        private void T_ReadPLC_Tick(object sender, EventArgs e)
        {
            this.T_ReadPLC.Enabled = false;

            // After a failed open nothing is read and the counter does not move, but the timer
            // keeps ticking.
            if (status == -1)
            {
                this.T_ReadPLC.Enabled = true;
                return;
            }
            if (this._bConnect)
            {
                if (this._iTickCount > 1000)
                {
                    string sReadValue = string.Empty;
                    string sErrorInfo = string.Empty;
                    // IMotorNum sets how many motors are polled: 0 polls none, 1 polls motor one,
                    // and 2 or more polls both.
                    if (this._systemParams.IMotorNum >= 1)
                    {
                        // Reads D2000 (32-bit) into SActGrabStep and D214 (16-bit) into SActCount.
                        // A failed read leaves the previous string in place, and TimerUpd shows
                        // whatever is stored.
                        if (ReadAndWrite(ReadAndWriteStyle.ReadHoldingRegisters32_bit, "D2000", "1", out sReadValue, out sErrorInfo))
                        {
                            this._systemParams.MotorPamrams01.SActGrabStep = sReadValue;
                        }
                        if (ReadAndWrite(ReadAndWriteStyle.ReadHoldingRegisters, "D214", "1", out sReadValue, out sErrorInfo))
                        {
                            this._systemParams.MotorPamrams01.SActCount = sReadValue;
                        }
                        // Shows the FGrabStep set on the form, not a value read from the device.
                        lblActStepDist_Motor01.Text = this._systemParams.MotorPamrams01.FGrabStep.ToString();
                    }
                    if (this._systemParams.IMotorNum >= 2)
                    {
                        // Motor two reads D2030 (32-bit) and D215 (16-bit) in the same way.
                        if (ReadAndWrite(ReadAndWriteStyle.ReadHoldingRegisters32_bit, "D2030", "1", out sReadValue, out sErrorInfo))
                        {
                            this._systemParams.MotorPamrams02.SActGrabStep = sReadValue;
                        }
                        if (ReadAndWrite(ReadAndWriteStyle.ReadHoldingRegisters, "D215", "1", out sReadValue, out sErrorInfo))
                        {
                            this._systemParams.MotorPamrams02.SActCount = sReadValue;
                        }
                        lblActStepDist_Motor02.Text = this._systemParams.MotorPamrams02.FGrabStep.ToString();
                    }
                    this._iTickCount = 0;
                }
                this._iTickCount++;
                // While connected, the window title is replaced by the tick count on every tick,
                // overwriting "HostPC".
                this.Text = this._iTickCount.ToString();
            }
            this.T_ReadPLC.Enabled = true;
        }

        /// <summary>
        /// Index 0 selects 正补偿. Every other index, including -1 when nothing is selected, selects
        /// 反补偿. Each change is saved at once.
        /// </summary>
        private void cbxCompensateMode_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.cbxCompensateMode.SelectedIndex == 0)
            {
                this._systemParams.CompensateMode = CompensationMode.正补偿;
            }
            else
            {
                this._systemParams.CompensateMode = CompensationMode.反补偿;
            }
            SaveParams();
        }
    }

}
