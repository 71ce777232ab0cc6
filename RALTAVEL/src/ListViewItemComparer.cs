/*
 * Orders ListViewItems by the text of one column for ListView sorting. When both texts parse as
 * double they are compared as numbers, so 9 comes before 10; otherwise string.Compare decides.
 */
using System.Collections;
using System.Windows.Forms;

namespace RALTAVEL
{
    /// <summary>
    /// ListView 排序：按指定列的数值比较，不是数字时按文本比较
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int col;

        public ListViewItemComparer(int column)
        {
            col = column;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[col].Text;
            string b = ((ListViewItem)y).SubItems[col].Text;
            double da, db;
            // If only one side parses, both are compared as text.
            if (double.TryParse(a, out da) && double.TryParse(b, out db))
                return da.CompareTo(db);
            return string.Compare(a, b);
        }
    }
}
