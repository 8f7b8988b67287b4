/*
 * Drives HostMain against the file-backed PLC through HostWindow. Each test starts from an empty
 * PLC file and a fresh form with default parameters, and Dispose removes both files again. Connect
 * enters COM3 and clicks the connect button. After that, button clicks, Enter presses, timer ticks
 * and public output calls are judged by the device values they leave in the file and by the
 * message boxes HostWindow recorded. Failure cases run the same calls before connecting, or with a
 * port that cannot open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace HostPC.Tests
{
    public class PlcTests : IDisposable
    {
        private readonly HostWindow _host;

        public PlcTests()
        {
            Plc.Clear();
            this._host = new HostWindow();
        }

        public void Dispose()
        {
            this._host.Dispose();
            Plc.Clear();
            System.IO.File.Delete(HostWindow.ParamsFile);
        }

        private void Connect()
        {
            this._host.Get<TextBox>("tbxPort").Text = "COM3";
            this._host.Click("btnConnect");
        }

        [Fact]
        public void ConnectAndDisconnect()
        {
            this.Connect();

            Assert.Equal("连接成功", this._host.State.Text);
            Assert.Equal(Color.Lime, this._host.State.BackColor);
            Assert.True(this._host.Get<System.Windows.Forms.Timer>("T_ReadPLC").Enabled);
            Assert.True(System.IO.File.Exists(Plc.File));

            this._host.Click("btnDisConnect");

            Assert.Equal("断开连接", this._host.State.Text);
            Assert.Equal(Color.Red, this._host.State.BackColor);
            // After disconnecting, a light command no longer reaches the file, so M2 stays at 0.
            this._host.Form.LightControl(0, true);
            Assert.Equal(0u, Plc.Get("M2"));
        }

        [Fact]
        public void ConnectFailsWhenThePortCantOpenAndAMalformedPortShowsItsError()
        {
            // Pointing DMT_PLC_DIR at a missing directory makes opening the port fail. The finally
            // clears the variable so later tests see the default location.
            Environment.SetEnvironmentVariable("DMT_PLC_DIR", "/nonexistent");
            try
            {
                this.Connect();
            }
            finally
            {
                Environment.SetEnvironmentVariable("DMT_PLC_DIR", null);
            }
            Assert.Equal("连接失败", this._host.State.Text);
            Assert.Equal(Color.Red, this._host.State.BackColor);

            // A port name not of the COMn form opens exactly one box, whose text contains
            // "format".
            this._host.Get<TextBox>("tbxPort").Text = "COMx";
            this._host.Click("btnConnect");

            Assert.Single(this._host.Boxes);
            Assert.Contains("format", this._host.Boxes[0]);
        }

        [Fact]
        public void CountResetPulsesItsCoilAndFailsWhenNotConnected()
        {
            // Nothing is connected yet, so the reset fails with a single box.
            this._host.Click("btnResetCount_Motor01");
            Assert.Equal(new[] { "清除计数失败" }, this._host.Boxes);

            // M1 and M3 are preset to 1 so the asserts can show that each reset leaves its coil at
            // 0: motor 1 uses M1 and motor 2 uses M3.
            Plc.Set("M1", 1);
            Plc.Set("M3", 1);
            this.Connect();
            this._host.Click("btnResetCount_Motor01");
            this._host.Click("btnResetCount_Motor02");

            Assert.Equal(new[] { "清除计数失败", "清除计数成功", "清除计数成功" }, this._host.Boxes);
            Assert.Equal(0u, Plc.Get("M1"));
            Assert.Equal(0u, Plc.Get("M3"));
        }

        [Fact]
        public void LightButtonSetsItsCoilAndFlipsItsText()
        {
            this.Connect();
            this._host.Click("btnLightControl_Motor01");

            // The first click sets M2 and flips the button text; the second clears M2 and flips
            // the text back.
            Assert.Equal(1u, Plc.Get("M2"));
            Assert.Equal("光源灭", this._host.Get<Button>("btnLightControl_Motor01").Text);

            this._host.Click("btnLightControl_Motor01");

            Assert.Equal(0u, Plc.Get("M2"));
            Assert.Equal("光源亮", this._host.Get<Button>("btnLightControl_Motor01").Text);
        }

        [Fact]
        public void MotorParameterIsWrittenTimesAThousandAndANonNumberIsRefused()
        {
            this.Connect();
            // 12.5 is stored as 12500 across D2010 (low word) and D2011 (high word). "abc" leaves
            // that value unchanged and only opens the refusal box.
            this._host.Enter("tbx_GrabStep_M1", "12.5");
            this._host.Enter("tbx_GrabStep_M1", "abc");

            Assert.Equal(12500u, Plc.Get32(2010));
            Assert.Equal(new[] { "写入电机一步长值： 12.5 成功", "输入内容不是数字" }, this._host.Boxes);
        }

        [Fact]
        public void ReadoutShowsTheCountsOfEachMotor()
        {
            // Motor 1's count is the 32-bit value in D2000/D2001, 1500 + (2 << 16) = 132572, and
            // D214 gives its current number 7. Motor 2 reads D2030, with D2031 absent and so 0,
            // plus D215.
            Plc.Set("D2000", 1500);
            Plc.Set("D2001", 2);
            Plc.Set("D214", 7);
            Plc.Set("D2030", 900);
            Plc.Set("D215", 4);
            this.Connect();

            this._host.Tick("T_ReadPLC", 1002);
            this._host.Tick("TimerUpd", 1);

            Assert.Equal("132572", this._host.Get<TextBox>("tbxActGrabNum_Motor01").Text);
            Assert.Equal("7", this._host.Get<TextBox>("tbxActCurrentNum_Motor01").Text);
            Assert.Equal("10", this._host.Get<Label>("lblActStepDist_Motor01").Text);
            // With IMotorNum at its default, motor 2's box stays empty. Setting it to 2 below
            // makes the next ticks fill it.
            Assert.Equal("", this._host.Get<TextBox>("tbxActGrabNum_Motor02").Text);

            this._host.Form.m_SystemParams.IMotorNum = 2;
            this._host.Tick("T_ReadPLC", 1001);
            this._host.Tick("TimerUpd", 1);

            Assert.Equal("900", this._host.Get<TextBox>("tbxActGrabNum_Motor02").Text);
            Assert.Equal("4", this._host.Get<TextBox>("tbxActCurrentNum_Motor02").Text);
        }

        [Fact]
        public void CompensatedStepFollowsTheModeAndTheCamera()
        {
            this.Connect();
            // In the default mode an offset of 1.5 gives 8500 in D2010. Mode 1 gives 11500, and an
            // offset of -1 gives 10000. This fits a base of 10000 with 1500 taken off or added on.
            this._host.Form.WriteNewDistanceToPLC(0, 1.5f);
            Assert.Equal(8500u, Plc.Get32(2010));

            this._host.Get<ComboBox>("cbxCompensateMode").SelectedIndex = 1;
            this._host.Form.WriteNewDistanceToPLC(0, 1.5f);
            Assert.Equal(11500u, Plc.Get32(2010));

            this._host.Form.WriteNewDistanceToPLC(0, -1);
            Assert.Equal(10000u, Plc.Get32(2010));

            // Camera 2 writes D2020/D2021, giving 12500 for 2.5 in mode 1. The call runs on a pool
            // thread while this thread pumps messages with DoEvents for up to five seconds. The
            // assert requires the call to finish within that time.
            Task camera = Task.Run(() => this._host.Form.WriteNewDistanceToPLC(2, 2.5f));
            Stopwatch watch = Stopwatch.StartNew();
            while (!camera.IsCompleted && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
            }
            Assert.True(camera.IsCompleted);
            Assert.Equal(12500u, Plc.Get32(2020));
        }

        [Fact]
        public void LightControlSetsTheCoilOfTheCamera()
        {
            this.Connect();
            this._host.Form.LightControl(0, true);
            // Camera 0 drives M2 and camera 2 drives M4.
            this._host.Form.LightControl(2, true);

            Assert.Equal(1u, Plc.Get("M2"));
            Assert.Equal(1u, Plc.Get("M4"));

            this._host.Form.LightControl(2, false);

            Assert.Equal(0u, Plc.Get("M4"));
        }

        [Fact]
        public void OkAndNgPulseTheCoilOfEachCamera()
        {
            this.Connect();
            string seen = string.Empty;
            bool done = false;
            // The watcher polls M8 to M15 every 5 ms and records each coil it sees at 1. Any read
            // error is ignored and the poll goes on.
            Thread watcher = new Thread(() =>
            {
                while (!done)
                {
                    for (int m = 8; m <= 15; m++)
                    {
                        try
                        {
                            if (Plc.Get("M" + m) == 1 && !seen.Contains("M" + m + ";"))
                            {
                                seen += "M" + m + ";";
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    Thread.Sleep(5);
                }
            });
            watcher.Start();
            // Each of cameras 0 to 3 pulses one OK and one NG coil for 150 ms. The asserts require
            // eight distinct coils to have been seen at 1, and all of them to be 0 again after the
            // 300 ms wait.
            for (int cam = 0; cam < 4; cam++)
            {
                this._host.Form.OutputOK(cam, 150);
                this._host.Form.OutputNG(cam, 150);
            }
            Thread.Sleep(300);
            done = true;
            watcher.Join();

            Assert.Equal(8, seen.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length);
            for (int m = 8; m <= 15; m++)
            {
                Assert.Equal(0u, Plc.Get("M" + m));
            }

            // while another caller holds the serial link, the OK outputs of cameras 1 and 0 wait for it
            Mutex link = this._host.Get<Mutex>("_mutex1");
            // The other caller holds _mutex1 for 400 ms, and the watch starts 50 ms after it
            // begins.
            Thread caller = new Thread(() =>
            {
                link.WaitOne();
                Thread.Sleep(400);
                link.ReleaseMutex();
            });
            caller.Start();
            Thread.Sleep(50);
            Stopwatch watch = Stopwatch.StartNew();
            // The call returns at once, yet 100 ms later M10 is still 0 because the link is held.
            this._host.Form.OutputOK(1, 300);
            Thread.Sleep(100);
            Assert.Equal(0u, Plc.Get("M10"));
            // This call only returns once the link is released, at least 300 ms after the watch
            // started.
            this._host.Form.OutputOK(0, 0);
            Assert.True(watch.ElapsedMilliseconds >= 300);
            // 600 ms on, M10 must be back at 0.
            Thread.Sleep(600);
            Assert.Equal(0u, Plc.Get("M10"));
        }

        [Fact]
        public void LineCommandsActOnlyWhenConnected()
        {
            // These coils are preset to 1, and the compare below requires that none of the four
            // commands changes the file before connecting.
            foreach (string coil in new[] { "M8", "M10", "M12", "M14", "M30", "M31", "M32" })
            {
                Plc.Set(coil, 1);
            }
            string before = System.IO.File.ReadAllText(Plc.File);
            this._host.Form.SendOKOff();
            this._host.Form.NGReset();
            this._host.Form.Start();
            this._host.Form.Stop();
            Assert.Equal(before, System.IO.File.ReadAllText(Plc.File));

            this.Connect();
            this._host.Form.SendOKOff();
            this._host.Form.NGReset();
            this._host.Form.Start();
            this._host.Form.Stop();

            Assert.Equal(string.Empty, System.IO.File.ReadAllText(Plc.File));
        }

        [Fact]
        public void AddressErrorsAndFailedRequestsGiveTheirTexts()
        {
            // ReadAndWrite is private. After Invoke, the array holds the fifth argument as the
            // call left it, which is the error text.
            MethodInfo readAndWrite = typeof(HostMain).GetMethod("ReadAndWrite", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<string, string> request = address =>
            {
                object[] args = { HostMain.ReadAndWriteStyle.WriteSingleCoil, address, "1", null, null };
                Assert.False((bool)readAndWrite.Invoke(this._host.Form, args));
                return (string)args[4];
            };

            // Before connecting, any request fails with the general text. Once connected, Y0 is
            // refused as a device and M1536 as out of range.
            Assert.Equal("Request Failed", request("M2"));
            this.Connect();
            Assert.Equal("Invalid Device", request("Y0"));
            Assert.Equal("Device With Such Quantity Is Out Of Valid Range", request("M1536"));
        }
    }
}
