// Stand-in for the BetterListBox control: a ListBox that raises Scroll when its list scrolls.
using System;
using System.Windows.Forms;

namespace BetterListBox
{
    public delegate void BetterListBoxScrollDelegate(object Sender, BetterListBoxScrollArgs e);

    public class BetterListBoxScrollArgs : EventArgs
    {
        public BetterListBoxScrollArgs(int top, bool tracking)
        {
            Top = top;
            Tracking = tracking;
        }

        /// <summary>Index of the first visible item.</summary>
        public int Top { get; private set; }

        /// <summary>True while the scroll box is being dragged.</summary>
        public bool Tracking { get; private set; }
    }

    public class BetterListBox : ListBox
    {
        private const int WM_VSCROLL = 0x115;
        private const int WM_MOUSEWHEEL = 0x20A;
        private const int SB_THUMBTRACK = 5;
        private int lastTop;

        public event BetterListBoxScrollDelegate Scroll;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
            {
                OnScroll(m.Msg == WM_VSCROLL && (m.WParam.ToInt64() & 0xFFFF) == SB_THUMBTRACK);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnScroll(false);
        }

        /// <summary>
        /// Raises Scroll when the first visible item has changed since it was last raised.
        /// </summary>
        private void OnScroll(bool tracking)
        {
            if (TopIndex != lastTop)
            {
                lastTop = TopIndex;
                BetterListBoxScrollDelegate handler = Scroll;
                if (handler != null)
                {
                    handler(this, new BetterListBoxScrollArgs(TopIndex, tracking));
                }
            }
        }
    }
}
