/*
 * Keeps one shared Computer, MyApplication and MyForms instance for the program. MyForms builds
 * Form1 on first access and builds a new one once the old form is disposed, so callers always
 * receive a usable form.
 */
using Microsoft.VisualBasic.Devices;

namespace klikerinstaller.My
{
    // The members of the My namespace that the program uses.
    internal static class MyProject
    {
        internal static Computer Computer { get; } = new Computer();

        internal static MyApplication Application { get; } = new MyApplication();

        internal static MyForms Forms { get; } = new MyForms();

        internal sealed class MyForms
        {
            private Form1 _Form1;

            public Form1 Form1
            {
                get
                {
                    // Closing a shown form disposes it, and the tests rely on this check to get a
                    // fresh installer after each Close.
                    if (_Form1 == null || _Form1.IsDisposed)
                        _Form1 = new Form1();
                    return _Form1;
                }
            }
        }
    }
}
