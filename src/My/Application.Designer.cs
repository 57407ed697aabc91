using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using klikerinstaller.My;

namespace klikerinstaller.My
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    internal class MyApplication : WindowsFormsApplicationBase
    {
        public delegate void ApplyHighDpiModeEventHandler(object sender, ApplyHighDpiModeEventArgs e);

        [DebuggerStepThrough]
        public MyApplication() : base(AuthenticationMode.Windows)
        {
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [DebuggerStepThrough]
        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.Form1;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [STAThread]
        [DebuggerHidden]
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        internal static void Main(string[] Args)
        {
            try
            {
                Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
            }
            finally
            {
            }

            MyProject.Application.Run(Args);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ApplyHighDpiModeEventHandler ApplyHighDpiModeEvent;
        public event ApplyHighDpiModeEventHandler ApplyHighDpiMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ApplyHighDpiModeEvent = (ApplyHighDpiModeEventHandler)Delegate.Combine(ApplyHighDpiModeEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ApplyHighDpiModeEvent = (ApplyHighDpiModeEventHandler)Delegate.Remove(ApplyHighDpiModeEvent, value);
            }

        }

        private HighDpiMode? _highDpiMode = null;
        internal HighDpiMode HighDpiMode
        {
            get
            {
                if (this._highDpiMode.HasValue)
                    return this._highDpiMode.Value;
                return MyProject.Application.HighDpiMode;
            }

            set
            {
                this._highDpiMode = value;
            }
        }

        protected override bool OnInitialize(ReadOnlyCollection<string> commandLineArgs)
        {
            var args = new ApplyHighDpiModeEventArgs(_highDpiMode == null ? HighDpiMode.SystemAware : _highDpiMode.Value);
            var evt = ApplyHighDpiModeEvent;
            if (evt != null)
                evt(this, args);
            Application.SetHighDpiMode(args.HighDpiMode);
            return base.OnInitialize(commandLineArgs);
        }
    }

    public class ApplyHighDpiModeEventArgs : EventArgs
    {
        public ApplyHighDpiModeEventArgs(HighDpiMode highDpiMode) => HighDpiMode = highDpiMode;

        public HighDpiMode HighDpiMode { get; set; }
    }
}
