// Stand-in for the shared master lookup dialog (another assembly's, not to be had here).
using System.Data.OracleClient;
using System.Windows.Forms;

namespace frmMASTER_GET
{
    public class mfrmMASTER_GET : Form
    {
        public bool mblnInCond1_Flag;
        public string mstrInCond1_Name;
        public long mlngInCond1_From;
        public long mlngInCond1_To;
        public bool mblnInCond2_Flag;
        public string mstrInCond2_Name;
        public long mlngInCond2_From;
        public long mlngInCond2_To;
        public int mintInMaster;
        public int mintInKaisya;
        public bool mblnOutFlag;
        public long mlngOutCD;
        public string mstrOutNM;
        private readonly OracleConnection mcnnMate;

        public mfrmMASTER_GET(OracleConnection cnnMate)
        {
            mcnnMate = cnnMate;
        }
    }
}
