using Microsoft.VisualBasic.Devices;

namespace EbootServerRetriever.My
{
    /// <summary>
    /// The part of VB's My namespace that Form1 calls: My.Computer, whose FileSystem reads, writes
    /// and checks the files.
    /// </summary>
    internal static class MyProject
    {
        private static readonly Computer m_Computer = new Computer();

        internal static Computer Computer
        {
            get
            {
                return m_Computer;
            }
        }
    }
}
