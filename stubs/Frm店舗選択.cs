// Stand-in for the shared store dialog (another assembly's, not to be had here).
using System.Windows.Forms;

namespace Frm店舗選択
{
    public struct udtTENPO_SET_Def
    {
        public bool blnTSEL;
        public int intCd;
        public string strTNM;
    }

    public class mFrm店舗選択 : Form
    {
        public CommDB.clsCommDB gobjcommDB;
        public int mint店舗選択;
        public string mstr名称;
        public int mintTenpo_S;
        public int mintTenpo_E;
        public int mintTenpo_Max;
        public udtTENPO_SET_Def[] mudtTENPO_SET;
        public bool mblnOutFlag;
    }
}
