/*
 * Wraps a shown HostMain for tests and reaches its non-public fields, methods and timers through
 * reflection. Unless told to keep it, the constructor deletes the saved parameters file before
 * building the form, so each test starts from defaults. A 20 ms WinForms timer sweeps the open
 * message boxes, recording their text in Boxes. Events collects each text the form raises through
 * _ShowMsg. Enter, Tick and WndProc run the form's key, timer and message handlers directly and
 * synchronously on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostPC;

namespace HostPC.Tests
{
    /// <summary>
    /// A HostMain shown as the program shows it, with its private controls reached by name;
    /// every message box it opens is noted in Boxes and closed, so that no test waits on one.
    /// </summary>
    public sealed class HostWindow : IDisposable
    {
        /// <summary>
        /// The tests delete, write and read this path as the form's saved parameters.
        /// </summary>
        public static readonly string ParamsFile = Application.StartupPath + "/Params.xml";

        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// A WinForms timer only ticks while a message loop pumps, and the modal loop of an open
        /// box counts. So a box opened by a click is closed before the click returns, which lets
        /// tests check Boxes right after Click.
        /// </summary>
        private readonly Timer _boxCloser = new Timer { Interval = 20 };

        public readonly HostMain Form;
        public readonly List<string> Boxes = new List<string>();
        public readonly List<string> Events = new List<string>();

        /// <summary>Starts a HostMain, with the parameters saved before when asked, else with none.</summary>
        public HostWindow(bool _bKeepParams = false)
        {
            if (!_bKeepParams)
            {
                File.Delete(ParamsFile);
            }
            this.Form = new HostMain();
            this._boxCloser.Tick += (s, e) =>
            {
                // Boxes are recognised by type name. ToList copies the matches first because
                // closing a box changes Application.OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The text comes from the box's non-public msgbox_text field. If a box type
                    // lacks that field, GetField returns null and this line throws.
                    this.Boxes.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                    box.Close();
                }
            };
            this._boxCloser.Start();
            // Subscribed before Show. StartTests finds the port listing as Events[0], so that text
            // is raised after construction.
            this.Form._ShowMsg += s => this.Events.Add(s);
            this.Form.Show();
        }

        public T Get<T>(string _sName)
        {
            // Only non-public instance fields are found, which is why public members such as
            // m_SystemParams are used directly. An unknown name makes GetField return null and
            // GetValue throw, and a wrong T throws InvalidCastException.
            return (T)typeof(HostMain).GetField(_sName, Private).GetValue(this.Form);
        }

        public string Info
        {
            get { return this.Get<TextBox>("tbxInfo").Text; }
        }

        public ToolStripStatusLabel State
        {
            get { return this.Get<ToolStripStatusLabel>("tsslConnectedState"); }
        }

        public void Click(string _sButton)
        {
            this.Get<Button>(_sButton).PerformClick();
        }

        /// <summary>Types the text into the box and presses Enter there.</summary>
        public void Enter(string _sBox, string _sText)
        {
            TextBox tbx = this.Get<TextBox>(_sBox);
            tbx.Text = _sText;
            // Calls the protected OnKeyPress with character 13, the carriage return that Enter
            // produces, so the box's KeyPress handlers run as if Enter were typed. No KeyDown is
            // raised.
            typeof(Control).GetMethod("OnKeyPress", Private).Invoke(tbx, new object[] { new KeyPressEventArgs((char)13) });
        }

        public void Tick(string _sTimer, int _iTimes)
        {
            Timer timer = this.Get<Timer>(_sTimer);
            // OnTick is invoked directly, so the handlers run once per pass on this thread,
            // whether or not the timer is enabled and without waiting for its interval.
            MethodInfo onTick = typeof(Timer).GetMethod("OnTick", Private);
            for (int i = 0; i < _iTimes; i++)
            {
                onTick.Invoke(timer, new object[] { EventArgs.Empty });
            }
        }

        public void WndProc(int _iMsg, int _iWParam)
        {
            // Reading Handle makes sure the window handle exists. wParam carries the command and
            // lParam is zero.
            object[] args = { Message.Create(this.Form.Handle, _iMsg, (IntPtr)_iWParam, IntPtr.Zero) };
            typeof(HostMain).GetMethod("WndProc", Private).Invoke(this.Form, args);
        }

        public void Dispose()
        {
            // The box closer is disposed first so it cannot tick while the form is torn down.
            this._boxCloser.Dispose();
            this.Form.Dispose();
        }
    }
}
