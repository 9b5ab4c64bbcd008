/*
 * Runs the WinForms message loop with Form1 until that window closes.
 */
using System.Windows.Forms;

namespace Listnate_kere {
    internal static class Program {
        private static void Main() {
            Application.Run(new Form1());
        }
    }
}
