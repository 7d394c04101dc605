/*
 * Parses whole-number text; null, non-numeric or out-of-range text gives 0.
 */
namespace LP2543
{
    public static class modMyTool
    {
        /// <summary>文字列の数値(数値でなければ 0)</summary>
        public static int fncCheck_CInt(string strText)
        {
            int intValue;
            return int.TryParse(strText, out intValue) ? intValue : 0;
        }
    }
}
