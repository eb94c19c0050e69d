// Stand-in for the DevExpress helper that closes a bar popup menu when one of its items is
// pressed (DevExpress.Data.Utils.PopupMenuCloseHelper): items handled through ItemPress, which
// comes before the menu would close on ItemClick, still close the menu.
namespace DevExpress.Data.Utils
{
    using System.Collections.Generic;
    using DevExpress.XtraBars;

    public class PopupMenuCloseHelper
    {
        private readonly PopupMenu menu;
        private readonly HashSet<BarItem> hooked = new HashSet<BarItem>();

        public PopupMenuCloseHelper(PopupMenu menu)
        {
            this.menu = menu;
            HookItems();
            menu.Popup += (s, e) => HookItems();
        }

        private void HookItems()
        {
            foreach (BarItemLink link in menu.ItemLinks)
            {
                if (!hooked.Add(link.Item)) continue;
                link.Item.ItemPress += (s, e) => menu.HidePopup();
            }
        }
    }
}
