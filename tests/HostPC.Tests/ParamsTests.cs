/*
 * Checks that HostMain writes its parameters to the XML file as they change and shows them again
 * on the next start. It also checks that auto-connect at start depends on the saved port being
 * listed, and that Params survives a write and read through CYVIRIO. Each test clears the PLC file
 * both when constructed and in Dispose, and Dispose also removes the parameters file, so no state
 * carries over between tests. Saved rereads the file on every access, so each assert sees what is
 * on disk at that moment.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace HostPC.Tests
{
    public class ParamsTests : IDisposable
    {
        public ParamsTests()
        {
            Plc.Clear();
        }

        public void Dispose()
        {
            Plc.Clear();
            System.IO.File.Delete(HostWindow.ParamsFile);
        }

        private static Params Saved
        {
            get { return CYVIRIO.ReadXml<Params>(HostWindow.ParamsFile); }
        }

        [Fact]
        public void EveryChangeIsSavedAndShownAtTheNextStart()
        {
            using (HostWindow first = new HostWindow())
            {
                int raised = 0;
                // Four raises are expected: the mode change, the two Enters and the save button.
                // The checkbox change adds none.
                first.Form._SaveParams += () => raised++;

                first.Get<ComboBox>("cbxCompensateMode").SelectedIndex = 1;
                Assert.Equal(Params.CompensationMode.反补偿, Saved.CompensateMode);

                first.Enter("tbx_ZhouChang_M1", "2600");
                first.Enter("tbx_ThresDistance_M2", "0.75");
                Assert.Equal(2600f, Saved.MotorPamrams01.FZhouChang);
                Assert.Equal(0.75f, Saved.MotorPamrams02.FThresDistance);

                first.Get<CheckBox>("cbx_AutoConnect").Checked = true;
                // Ticking the checkbox alone does not write the file; the flag only reaches disk
                // with the motor save button.
                Assert.False(Saved.BAutoConnect);
                first.Click("btnSaveParams_Motor02");
                Assert.True(Saved.BAutoConnect);
                Assert.Equal(4, raised);
            }
            // Passing true keeps the file just written, so the new form starts from it and shows
            // the numbers back as the texts 2600 and 0.75.
            using (HostWindow next = new HostWindow(true))
            {
                Assert.Equal("反补偿", next.Get<ComboBox>("cbxCompensateMode").Text);
                Assert.Equal("2600", next.Get<TextBox>("tbx_ZhouChang_M1").Text);
                Assert.Equal("0.75", next.Get<TextBox>("tbx_ThresDistance_M2").Text);
                Assert.True(next.Get<CheckBox>("cbx_AutoConnect").Checked);
            }
        }

        [Fact]
        public void SavedListedPortConnectsAtStartAndAnUnlistedOneIsAskedFor()
        {
            // COM3 is among the listed ports, as StartTests shows. With BAutoConnect set, the form
            // connects while starting and never prompts for a port.
            CYVIRIO.WriteXML(HostWindow.ParamsFile, new Params { SComName = "COM3", BAutoConnect = true });
            using (HostWindow host = new HostWindow(true))
            {
                Assert.Equal("连接成功", host.State.Text);
                Assert.Equal("COM3", host.Get<TextBox>("tbxPort").Text);
                Assert.DoesNotContain("请输入设备上存在的串口号", host.Info);
            }

            // COM9 is not listed, so the start leaves the link down and writes the port prompt to
            // the info box instead.
            CYVIRIO.WriteXML(HostWindow.ParamsFile, new Params { SComName = "COM9", BAutoConnect = true });
            using (HostWindow host = new HostWindow(true))
            {
                Assert.NotEqual("连接成功", host.State.Text);
                Assert.Contains("请输入设备上存在的串口号", host.Info);
            }
        }

        [Fact]
        public void ParamsSurviveTheXmlRoundTrip()
        {
            Params saved = new Params { SComName = "COM4", BAutoConnect = true, IMotorNum = 2, CompensateMode = Params.CompensationMode.反补偿 };
            saved.MotorPamrams02.FGrabStep = 12.5f;
            saved.MotorPamrams02.FEncoderResolution = 4096;

            // WriteXML reports success as true.
            Assert.True(CYVIRIO.WriteXML(HostWindow.ParamsFile, saved));
            Params read = Saved;
            System.IO.File.Delete(HostWindow.ParamsFile);

            Assert.Equal("COM4", read.SComName);
            Assert.True(read.BAutoConnect);
            Assert.Equal(2, read.IMotorNum);
            Assert.Equal(Params.CompensationMode.反补偿, read.CompensateMode);
            Assert.Equal(12.5f, read.MotorPamrams02.FGrabStep);
            Assert.Equal(4096f, read.MotorPamrams02.FEncoderResolution);
            // Motor 1 was never set, so its FZhouChang keeps 2000 through the round trip.
            Assert.Equal(2000f, read.MotorPamrams01.FZhouChang);
        }
    }
}
