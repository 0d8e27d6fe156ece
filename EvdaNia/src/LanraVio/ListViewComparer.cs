/*
 * Sorts ListViewItems by the text of one column, fixed at construction together with the sort
 * direction. A row with too few subitems is treated as having an empty string in that column. When
 * both texts parse as int they are compared numerically, otherwise with culture-aware string
 * comparison. Descending order reuses the same comparisons with the operands swapped.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace LanraVio
{
    public class ListViewComparer : IComparer
    {
        /// <summary>
        /// Zero-based subitem index; index 0 is the item's own text.
        /// </summary>
        private int m_ColumnNumber;
        private SortOrder m_SortOrder;
        public ListViewComparer(int column_number, SortOrder sort_order)
        {
            m_ColumnNumber = column_number;
            m_SortOrder = sort_order;
        }

        // Compare the items in the appropriate column
        // for objects x and y.
        public int Compare(object x, object y)
        {
            var item_x = (ListViewItem)x;
            var item_y = (ListViewItem)y;
            string string_x = null;
            if (item_x.SubItems.Count > m_ColumnNumber)
            {
                string_x = item_x.SubItems[m_ColumnNumber].Text;

            }
            else
            {
                string_x = "";
            }
            string string_y = null;
            if (item_y.SubItems.Count > m_ColumnNumber)
            {
                string_y = item_y.SubItems[m_ColumnNumber].Text;
            }
            else
            {
                string_y = "";
            }

            if (m_SortOrder == SortOrder.Ascending)
            {

                // Both sides must parse as int for a numeric compare: "10" vs "9" gives 1 here,
                // whereas the string compare would put "10" first.
                if(IsNumeric(string_x) & IsNumeric(string_y))
                {
                    return Convert.ToInt32(string_x).CompareTo(Convert.ToInt32(string_y));
                }
                else
                {
                    return string.Compare(string_x, string_y);
                }
            }
            else
            {
                // Every order other than Ascending, including SortOrder.None, lands here and sorts
                // descending.
                if (IsNumeric(string_x) & IsNumeric(string_y)) 
                {
                    return Convert.ToInt32(string_y).CompareTo(Convert.ToInt32(string_x));
                }
                else
                {
                    return string.Compare(string_y, string_x);
                }
            }
        }
        /// <summary>
        /// Strings count as numeric only if int.TryParse succeeds; other IConvertible values count
        /// when their TypeCode lies in the Char to Decimal range.
        /// </summary>
        public static bool IsNumeric(object o)
        {
            var s = o as string;
            if (s != null)
            {
                int parsed;
                return int.TryParse(s, out parsed);
            }
            if (o is IConvertible)
            {
                TypeCode tCode = ((IConvertible)o).GetTypeCode();
                if (tCode >= TypeCode.Char && tCode <= TypeCode.Decimal) return true;
            }
            return false;
        }
    }
}
