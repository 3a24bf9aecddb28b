// Stand-in for the LayeredSkin library, written from how this project's code calls it.
// DuiControlCollection: the child Controls of a DuiBaseControl, or the Items of a LayeredListBox.
// Adding a control sets its Parent (null for a list box item); any change repaints the owning list box.

using System.Collections.ObjectModel;
using LayeredSkin.Controls;

namespace LayeredSkin.DirectUI
{
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly DuiBaseControl parent;
        private readonly LayeredListBox listBox;

        internal DuiControlCollection(DuiBaseControl parent)
        {
            this.parent = parent;
        }

        internal DuiControlCollection(LayeredListBox listBox)
        {
            this.listBox = listBox;
        }

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            base.InsertItem(index, item);
            Attach(item);
            Changed();
        }

        protected override void SetItem(int index, DuiBaseControl item)
        {
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (DuiBaseControl item in this)
            {
                Detach(item);
            }
            base.ClearItems();
            Changed();
        }

        private void Attach(DuiBaseControl item)
        {
            item.Parent = parent;
            item.ListBox = listBox;
        }

        private static void Detach(DuiBaseControl item)
        {
            item.Parent = null;
            item.ListBox = null;
        }

        private void Changed()
        {
            if (parent != null)
            {
                parent.Changed();
            }
            else
            {
                listBox.ContentChanged();
            }
        }
    }
}
