/*
 * A tick list of item codes for the program's company. The caller may preload mudtBUMON_SET with
 * mintBumon_Max; if that count is 0, OnLoad reads the codes from the HINBAN table. The list holds
 * one line per array entry in array order. OK copies each tick back to the entry at the same index
 * and sets mblnOutFlag, while キャンセル closes without changing either.
 */
using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

// **********************************************************************
// 
// プログラム名         ：品番選択 (会社の品番を一覧し、チェックした品番を返す)
// 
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

        private readonly CheckedListBox chk品番 = new CheckedListBox { Name = "chk品番", Dock = DockStyle.Fill, CheckOnClick = true };

        public mFrm品番選択()
        {
            Button btnOK = new Button { Name = "btnOK", Text = "OK", Dock = DockStyle.Right };
            Button btnキャンセル = new Button { Name = "btnキャンセル", Text = "キャンセル", Dock = DockStyle.Right };
            Panel pnlボタン = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            pnlボタン.Controls.Add(btnOK);
            pnlボタン.Controls.Add(btnキャンセル);
            Controls.Add(chk品番);
            Controls.Add(pnlボタン);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 400);

            btnOK.Click += (s, e) =>
            {
                // Index i of the list is index i of the array, because OnLoad added them in the
                // same order.
                for (int i = 0; i < mintBumon_Max; i++)
                {
                    mudtBUMON_SET[i].blnBSEL = chk品番.GetItemChecked(i);
                }
                mblnOutFlag = true;
                Close();
            };
            btnキャンセル.Click += (s, e) => Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = mstr名称;
            // A count of 0 means nothing was preloaded, so even an empty preloaded set leads to a
            // database read.
            if (mintBumon_Max == 0)
            {
                sub品番読込();
            }
            for (int i = 0; i < mintBumon_Max; i++)
            {
                chk品番.Items.Add(mudtBUMON_SET[i].strCd + " " + mudtBUMON_SET[i].strBNM, mudtBUMON_SET[i].blnBSEL);
            }
        }

        private void sub品番読込()
        {
            OracleCommand odcmMySql = new OracleCommand();
            odcmMySql.Connection = ModMT2540_Main.gobjCommDB.mcnnMate;
            // GROUP BY HINBAN with MAX(NM) yields one row per code, ordered by code, even when
            // several rows share that code.
            odcmMySql.CommandText = "SELECT HINBAN, MAX(NM) AS NM FROM HINBAN WHERE KAISYA = :KAISYA GROUP BY HINBAN ORDER BY HINBAN";
            odcmMySql.Parameters.AddWithValue("KAISYA", ModMT2540_Main.gintIni会社);

            List<ModMT2540_Main.udtSET_Def> lst = new List<ModMT2540_Main.udtSET_Def>();
            OracleDataReader odrMyReader = odcmMySql.ExecuteReader();
            while (odrMyReader.Read())
            {
                lst.Add(new ModMT2540_Main.udtSET_Def { strCd = Conversions.ToString(odrMyReader["HINBAN"]), strBNM = Conversions.ToString(odrMyReader["NM"]) });
            }
            odrMyReader.Close();
            // The count is taken from the new array so the two stay in step, and every entry
            // starts unticked.
            mudtBUMON_SET = lst.ToArray();
            mintBumon_Max = mudtBUMON_SET.Length;
        }
    }
}
