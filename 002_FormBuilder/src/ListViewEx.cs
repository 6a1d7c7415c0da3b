using System.Windows.Forms;

namespace FormBuilder
{
    /// <summary>A ListView whose cells can hold a combo box.</summary>
    public class ListViewEx : ListView
    {
        public bool HideComboAfterSelChange;
        public bool AddSubItem;

        public void setOwner(Form owner) { }
        public void AddComboBoxCell(int row, int col, System.Collections.Specialized.StringCollection items) { }
        public void ClearComboxesCellsData() { }
        public void HideComboIfVisible() { }
    }
}
