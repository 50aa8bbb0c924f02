// Stand-in for ObjectListView, which no package registry here serves: a ListView of objects whose
// columns each show one named member of the row's object.
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace Paravit
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject, string[] cells) : base(cells)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; }
    }

    public class ObjectListView : ListView
    {
        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            MultiSelect = false;
        }

        public event EventHandler SelectionChanged;

        public IEnumerable Objects
        {
            get { return Items.Cast<OLVListItem>().Select(item => item.RowObject).ToList(); }
        }

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set { SelectedItem = (OLVListItem)Items[value]; }
        }

        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? (OLVListItem)SelectedItems[0] : null; }
            set
            {
                SelectedIndices.Clear();
                value.Selected = true;
            }
        }

        public object SelectedObject
        {
            get { return SelectedItem?.RowObject; }
        }

        public void AddObjects(ICollection modelObjects)
        {
            foreach (object row in modelObjects)
            {
                // Reads only a public property named by AspectName, whereas ObjectListView also
                // resolves fields, methods and dotted paths such as Owner.Name.
                string[] cells = Columns.Cast<OLVColumn>()
                    .Select(column => Convert.ToString(row.GetType().GetProperty(column.AspectName).GetValue(row)))
                    .ToArray();
                Items.Add(new OLVListItem(row, cells));
            }
        }

        public void UncheckObjects(IEnumerable modelObjects)
        {
            ArrayList rows = EnumerableToArray(modelObjects, false);
            foreach (OLVListItem item in Items)
            {
                if (rows.Contains(item.RowObject))
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// alwaysCreate is ignored here and a copy is always built, whereas ObjectListView returns
        /// an ArrayList it is given unchanged when alwaysCreate is false.
        /// </summary>
        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
        {
            return new ArrayList(collection.Cast<object>().ToList());
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
        }
    }
}
