/*
 * Starts the report program and holds the state its forms share. fnc初期処理 reads key=value settings
 * from LP2543.ini and items from MT2540.xml beside the executable, opens the database connection
 * in gobjCommDB, builds the two shared dialogs on that connection and returns the main form, which
 * Main runs. After that the forms read and write the static fields: btn店舗検索_Click stores the
 * picked store code and name in gudt検索条件, and gdtbMain, rebuilt by subMainDataTable_Set, is shown
 * through a view filtered on DELETE_FLAG = 0. The connection and dialogs are null until fnc初期処理
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic.CompilerServices;

// **********************************************************************
// 
// プログラムＩＤ       ：MT2540
// プログラム名         ：売変状況一覧 (起動と共通変数)
// 
namespace LP2543
{
    public static class ModMT2540_Main
    {
        public enum enm出力対象
        {
            すべて,
            在庫あり,
            在庫なし
        }

        /// <summary>
        /// One tickable entry holding a code, a name and whether it is ticked; mFrm品番選択 shows it as
        /// "code name" and writes blnBSEL back on OK.
        /// </summary>
        public struct udtSET_Def
        {
            public bool blnBSEL;
            public string strCd;
            public string strBNM;
        }

        public struct udt検索条件_Def
        {
            public int int売上期間;
            public bool bln商品コード単位;
            public bool bln品番単位;
            public enm出力対象 int出力対象;
            public int intTenpo_Sel;
            public string strTENPO_CD;
            public string strTENPO_NM;
            public int intTenpo_Max;
            public int intHinban_Sel;
            public string strHINBAN_CD;
            public string strHINBAN_NM;
            public int intHinban_Max;
            public int intGroup_Max;
            public udtSET_Def[] udtBUMON_SET;
            public udtSET_Def[] udtGROUP_SET;
            public int intmaker_Sel;
            public string strMAKER_CD;
            public int intBumon_Sel;
            public string strBUMON_CD;
        }

        public struct udt項目Data_Def
        {
            public int mintFlag;
            public string mstrName;
            public long mlngInitFrom;
            public long mlngInitTo;
        }

        public static udt検索条件_Def gudt検索条件;
        /// <summary>
        /// Indexes run from 0 to 36; fnc初期処理 fills 1 and 16, and the rest keep their zero and null
        /// defaults.
        /// </summary>
        public static udt項目Data_Def[] gudt項目Data = new udt項目Data_Def[37];
        public static DataTable gdtbMain;

        public static CommDB.clsCommDB gobjCommDB;
        public static string gstrPGMID;
        public static int gintIni会社;
        public static bool gblnColorNameType;
        public static bool gblnSizeNameType;
        public static bool gblnBumonZkubnNot2;
        public static int gintSyohnTenpoLock;

        public static frmMASTER_GET.mfrmMASTER_GET gFrmMs_Get;
        public static Frm店舗選択.mFrm店舗選択 gFrm店舗選択;

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // fnc初期処理 runs before the message loop starts, so a missing file, a missing key or a
            // bad number ends the program by exception before any form shows.
            Application.Run(fnc初期処理());
        }

        /// <summary>
        /// 設定(LP2543.ini, MT2540.xml)を読み、DBに接続し、共通ダイアログを作って画面を返す。
        /// </summary>
        public static frmMT2540 fnc初期処理()
        {
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            Dictionary<string, string> dicIni = new Dictionary<string, string>();
            // Each line is split at its first '='. Lines with no '=', or starting with one, are
            // skipped, and a repeated key keeps its last value. Example: "会社 = 12" gives the key
            // "会社" and the value "12".
            foreach (string strLine in File.ReadAllLines(Path.Combine(strDir, "LP2543.ini"), Encoding.UTF8))
            {
                int intEq = strLine.IndexOf('=');
                if (intEq > 0) dicIni[strLine.Substring(0, intEq).Trim()] = strLine.Substring(intEq + 1).Trim();
            }
            // An absent key throws KeyNotFoundException, and the flags are true only for exactly
            // "1".
            gintIni会社 = Conversions.ToInteger(dicIni["会社"]);
            gblnColorNameType = dicIni["COLORNAMETYPE"] == "1";
            gblnSizeNameType = dicIni["SIZENAMETYPE"] == "1";
            gblnBumonZkubnNot2 = dicIni["BUMONZKUBNNOT2"] == "1";
            gintSyohnTenpoLock = Conversions.ToInteger(dicIni["SYOHNTENPOLOCK"]);

            gobjCommDB = new CommDB.clsCommDB(Path.Combine(strDir, dicIni["DATASOURCE"]), Path.Combine(strDir, dicIni["LOGFILE"]));
            gobjCommDB.mcnnMate.Open();
            gstrPGMID = "MT2540";

            frmMT2540.XmlData udtXml;
            using (FileStream fs = File.OpenRead(Path.Combine(strDir, "MT2540.xml")))
            {
                udtXml = (frmMT2540.XmlData)new XmlSerializer(typeof(frmMT2540.XmlData)).Deserialize(fs);
            }
            gudt項目Data[1] = fnc項目Data(udtXml.Xml店舗);
            gudt項目Data[16] = fnc項目Data(udtXml.Xml品番);

            gFrmMs_Get = new frmMASTER_GET.mfrmMASTER_GET(gobjCommDB.mcnnMate);
            gFrm店舗選択 = new Frm店舗選択.mFrm店舗選択();

            frmMT2540 frm = new frmMT2540();
            frm.Text = udtXml.Xmlタイトル;
            return frm;
        }

        /// <summary>項目文字列 "flag,name,from,to"</summary>
        private static udt項目Data_Def fnc項目Data(string strItem)
        {
            // Example: "1,Name,100,200" gives flag 1, name Name, from 100 and to 200. Fewer than
            // four parts throws, and extra parts are ignored.
            string[] strPart = strItem.Split(',');
            udt項目Data_Def udt = new udt項目Data_Def();
            udt.mintFlag = Conversions.ToInteger(strPart[0]);
            udt.mstrName = strPart[1];
            udt.mlngInitFrom = Conversions.ToLong(strPart[2]);
            udt.mlngInitTo = Conversions.ToLong(strPart[3]);
            return udt;
        }

        public static void subMainDataTable_Set()
        {
            // Each call replaces the table with one holding only DELETE_FLAG, default 0, so new
            // rows show in the grid's filtered view.
            gdtbMain = new DataTable();
            gdtbMain.Columns.Add("DELETE_FLAG", typeof(int)).DefaultValue = 0;
        }
    }
}
