using System.Windows.Forms;

namespace LP2543
{
    public class mFrm品番選択 : Form
    {
        public string mstr名称;
        public int mintBumon_Max;
        public int mintGroup_Max;
        public ModMT2540_Main.udtSET_Def[] mudtBUMON_SET;
        public ModMT2540_Main.udtSET_Def[] mudtGROUP_SET;
        public string mstrMakerList;
        public string mstrBumonList;
        public bool mblnOutFlag;
    }
}
