/*
 * Stand-in for the MRDS runtime: the WinForms adapter. One UI thread runs the forms that services
 * ask for (RunForm) and the calls they make into them (FormInvoke), in the order they are posted.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Ccr.Core;

namespace Microsoft.Ccr.Adapters.WinForms
{
    public delegate Form FormHandler();

    public class RunForm
    {
        public readonly FormHandler Creator;
        public RunForm(FormHandler creator) { Creator = creator; }
    }

    public class FormInvoke
    {
        public readonly Handler Handler;
        public FormInvoke(Handler handler) { Handler = handler; }
    }

    public class WinFormsServicePort : PortSet<RunForm, FormInvoke>
    {
        static WinFormsServicePort _shared;
        Control _marshal;

        public static WinFormsServicePort Shared
        {
            get
            {
                lock (typeof(WinFormsServicePort))
                {
                    if (_shared == null) _shared = new WinFormsServicePort();
                    return _shared;
                }
            }
        }

        WinFormsServicePort()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(delegate ()
            {
                _marshal = new Control();
                _marshal.CreateControl();
                ready.Set();
                Application.Run();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
        }

        /// <summary>Posts go straight to the UI thread, so that it runs them in the order they came.</summary>
        public new void Post(object message)
        {
            RunForm run = message as RunForm;
            FormInvoke invoke = message as FormInvoke;
            _marshal.BeginInvoke(run != null ? (Action)(() => run.Creator().Show()) : () => invoke.Handler());
        }
    }
}
