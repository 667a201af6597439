using System.Collections;
using System.Windows.Forms;

namespace BombTheBoats
{
    /// <summary>
    /// Sorts ListView rows by the text of one column, ascending or descending. With
    /// SortOrder.None the rows keep the order they have.
    /// </summary>
    public class Class_ListViewColumnSorter : IComparer
    {
        public int SortColumn = 0;
        public SortOrder Order = SortOrder.None;

        public int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            int result = string.Compare(itemX.SubItems[SortColumn].Text, itemY.SubItems[SortColumn].Text);

            if (Order == SortOrder.Ascending)
            {
                return result;
            }
            if (Order == SortOrder.Descending)
            {
                return -result;
            }
            return 0;
        }
    }
}
