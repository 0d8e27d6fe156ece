/*
 * Helpers for a ListView: one finds a group's index by a loosely matched name, and three keep a
 * ListViewAutoFiler in step after a row is added, updated or deleted. Each of those three ends the
 * list's update batch first. If the data is currently filtered, the change is passed to the filter
 * incrementally; otherwise the filter is rebuilt from the list through SetFilterListView.
 */
using System;
using System.Windows.Forms;

namespace LanraVio
{
    public static class ListViewFunctions
    {
        /// <summary>
        /// Names are matched ignoring spaces, hyphens, slashes and case, so "Open - Items" matches
        /// "openitems"; the first match wins and -1 means none matched.
        /// </summary>
        public static int GetListViewGroupsIndex(ListView plstView, string GroupName)
        {
            for (int i = 0, loopTo = plstView.Groups.Count - 1; i <= loopTo; i++)
            {
                if (plstView.Groups[i].Name.Replace(" ", "").Replace("-", "").Replace("/", "").ToLower() == GroupName.ToString().Replace(" ", "").Replace("-", "").Replace("/", "").ToLower())
                    return i;
            }
            return -1;
        }
        public static void AddingRowToListviewAutoFilter(ref ListView lst, ref ListViewAutoFiler autofilter)
        {
            // Ends the caller's BeginUpdate batch before the filter reads the list.
            lst.EndUpdate();
            if (autofilter.IsDataFiltered)
            {
                autofilter.AddingRowToListViewAutoFilters(ref lst);
            }
            else
            {
                autofilter.SetFilterListView(ref lst);
            }
        }
        public static void UpdatingListviewAutoFilter(ref ListView lst, ref ListViewAutoFiler autofilter)
        {
            lst.EndUpdate();
            if (autofilter.IsDataFiltered)
            {
                // Records only the first selected row's index, so a row must be selected; with no
                // selection SelectedIndices[0] throws.
                autofilter.updatedIndex.Add(lst.SelectedIndices[0]);
            }
            else
            {
                autofilter.SetFilterListView(ref lst);
            }
        }
        public static void DeletingRowFromListviewAutoFilter(ref ListView lst, ref ListViewAutoFiler autofilter, int index)
        {
            lst.EndUpdate();
            if (autofilter.IsDataFiltered)
            {
                // The caller's index identifies the removed row for the filter's own bookkeeping.
                autofilter.DeletingRowFromListViewAutoFilters(ref lst, index);
            }
            else
            {
                autofilter.SetFilterListView(ref lst);
            }
        }
    }
}
