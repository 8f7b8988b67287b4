/*
 * Checks what a fresh HostMain shows at start, how its messages are stamped and raised, and that
 * the close command hides the window. Dispose deletes any parameters file a test leaves.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace HostPC.Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            System.IO.File.Delete(HostWindow.ParamsFile);
        }

        [Fact]
        public void StartListsThePortsAndAsksForOneWhenNoneIsSaved()
        {
            using (HostWindow host = new HostWindow())
            {
                Assert.Contains("设备存在串口=>COM3", host.Info);
                Assert.Contains("请输入设备上存在的串口号", host.Info);
                Assert.Empty(host.Boxes);
            }
        }

        [Fact]
        public void MessagesAreTimeStampedInTheInfoBoxAndRaised()
        {
            using (HostWindow host = new HostWindow())
            {
                // Each info line is a timestamp ending in a digit, then ": ", the text and CRLF.
                // The raised event carries only the text.
                Assert.Matches(new Regex(@"^\S.*\d: 设备存在串口=>COM3\r\n", RegexOptions.Multiline), host.Info);
                Assert.Equal("设备存在串口=>COM3", host.Events[0]);

                // With 5001 characters in the box, the next message, from the failed light
                // request, replaces everything before it.
                host.Get<TextBox>("tbxInfo").Text = new string('x', 5001);
                host.Click("btnLightControl_Motor01");

                Assert.Matches(@"^[^x]+: Request Failed\r\n$", host.Info);
            }
        }

        [Fact]
        public void CloseBoxHidesTheWindow()
        {
            using (HostWindow host = new HostWindow())
            {
                // 0x0112 is WM_SYSCOMMAND and 0xF060 is SC_CLOSE, the title-bar close command.
                host.WndProc(0x0112, 0xF060);

                Assert.False(host.Form.Visible);
            }
        }
    }
}
