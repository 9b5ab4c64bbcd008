using Microsoft.VisualBasic.Devices;

namespace Listnate_kere.My {
    internal static class MyProject {
        internal static readonly Computer Computer = new Computer();

        internal static class Forms {
            private static Dialog1 _Dialog1;

            // One instance of the dialog, made anew once it has been disposed.
            internal static Dialog1 Dialog1 {
                get {
                    if (_Dialog1 == null || _Dialog1.IsDisposed) {
                        _Dialog1 = new Dialog1();
                    }
                    return _Dialog1;
                }
            }
        }
    }
}
