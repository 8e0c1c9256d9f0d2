// Stand-in for the PREGEO program (outside software, not on these machines), started by
// AnPregeoMngr.AnPregeoLaunch.ProcessExec with the book's block name, protocol and natura.
// It does no PREGEO work: it reports what it was asked to run and ends with exit code 0.
using System;

namespace Pregeo
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Console.WriteLine("PREGEO stand-in: " + string.Join(" ", args));
            return 0;
        }
    }
}
