/*
 * Shares one Visual Basic Computer instance, created when the class initialises.
 */
using Microsoft.VisualBasic.Devices;

namespace Pnouci.My
{
    internal static class MyProject
    {
        internal static readonly Computer Computer = new Computer();
    }
}
