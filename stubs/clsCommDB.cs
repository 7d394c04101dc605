// Stand-in for the shared DB/log class that the program holds as gobjCommDB (another
// assembly's, not to be had here): the connection mcnnMate and the log file.
using System;
using System.Data.OracleClient;
using System.IO;

namespace CommDB
{
    public class clsCommDB
    {
        public OracleConnection mcnnMate;
        public bool mbln起動終了No_Log;
        private readonly string mstrLogFile;

        public clsCommDB(string strDataSource, string strLogFile)
        {
            mcnnMate = new OracleConnection("Data Source=" + strDataSource);
            mstrLogFile = strLogFile;
        }

        public void psbログ出力(string strLog)
        {
            File.AppendAllText(mstrLogFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "," + strLog + Environment.NewLine);
        }

        public void psbログ出力ERR(string strPGMID, string strLog)
        {
            psbログ出力("ERR," + strPGMID + strLog);
        }
    }
}
