/*
 * Runs the WinForms message loop with Form1 until that window closes.
 */
namespace Ovocne_stromy
{
    using System.Windows.Forms;

    internal static class Program
    {
        private static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
