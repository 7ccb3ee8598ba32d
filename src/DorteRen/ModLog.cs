using System.Collections;
using System.Collections.Generic;
using static DorteRen.SparrowComms;
using System.Windows.Forms;

namespace DorteRen
{
    sealed class ModLog
    {
        public static Queue Logqueue = default;
        public struct sMessage
        {
            public int Code;
            public string message;
        }

        public static bool StartLogRead = false;
        public static Queue[] DataQueue = new Queue[9];
        public static sGARSATROMachine[] GARSATROMachine = new sGARSATROMachine[9];

        public static System.IO.StreamWriter objWriter;
        public static bool FullDebug = false;
        public static int logcounter = 0;
        public static int totallogcount = 0;
        public static bool IsBusy;
        public static string LogFilePath;

        public static void OpenFile()
        {
            objWriter = new System.IO.StreamWriter(LogFilePath, true);
        }

        public static void CloseFile()
        {
            try
            {
                objWriter.Flush();
            }
            finally
            {
                objWriter.Close();
                objWriter = null;
            }

        }

    }
}
