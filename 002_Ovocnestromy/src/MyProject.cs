/*
 * Shares one Visual Basic Computer instance, created when the class initialises.
 */
namespace Ovocne_stromy.My
{
    using Microsoft.VisualBasic.Devices;

    internal static class MyProject
    {
        internal static readonly Computer Computer = new Computer();
    }
}
