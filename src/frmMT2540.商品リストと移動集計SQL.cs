/*
 * Builds Oracle SQL text fragments that a caller combines into one larger statement to total
 * receipts, transfers and sales per store and item, and to find each store's last stocktake before
 * a cut-off value. Each fragment is returned as a parenthesized subquery with no alias.
 * fncSQL_jan_list is the base store-and-product list, and fncSQL_jan_bhn_list and the two
 * full-list builders embed it. The full lists and the three sum builders read a query name
 * jan_bhn_list whose columns match what fncSQL_jan_bhn_list selects. Every builder reads the
 * search settings from module globals when it runs, so fragments meant to be combined must be
 * built with the same settings, or their GROUP BY keys will not line up.
 */
using System.Windows.Forms;
using static LP2543.ModMT2540_Main;


namespace LP2543
{
    partial class frmMT2540
    {
        //***************** JANリスト取得用SQL文 *****************
        private string fncSQL_jan_list()
        {
            // Returns one row per store and product for the configured company, as "( ... )  "
            // with no alias. Callers append their own alias, as the other builders here do with
            // "jl". Store, product-number, store-lock and department settings each add or swap
            // WHERE lines, so two calls give the same text only while those globals are unchanged.
            string SQLWork;
            SQLWork = "";
            // Every piece ends with "\r\n" because the SQL line comments ("-- ...") run to the end
            // of their line. Without the break, the next appended clause would become part of the
            // comment and drop out of the query.
            SQLWork = SQLWork + "(                                                                              " + "\r\n";
            SQLWork = SQLWork + "-------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 対象店舗, 対象商品                                                          " + "\r\n";
            SQLWork = SQLWork + "-------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "        SELECT                                                                 " + "\r\n";
            SQLWork = SQLWork + "                   tm.KAISYA               AS  KAISYA       -- 会社コード      " + "\r\n";
            SQLWork = SQLWork + "                 , tm.CD                   AS  TENPO        -- 店舗コード      " + "\r\n";
            SQLWork = SQLWork + "                 , sm.CD                   AS  JAN          -- 商品コード      " + "\r\n";
            // Turns both 0 and NULL into NULL so that the later MIN over several products skips
            // them. If 0 were kept, MIN would return 0 whenever any product in a group lacked a
            // first-entry value, hiding the real values of the others.
            SQLWork = SQLWork + "                 , CASE WHEN NVL(sm.SSDATE,0) = 0                              " + "\r\n";
            SQLWork = SQLWork + "                        THEN NULL                                              " + "\r\n";
            SQLWork = SQLWork + "                        ELSE sm.SSDATE                                         " + "\r\n";
            SQLWork = SQLWork + "                   END                     AS  SSDATE       -- 初回投入日      " + "\r\n";
            // Replaces a NULL product number with a single space because fncSQL_jan_bhn_list joins
            // on HINBAN equality. A NULL there would never match and would drop the product from
            // its result.
            SQLWork = SQLWork + "                 , NVL(sm.HINBAN,' ')      AS  HINBAN       -- 品番            " + "\r\n";
            SQLWork = SQLWork + "          FROM                                                                 " + "\r\n";
            // The tables are listed with commas and joined only through WHERE conditions. Any
            // condition left out therefore becomes a cross product of stores and products.
            SQLWork = SQLWork + "                   TENPO  tm                                                   " + "\r\n";
            SQLWork = SQLWork + "                 , SYOHN  sm                                                   " + "\r\n";
            //'-- 部門区分2（廃止）を除く
            if (gblnBumonZkubnNot2 == true)
            {
                // The BUMON table is added only under the same flag that adds its join conditions
                // further down. Adding it without those conditions would multiply every row by the
                // number of department rows, and the conditions without the table would reference
                // an unknown alias bm.
                SQLWork = SQLWork + "             , BUMON  bm                                                   " + "\r\n";
            }
            SQLWork = SQLWork + "          WHERE                                                                " + "\r\n";
            // The company code is written into the text as a literal number, not bound as a
            // parameter.
            SQLWork = SQLWork + "                   tm.KAISYA   =  " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(gintIni会社) + "\r\n";
            if (gudt検索条件.intTenpo_Sel != 0)
            {
                // strTENPO_CD goes inside IN ( ) exactly as it stands, so it must already be a
                // comma-separated list of valid SQL values. When intTenpo_Sel is 0, no store
                // filter is added and every store of the company is included.
                SQLWork = SQLWork + "        AND    tm.CD       IN (" + gudt検索条件.strTENPO_CD + ")" + "\r\n";
            }
            SQLWork = SQLWork + "            AND    sm.KAISYA   =  tm.KAISYA                                    " + "\r\n";
            // Excludes product code 0 from the list.
            SQLWork = SQLWork + "            AND    sm.CD       <> 0                                            " + "\r\n";
            // When gintSyohnTenpoLock is 0, each product row belongs to one store and must match
            // that store. Otherwise only product rows with TENPO 0 are used, and the join pairs
            // each of them with every selected store. For example, 3 stores and 5 such products
            // give 15 rows.
            if (gintSyohnTenpoLock == 0)
            {
                SQLWork = SQLWork + "        AND    sm.TENPO    =  tm.CD                                        " + "\r\n";
            }
            else
            {
                SQLWork = SQLWork + "        AND    sm.TENPO    =  0                                            " + "\r\n";
            }
            if (gudt検索条件.intHinban_Sel != 0)
            {
                // Compares the upper-cased stored product number, so entries in strHINBAN_CD must
                // themselves be upper case to match. Like the store list, the text is inserted
                // verbatim.
                SQLWork = SQLWork + "        AND  UPPER(sm.HINBAN) IN (" + gudt検索条件.strHINBAN_CD + ")" + "\r\n";
            }
            //'-- 部門区分2（廃止）を除く
            if (gblnBumonZkubnNot2 == true)
            {
                // These are inner-join conditions, so a product whose BUMON code has no matching
                // BUMON row is dropped whenever this flag is on.
                SQLWork = SQLWork + "        AND    bm.KAISYA   =  tm.KAISYA                                    " + "\r\n";
                SQLWork = SQLWork + "        AND    bm.CD       =  sm.BUMON                                     " + "\r\n";
                // NVL keeps departments whose ZKUBN is NULL. Only value 2 is excluded.
                SQLWork = SQLWork + "        AND    NVL(bm.ZKUBN,0) <> 2                                        " + "\r\n";
            }
            // The closing parenthesis pairs with the one opened at the start. The trailing spaces
            // separate it from the alias the caller appends.
            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** JAN＋初回投入日＋期間ごとの値下げ日リスト取得用SQL文 *****************
        private string fncSQL_jan_bhn_list()
        {
            // Produces, for every row of the base list, the first-entry value (SSDATE and FMDATE),
            // the period value (TODATE) and the first markdown value (BHDATE) of its group. The
            // group is store plus product number, or store plus product number plus product code
            // when bln商品コード単位 is set. The base list is embedded twice, once as jl in the outer
            // query and once inside tmp1, and both copies must come from the same settings.
            string SQLWork;
            string str売上期間;
            SQLWork = "";
            // int売上期間 is inserted as a plain number both as TODATE and as the default BHDATE. The
            // numeric BETWEEN and < comparisons elsewhere treat it on the same scale as the S_DATE
            // and SSDATE columns.
            str売上期間 = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(gudt検索条件.int売上期間);
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 対象店舗, 対象商品, 初回投入日, 売上期間, 値下げ日                            " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            // An Oracle optimizer hint that asks for the subquery result to be computed once and
            // stored when this text is used as a named WITH subquery. Repeated references then
            // read that stored result instead of re-running the query.
            SQLWork = SQLWork + "SELECT     /*+ MATERIALIZE */                                                    " + "\r\n";
            SQLWork = SQLWork + "           jl.KAISYA               AS  KAISYA       -- 会社コード                " + "\r\n";
            SQLWork = SQLWork + "         , jl.TENPO                AS  TENPO        -- 店舗コード                " + "\r\n";
            SQLWork = SQLWork + "         , jl.JAN                  AS  JAN          -- 商品コード                " + "\r\n";
            SQLWork = SQLWork + "         , jl.HINBAN               AS  HINBAN       -- 品番                      " + "\r\n";
            // FMDATE and SSDATE both take the group's first-entry value. The KIKAN_ sums in the
            // sum builders therefore start at the same point as their join window.
            SQLWork = SQLWork + "         , tmp2.SSDATE             AS  FMDATE       -- 売上期間開始日            " + "\r\n";
            SQLWork = SQLWork + "         , " + str売上期間 + "       AS  TODATE       -- 売上期間終了日            " + "\r\n";
            SQLWork = SQLWork + "         , tmp2.SSDATE             AS  SSDATE       -- 初回投入日                " + "\r\n";
            SQLWork = SQLWork + "         , tmp2.BHDATE             AS  BHDATE       -- 値下げ日                  " + "\r\n";
            SQLWork = SQLWork + "  FROM                                                                           " + "\r\n";
            // The outer copy of the base list supplies one output row per store and product,
            // including every product code in a product-number group. tmp2 then attaches the
            // group-level values to each of those rows.
            SQLWork = SQLWork + fncSQL_jan_list() + "jl                                                           " + "\r\n";
            SQLWork = SQLWork + "         ,                                                                       " + "\r\n";
            SQLWork = SQLWork + "           (                                                                     " + "\r\n";
            SQLWork = SQLWork + "            SELECT                                                               " + "\r\n";
            SQLWork = SQLWork + "                       tmp1.KAISYA             AS  KAISYA       -- 会社コード    " + "\r\n";
            SQLWork = SQLWork + "                     , tmp1.TENPO              AS  TENPO        -- 店舗コード    " + "\r\n";
            SQLWork = SQLWork + "                     , tmp1.HINBAN             AS  HINBAN       -- 品番          " + "\r\n";
            // The product code appears in tmp2's select list only in product-code mode. The GROUP
            // BY further down and the join condition at the end are switched by the same flag, and
            // all three must change together.
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "                 , tmp1.JAN                AS  JAN          -- 商品コード    " + "\r\n";
            }
            // MIN ignores the NULLs that fncSQL_jan_list made from 0 and NULL. A group with no
            // first-entry value at all gets 0, which the sum builders later exclude through their
            // SSDATE <> 0 join condition.
            SQLWork = SQLWork + "                     , CASE WHEN MIN(tmp1.SSDATE) IS NULL                        " + "\r\n";
            SQLWork = SQLWork + "                            THEN 0                                               " + "\r\n";
            SQLWork = SQLWork + "                            ELSE MIN(tmp1.SSDATE)                                " + "\r\n";
            SQLWork = SQLWork + "                       END                     AS  SSDATE       -- 初回投入日    " + "\r\n";
            // The group's markdown value is the earliest one among its products. For example,
            // product A has markdowns at 20 and 25 and product B has none (period value 30), so
            // the group gets 20. In product-code mode each product keeps its own value.
            SQLWork = SQLWork + "                     , MIN(tmp1.BHDATE)        AS  BHDATE       -- 値下げ日      " + "\r\n";
            SQLWork = SQLWork + "              FROM                                                               " + "\r\n";
            // tmp1 reduces the joined markdown rows to one row per store and product code before
            // the product-number grouping above is applied.
            SQLWork = SQLWork + "                      (                                                                        " + "\r\n";
            SQLWork = SQLWork + "                       SELECT                                                                  " + "\r\n";
            SQLWork = SQLWork + "                                  jl.KAISYA               AS  KAISYA       -- 会社コード       " + "\r\n";
            SQLWork = SQLWork + "                                , jl.TENPO                AS  TENPO        -- 店舗コード       " + "\r\n";
            SQLWork = SQLWork + "                                , jl.JAN                  AS  JAN          -- 商品コード       " + "\r\n";
            // MAX picks one product number and one first-entry value per store and product code.
            // These are the values the product-number grouping above then works with.
            SQLWork = SQLWork + "                                , MAX(jl.HINBAN)          AS  HINBAN       -- 品番             " + "\r\n";
            SQLWork = SQLWork + "                                , MAX(jl.SSDATE)          AS  SSDATE       -- 初回投入日       " + "\r\n";
            // When no markdown row matched, the outer join leaves bh.KAISYA NULL, and the period
            // value stands in as the markdown value. A product that was never marked down
            // therefore has BHDATE equal to TODATE, and its BH_ sums cover the whole window.
            SQLWork = SQLWork + "                                , MIN(CASE WHEN bh.KAISYA IS NULL                              " + "\r\n";
            SQLWork = SQLWork + "                                           THEN " + str売上期間 + "" + "\r\n";
            SQLWork = SQLWork + "                                           ELSE bh.S_DATE                                      " + "\r\n";
            SQLWork = SQLWork + "                                      END                                                      " + "\r\n";
            SQLWork = SQLWork + "                                  )                       AS  BHDATE       -- 値下げ日         " + "\r\n";
            SQLWork = SQLWork + "                         FROM                                                                  " + "\r\n";
            // This is the second, independent copy of the base list, used only to find markdown
            // rows. It is rebuilt from the same globals as the outer copy.
            SQLWork = SQLWork + fncSQL_jan_list() + "jl                                                                         " + "\r\n";
            SQLWork = SQLWork + "                                  LEFT OUTER JOIN BAIHEN_ZAIHYO bh                             " + "\r\n";
            SQLWork = SQLWork + "                                  ON (                                                         " + "\r\n";
            SQLWork = SQLWork + "                                         bh.KAISYA   =  jl.KAISYA                              " + "\r\n";
            SQLWork = SQLWork + "                                    AND  bh.TENPO    =  jl.TENPO                               " + "\r\n";
            SQLWork = SQLWork + "                                    AND  bh.JAN      =  jl.JAN                                 " + "\r\n";
            // A product without a first-entry value matches no markdown row, so it falls back to
            // the period value above.
            SQLWork = SQLWork + "                                    AND  NVL(jl.SSDATE,0) <> 0                                 " + "\r\n";
            // Only markdowns strictly after the first-entry value count. A markdown on that same
            // value is ignored.
            SQLWork = SQLWork + "                                    AND  NVL(jl.SSDATE,0) <  bh.S_DATE                         " + "\r\n";
            // Only rows where the new unit price is lower than the old one count as markdowns.
            // Price increases and unchanged prices are skipped.
            SQLWork = SQLWork + "                                    AND  bh.OLD_UKIN - bh.UKIN > 0                             " + "\r\n";
            // Only markdown rows with TEKIYO_FLAG equal to 1 are considered.
            SQLWork = SQLWork + "                                    AND  bh.TEKIYO_FLAG = 1                                    " + "\r\n";
            SQLWork = SQLWork + "                                  )                                                            " + "\r\n";
            SQLWork = SQLWork + "                         GROUP BY jl.KAISYA, jl.TENPO, jl.JAN                                  " + "\r\n";
            SQLWork = SQLWork + "                      )  tmp1                                                                  " + "\r\n";
            // In product-number mode, the products of one store and product number are merged.
            // That gives them a shared first-entry value (the smallest) and a shared markdown
            // value (the smallest).
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "              GROUP BY tmp1.KAISYA, tmp1.TENPO, tmp1.HINBAN, tmp1.JAN                      " + "\r\n";
            }
            else
            {
                SQLWork = SQLWork + "              GROUP BY tmp1.KAISYA, tmp1.TENPO, tmp1.HINBAN                                " + "\r\n";
            }
            SQLWork = SQLWork + "           ) tmp2                                                                " + "\r\n";
            SQLWork = SQLWork + "  WHERE                                                                          " + "\r\n";
            // Joins every base-list row back to its group. Because HINBAN was made non-NULL in
            // fncSQL_jan_list, the HINBAN equality also keeps products that have no product
            // number.
            SQLWork = SQLWork + "           jl.KAISYA    =  tmp2.KAISYA                                           " + "\r\n";
            SQLWork = SQLWork + "    AND    jl.TENPO     =  tmp2.TENPO                                            " + "\r\n";
            SQLWork = SQLWork + "    AND    jl.HINBAN    =  tmp2.HINBAN                                           " + "\r\n";
            // In product-code mode, each row must match its own product code's group. Without this
            // condition, every product code under one product number would join every other's tmp2
            // row and duplicate rows.
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "AND    jl.JAN       =  tmp2.JAN                                              " + "\r\n";
            }
            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** 対象店舗と対象商品のFULL OUTER JOIN取得用SQL文 *****************
        private string fncSQL_full_jan_list()
        {
            // Builds every pairing of a selected store with each distinct product number and
            // product code found in the base list, and attaches the first-entry value from
            // jan_bhn_list. Pairs with no matching jan_bhn_list row get SSDATE 0.
            string SQLWork;
            SQLWork = "";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 対象店舗と対象商品のFULL OUTER JOINリスト                                     " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "SELECT                                                                           " + "\r\n";
            SQLWork = SQLWork + "           tmp3.KAISYA             AS  KAISYA       -- 会社コード                " + "\r\n";
            SQLWork = SQLWork + "         , tmp3.TENPO              AS  TENPO        -- 店舗コード                " + "\r\n";
            SQLWork = SQLWork + "         , tmp3.HINBAN             AS  HINBAN       -- 品番                      " + "\r\n";
            SQLWork = SQLWork + "         , tmp3.JAN                AS  JAN          -- 商品コード                " + "\r\n";
            // NVL gives 0 to store and product pairs that jan_bhn_list does not contain, matching
            // the "no first-entry value" meaning used by the sum builders.
            SQLWork = SQLWork + "         , NVL(tmp4.SSDATE,0)      AS  SSDATE       -- 初回投入日                " + "\r\n";
            SQLWork = SQLWork + "  FROM                                                                           " + "\r\n";
            SQLWork = SQLWork + "           (                                                                     " + "\r\n";
            SQLWork = SQLWork + "            SELECT                                                               " + "\r\n";
            SQLWork = SQLWork + "                       tmp1.KAISYA             AS  KAISYA       -- 会社コード    " + "\r\n";
            SQLWork = SQLWork + "                     , tmp1.CD                 AS  TENPO        -- 店舗コード    " + "\r\n";
            SQLWork = SQLWork + "                     , tmp2.HINBAN             AS  HINBAN       -- 品番          " + "\r\n";
            SQLWork = SQLWork + "                     , tmp2.JAN                AS  JAN          -- 商品コード    " + "\r\n";
            // tmp1 is read straight from TENPO with only the company and store filters. The
            // store-lock and department rules of fncSQL_jan_list do not restrict which stores
            // appear here.
            SQLWork = SQLWork + "              FROM     (                                                         " + "\r\n";
            SQLWork = SQLWork + "                        SELECT     tm.KAISYA                                     " + "\r\n";
            SQLWork = SQLWork + "                                 , tm.CD                                         " + "\r\n";
            SQLWork = SQLWork + "                          FROM     TENPO tm                                      " + "\r\n";
            SQLWork = SQLWork + "                          WHERE    tm.KAISYA   =  " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(gintIni会社) + "" + "\r\n";
            if (gudt検索条件.intTenpo_Sel != 0)
            {
                SQLWork = SQLWork + "                        AND    tm.CD       IN (" + gudt検索条件.strTENPO_CD + ")" + "\r\n";
            }
            SQLWork = SQLWork + "                       ) tmp1                                                    " + "\r\n";
            // tmp2 and tmp1 are listed with a comma and no join condition, so tmp3 is their full
            // cross product. For example, 4 stores and 10 distinct product number and product code
            // pairs give 40 rows, even for products that belong to only one store.
            SQLWork = SQLWork + "                     , (                                                         " + "\r\n";
            SQLWork = SQLWork + "                        SELECT     jl.HINBAN                                     " + "\r\n";
            SQLWork = SQLWork + "                                 , jl.JAN                                        " + "\r\n";
            SQLWork = SQLWork + "                          FROM                                                   " + "\r\n";
            SQLWork = SQLWork + fncSQL_jan_list() + "               jl                                            " + "\r\n";
            // GROUP BY removes duplicates, since the base list can hold the same product number
            // and product code for several stores.
            SQLWork = SQLWork + "                          GROUP BY jl.HINBAN, jl.JAN                             " + "\r\n";
            SQLWork = SQLWork + "                       ) tmp2                                                    " + "\r\n";
            SQLWork = SQLWork + "           ) tmp3                                                                " + "\r\n";
            // tmp4 reads the query name jan_bhn_list. The statement that embeds this text must
            // therefore define that name, for example in a WITH clause.
            SQLWork = SQLWork + ",                                                                                " + "\r\n";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "SELECT     ls.KAISYA               AS  KAISYA                                    " + "\r\n";
            SQLWork = SQLWork + "         , ls.TENPO                AS  TENPO                                     " + "\r\n";
            SQLWork = SQLWork + "         , ls.HINBAN               AS  HINBAN                                    " + "\r\n";
            SQLWork = SQLWork + "         , ls.JAN                  AS  JAN                                       " + "\r\n";
            SQLWork = SQLWork + "         , ls.SSDATE               AS  SSDATE                                    " + "\r\n";
            SQLWork = SQLWork + "  FROM     jan_bhn_list ls                                                       " + "\r\n";
            SQLWork = SQLWork + ") tmp4                                                                           " + "\r\n";
            // The (+) marks tmp4 as the optional side of an Oracle outer join. Every tmp3 row is
            // kept, and the (+) must stay on all four conditions, or the missing rows would be
            // filtered out.
            SQLWork = SQLWork + "  WHERE    tmp3.KAISYA = tmp4.KAISYA(+)                                          " + "\r\n";
            SQLWork = SQLWork + "    AND    tmp3.TENPO  = tmp4.TENPO(+)                                           " + "\r\n";
            SQLWork = SQLWork + "    AND    tmp3.HINBAN = tmp4.HINBAN(+)                                          " + "\r\n";
            SQLWork = SQLWork + "    AND    tmp3.JAN    = tmp4.JAN(+)                                             " + "\r\n";
            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** 対象店舗と対象品番のFULL OUTER JOIN取得用SQL文 *****************
        private string fncSQL_full_hin_list()
        {
            // The same store cross product as fncSQL_full_jan_list, but at product-number level
            // only. The first-entry value is attached per store and product number.
            string SQLWork;
            SQLWork = "";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 対象店舗と対象品番のFULL OUTER JOINリスト                                     " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "SELECT                                                                           " + "\r\n";
            SQLWork = SQLWork + "           tmp3.KAISYA             AS  KAISYA       -- 会社コード                " + "\r\n";
            SQLWork = SQLWork + "         , tmp3.TENPO              AS  TENPO        -- 店舗コード                " + "\r\n";
            SQLWork = SQLWork + "         , tmp3.HINBAN             AS  HINBAN       -- 品番                      " + "\r\n";
            SQLWork = SQLWork + "         , NVL(tmp4.SSDATE,0)      AS  SSDATE       -- 初回投入日                " + "\r\n";
            SQLWork = SQLWork + "  FROM                                                                           " + "\r\n";
            SQLWork = SQLWork + "           (                                                                     " + "\r\n";
            SQLWork = SQLWork + "            SELECT                                                               " + "\r\n";
            SQLWork = SQLWork + "                       tmp1.KAISYA             AS  KAISYA       -- 会社コード    " + "\r\n";
            SQLWork = SQLWork + "                     , tmp1.CD                 AS  TENPO        -- 店舗コード    " + "\r\n";
            SQLWork = SQLWork + "                     , tmp2.HINBAN             AS  HINBAN       -- 品番          " + "\r\n";
            SQLWork = SQLWork + "              FROM     (                                                         " + "\r\n";
            SQLWork = SQLWork + "                        SELECT     tm.KAISYA                                     " + "\r\n";
            SQLWork = SQLWork + "                                 , tm.CD                                         " + "\r\n";
            SQLWork = SQLWork + "                          FROM     TENPO tm                                      " + "\r\n";
            SQLWork = SQLWork + "                          WHERE    tm.KAISYA   =  " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(gintIni会社) + "" + "\r\n";
            if (gudt検索条件.intTenpo_Sel != 0)
            {
                SQLWork = SQLWork + "                        AND    tm.CD       IN (" + gudt検索条件.strTENPO_CD + ")" + "\r\n";
            }
            SQLWork = SQLWork + "                       ) tmp1                                                    " + "\r\n";
            SQLWork = SQLWork + "                     , (                                                         " + "\r\n";
            SQLWork = SQLWork + "                        SELECT     jl.HINBAN                                     " + "\r\n";
            SQLWork = SQLWork + "                          FROM                                                   " + "\r\n";
            SQLWork = SQLWork + fncSQL_jan_list() + "               jl                                            " + "\r\n";
            // Grouping by HINBAN alone gives one row per product number, however many product
            // codes it covers.
            SQLWork = SQLWork + "                          GROUP BY jl.HINBAN                                     " + "\r\n";
            SQLWork = SQLWork + "                       ) tmp2                                                    " + "\r\n";
            SQLWork = SQLWork + "           ) tmp3                                                                " + "\r\n";
            SQLWork = SQLWork + ",                                                                                " + "\r\n";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "SELECT     ls.KAISYA               AS  KAISYA                                    " + "\r\n";
            SQLWork = SQLWork + "         , ls.TENPO                AS  TENPO                                     " + "\r\n";
            SQLWork = SQLWork + "         , ls.HINBAN               AS  HINBAN                                    " + "\r\n";
            // Takes the smallest first-entry value across the product codes of a store and product
            // number. For example, products with values 12 and 15 under the same number give 12.
            // In product-number mode, jan_bhn_list already carries the same group value on each of
            // those rows.
            SQLWork = SQLWork + "         , MIN(ls.SSDATE)          AS  SSDATE                                    " + "\r\n";
            SQLWork = SQLWork + "  FROM     jan_bhn_list ls                                                       " + "\r\n";
            // The grouping must match tmp3's key, store plus product number, so that the outer
            // join below finds at most one tmp4 row per tmp3 row.
            SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN                                        " + "\r\n";
            SQLWork = SQLWork + ") tmp4                                                                           " + "\r\n";
            SQLWork = SQLWork + "  WHERE    tmp3.KAISYA = tmp4.KAISYA(+)                                          " + "\r\n";
            SQLWork = SQLWork + "    AND    tmp3.TENPO  = tmp4.TENPO(+)                                           " + "\r\n";
            // As in the product-code version, the (+) on each condition keeps stores and product
            // numbers that jan_bhn_list does not contain, with SSDATE becoming 0 through the NVL
            // above.
            SQLWork = SQLWork + "    AND    tmp3.HINBAN = tmp4.HINBAN(+)                                          " + "\r\n";
            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** 仕入の集計取得用SQL文 *****************
        private string strSQL_sir_sum()
        {
            // Totals the SITZM rows of each jan_bhn_list group three ways. The full totals cover
            // the whole join window. The BH_ totals run from the first-entry value to the markdown
            // value. The KIKAN_ totals run from FMDATE to TODATE. The select list and GROUP BY
            // follow bln商品コード単位, which must match the setting jan_bhn_list was built with.
            string SQLWork;
            SQLWork = "";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 仕入の集計                                                                    " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "SELECT                                                                           " + "\r\n";
            SQLWork = SQLWork + "           ls.KAISYA               AS  KAISYA               -- 会社コード        " + "\r\n";
            SQLWork = SQLWork + "         , ls.TENPO                AS  TENPO                -- 店舗コード        " + "\r\n";
            SQLWork = SQLWork + "         , ls.HINBAN               AS  HINBAN               -- 品番              " + "\r\n";
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "     , ls.JAN                  AS  JAN                  -- 商品コード        " + "\r\n";
            }
            // NVL turns the NULL columns of an unmatched outer-join row into 0. A group with no
            // SITZM rows still appears, with all sums 0.
            SQLWork = SQLWork + "         , SUM(NVL(tr.KOSU,0))     AS  KOSU                 -- 投入数            " + "\r\n";
            SQLWork = SQLWork + "         , SUM(NVL(tr.DKEI,0))     AS  DKEI                 -- 投入原価          " + "\r\n";
            SQLWork = SQLWork + "         , SUM(NVL(tr.UKEI,0))     AS  UKEI                 -- 投入売価          " + "\r\n";
            // BETWEEN includes both ends, so rows on the markdown value itself count as
            // full-price. For example, with SSDATE 10, BHDATE 20 and TODATE 30, rows at 10, 20 and
            // 25 of 1 unit each give KOSU 3, BH_KOSU 2 and KIKAN_KOSU 3. For an unmatched row,
            // tr.S_DATE is NULL, so the CASE yields 0.
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.KOSU,0) ELSE 0 END) AS  BH_KOSU    -- プロパー投入数   " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.DKEI,0) ELSE 0 END) AS  BH_DKEI    -- プロパー投入原価 " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.UKEI,0) ELSE 0 END) AS  BH_UKEI    -- プロパー投入売価 " + "\r\n";
            // The KIKAN_ sums are limited by FMDATE and TODATE, while the join below already
            // limits rows to the SSDATE to TODATE range. A row can only count here if it lies in
            // both ranges.
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.KOSU,0) ELSE 0 END) AS  KIKAN_KOSU -- 期間投入数       " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.DKEI,0) ELSE 0 END) AS  KIKAN_DKEI -- 期間投入原価     " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.UKEI,0) ELSE 0 END) AS  KIKAN_UKEI -- 期間投入売価     " + "\r\n";
            SQLWork = SQLWork + "  FROM                                                                           " + "\r\n";
            // jan_bhn_list is the left side, so every one of its rows produces output even with no
            // SITZM match. This is why all the sums go through NVL or CASE.
            SQLWork = SQLWork + "           jan_bhn_list ls LEFT OUTER JOIN SITZM tr                              " + "\r\n";
            SQLWork = SQLWork + "           ON (                                                                  " + "\r\n";
            SQLWork = SQLWork + "                    ls.KAISYA   =  tr.KAISYA                                     " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.TENPO    =  tr.TENPO                                      " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.JAN      =  tr.JAN                                        " + "\r\n";
            // Rows of a group with no first-entry value (SSDATE 0) match nothing, so that group's
            // sums are all 0.
            SQLWork = SQLWork + "               AND  ls.SSDATE   <> 0                                             " + "\r\n";
            // This window sets the range of the full KOSU, DKEI and UKEI totals. It is applied
            // inside the ON clause so that it limits the matches without dropping the jan_bhn_list
            // row.
            SQLWork = SQLWork + "               AND  tr.S_DATE   BETWEEN ls.SSDATE AND ls.TODATE                  " + "\r\n";
            // Only these KUBN values of SITZM are totalled. Other kinds of rows are left out of
            // every sum.
            SQLWork = SQLWork + "               AND  tr.KUBN     IN (1, 2, 3, 4, 11, 12)                          " + "\r\n";
            // Rows with a non-zero DELDATE are not counted.
            SQLWork = SQLWork + "               AND  tr.DELDATE  =  0                                             " + "\r\n";
            SQLWork = SQLWork + "           )                                                                     " + "\r\n";

            // In product-number mode, the rows of all product codes under one store and product
            // number are summed together. This works because jan_bhn_list gives them the same
            // group values.
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN, ls.JAN                            " + "\r\n";
            }
            else
            {
                SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN                                    " + "\r\n";
            }

            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** 移動の集計取得用SQL文 *****************
        private string strSQL_ido_sum()
        {
            // The same three-way totals as the receipt sums, taken from IDOTZ instead of SITZM.
            // The output columns are identical, so callers can treat the two results alike.
            string SQLWork;
            SQLWork = "";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 移動の集計                                                                    " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "SELECT                                                                           " + "\r\n";
            SQLWork = SQLWork + "           ls.KAISYA               AS  KAISYA               -- 会社コード        " + "\r\n";
            SQLWork = SQLWork + "         , ls.TENPO                AS  TENPO                -- 店舗コード        " + "\r\n";
            SQLWork = SQLWork + "         , ls.HINBAN               AS  HINBAN               -- 品番              " + "\r\n";
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "     , ls.JAN                  AS  JAN                  -- 商品コード        " + "\r\n";
            }
            SQLWork = SQLWork + "         , SUM(NVL(tr.KOSU,0))     AS  KOSU                 -- 投入数            " + "\r\n";
            SQLWork = SQLWork + "         , SUM(NVL(tr.DKEI,0))     AS  DKEI                 -- 投入原価          " + "\r\n";
            SQLWork = SQLWork + "         , SUM(NVL(tr.UKEI,0))     AS  UKEI                 -- 投入売価          " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.KOSU,0) ELSE 0 END) AS  BH_KOSU    -- プロパー投入数   " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.DKEI,0) ELSE 0 END) AS  BH_DKEI    -- プロパー投入原価 " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.UKEI,0) ELSE 0 END) AS  BH_UKEI    -- プロパー投入売価 " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.KOSU,0) ELSE 0 END) AS  KIKAN_KOSU -- 期間投入数       " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.DKEI,0) ELSE 0 END) AS  KIKAN_DKEI -- 期間投入原価     " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.UKEI,0) ELSE 0 END) AS  KIKAN_UKEI -- 期間投入売価     " + "\r\n";
            SQLWork = SQLWork + "  FROM                                                                           " + "\r\n";
            // As with the receipt sums, the outer join keeps every jan_bhn_list row, and unmatched
            // groups show all-zero sums.
            SQLWork = SQLWork + "           jan_bhn_list ls LEFT OUTER JOIN IDOTZ tr                              " + "\r\n";
            SQLWork = SQLWork + "           ON (                                                                  " + "\r\n";
            SQLWork = SQLWork + "                    ls.KAISYA   =  tr.KAISYA                                     " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.TENPO    =  tr.TENPO                                      " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.JAN      =  tr.JAN                                        " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.SSDATE   <> 0                                             " + "\r\n";
            SQLWork = SQLWork + "               AND  tr.S_DATE   BETWEEN ls.SSDATE AND ls.TODATE                  " + "\r\n";
            // IDOTZ uses its own set of KUBN values, which differs from the SITZM set in the
            // receipt sums.
            SQLWork = SQLWork + "               AND  tr.KUBN     IN (1, 2, 11, 12, 51)                            " + "\r\n";
            SQLWork = SQLWork + "               AND  tr.DELDATE  =  0                                             " + "\r\n";
            SQLWork = SQLWork + "           )                                                                     " + "\r\n";

            // The grouping follows bln商品コード単位 and must match the product-code column selected
            // above.
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN, ls.JAN                            " + "\r\n";
            }
            else
            {
                SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN                                    " + "\r\n";
            }

            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** 売上の集計取得用SQL文 *****************
        private string strSQL_uri_sum()
        {
            // The same three-way totals taken from URTZM, with one extra column: the period total
            // of URKEI.
            string SQLWork;
            SQLWork = "";
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 売上の集計                                                                    " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "SELECT                                                                           " + "\r\n";
            SQLWork = SQLWork + "           ls.KAISYA               AS  KAISYA               -- 会社コード        " + "\r\n";
            SQLWork = SQLWork + "         , ls.TENPO                AS  TENPO                -- 店舗コード        " + "\r\n";
            SQLWork = SQLWork + "         , ls.HINBAN               AS  HINBAN               -- 品番              " + "\r\n";
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "     , ls.JAN                  AS  JAN                  -- 商品コード        " + "\r\n";
            }
            SQLWork = SQLWork + "         , SUM(NVL(tr.KOSU,0))     AS  KOSU                 -- 売上数            " + "\r\n";
            SQLWork = SQLWork + "         , SUM(NVL(tr.DKEI,0))     AS  DKEI                 -- 売上原価          " + "\r\n";
            SQLWork = SQLWork + "         , SUM(NVL(tr.UKEI,0))     AS  UKEI                 -- 売上売価          " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.KOSU,0)  ELSE 0 END) AS  BH_KOSU     -- プロパー売上数   " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.DKEI,0)  ELSE 0 END) AS  BH_DKEI     -- プロパー売上原価 " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.SSDATE AND ls.BHDATE THEN NVL(tr.UKEI,0)  ELSE 0 END) AS  BH_UKEI     -- プロパー売上売価 " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.KOSU,0)  ELSE 0 END) AS  KIKAN_KOSU  -- 期間売上数       " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.DKEI,0)  ELSE 0 END) AS  KIKAN_DKEI  -- 期間売上原価     " + "\r\n";
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.UKEI,0)  ELSE 0 END) AS  KIKAN_UKEI  -- 期間売上売価     " + "\r\n";
            // URKEI is summed only for the FMDATE to TODATE range. There is no full-window or BH_
            // version of it.
            SQLWork = SQLWork + "         , SUM(CASE WHEN tr.S_DATE BETWEEN ls.FMDATE AND ls.TODATE THEN NVL(tr.URKEI,0) ELSE 0 END) AS  KIKAN_URKEI -- 期間売上金額     " + "\r\n";
            SQLWork = SQLWork + "  FROM                                                                           " + "\r\n";
            SQLWork = SQLWork + "           jan_bhn_list ls LEFT OUTER JOIN URTZM tr                              " + "\r\n";
            SQLWork = SQLWork + "           ON (                                                                  " + "\r\n";
            SQLWork = SQLWork + "                    ls.KAISYA   =  tr.KAISYA                                     " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.TENPO    =  tr.TENPO                                      " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.JAN      =  tr.JAN                                        " + "\r\n";
            SQLWork = SQLWork + "               AND  ls.SSDATE   <> 0                                             " + "\r\n";
            SQLWork = SQLWork + "               AND  tr.S_DATE   BETWEEN ls.SSDATE AND ls.TODATE                  " + "\r\n";
            // Only these four KUBN values of URTZM are counted. They are the same codes as 1, 2,
            // 11 and 12 in the other sums, written in a different order.
            SQLWork = SQLWork + "               AND  tr.KUBN     IN(1, 11, 2, 12)                                 " + "\r\n";
            SQLWork = SQLWork + "               AND  tr.DELDATE  =  0                                             " + "\r\n";
            SQLWork = SQLWork + "           )                                                                     " + "\r\n";

            // The grouping follows bln商品コード単位 and must match the product-code column selected
            // above.
            if (gudt検索条件.bln商品コード単位 == true)
            {
                SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN, ls.JAN                            " + "\r\n";
            }
            else
            {
                SQLWork = SQLWork + "  GROUP BY ls.KAISYA, ls.TENPO, ls.HINBAN                                    " + "\r\n";
            }

            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
        //***************** 前回棚卸日取得用SQL文 *****************
        private string strSQL_zen_tana()
        {
            // Finds, for each selected store of the company, the latest stocktake value in TANRI
            // that is below the period value. The store list is filtered the same way as elsewhere
            // in this file.
            string SQLWork;
            string str売上期間;
            SQLWork = "";
            str売上期間 = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(gudt検索条件.int売上期間);
            SQLWork = SQLWork + "(                                                                                " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            SQLWork = SQLWork + "-- 前回棚卸日                                                                    " + "\r\n";
            SQLWork = SQLWork + "---------------------------------------------------------------------------------" + "\r\n";
            // The same materialize hint as in fncSQL_jan_bhn_list, so that a named reference to
            // this subquery is computed once.
            SQLWork = SQLWork + "        SELECT     /*+ MATERIALIZE */                                            " + "\r\n";
            SQLWork = SQLWork + "                   tm.KAISYA                      AS  KAISYA     -- 会社コード   " + "\r\n";
            SQLWork = SQLWork + "                 , tm.CD                          AS  TENPO      -- 店舗コード   " + "\r\n";
            // A store with no qualifying TANRI row still gets a row from the outer join, and NVL
            // makes its TAN_DATE 0.
            SQLWork = SQLWork + "                 , MAX(NVL(tr.TAN_DATE,0))        AS  TAN_DATE   -- 前回棚卸日   " + "\r\n";
            SQLWork = SQLWork + "          FROM                                                                   " + "\r\n";
            SQLWork = SQLWork + "                   TENPO tm                                                      " + "\r\n";
            // Old-style comma join. The (+) markers below make TANRI the optional side of an outer
            // join.
            SQLWork = SQLWork + "                 , TANRI tr                                                      " + "\r\n";
            SQLWork = SQLWork + "          WHERE                                                                  " + "\r\n";
            SQLWork = SQLWork + "                   tm.KAISYA       =  " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(gintIni会社) + "" + "\r\n";
            if (gudt検索条件.intTenpo_Sel != 0)
            {
                SQLWork = SQLWork + "        AND    tm.CD           IN (" + gudt検索条件.strTENPO_CD + ")" + "\r\n";
            }
            // Every TANRI condition carries (+), including the two filters below. If any of them
            // lacked it, stores without a matching TANRI row would be dropped instead of showing
            // 0.
            SQLWork = SQLWork + "            AND    tr.KAISYA(+)    =  tm.KAISYA                                  " + "\r\n";
            SQLWork = SQLWork + "            AND    tr.CD(+)        =  tm.CD                                      " + "\r\n";
            // The comparison is strict, so a stocktake exactly at the period value is not taken.
            // For example, with a period value of 30 and stocktakes at 10, 25 and 30, TAN_DATE is
            // 25.
            SQLWork = SQLWork + "            AND    tr.TAN_DATE(+)  <  " + str売上期間 + "" + "\r\n";
            // Rows with a non-zero DELDATE are not considered.
            SQLWork = SQLWork + "            AND    tr.DELDATE(+)   =  0                                          " + "\r\n";
            // Grouping by store leaves one row per selected store, so the result can be joined to
            // the per-store sums by company and store.
            SQLWork = SQLWork + "          GROUP BY tm.KAISYA, tm.CD                                              " + "\r\n";
            SQLWork = SQLWork + ")  ";
            return SQLWork;
        }
    }
}
