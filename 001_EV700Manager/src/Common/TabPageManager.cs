/*
 * Lets a TabControl's pages be hidden and shown again by keeping a reference to each page it held
 * when the manager was built. The constructor records the pages in their original order.
 * ChangeTabPageVisible either removes a page by key or reinserts the recorded page at its original
 * index, then resumes layout.
 */
using System.Windows.Forms;

namespace EV700Manager.Common
{
    /// <summary>
    /// タブページを表示・非表示する機能を提供するクラスです。
    /// </summary>
    class TabPageManager
    {
        /// <summary>
        /// TabPageManager クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="crl">表示対象のTapControl</param>
        public TabPageManager(TabControl crl)
        {
            _tabControl = crl;
            // The array is sized once from the pages present now, so pages added to the control
            // later are not recorded and cannot be reinserted.
            _tabPageInfos = new TabPageInfo[_tabControl.TabPages.Count];
            for (int i = 0; i < _tabControl.TabPages.Count; i++)
            {
                _tabPageInfos[i] = new TabPageInfo(_tabControl.TabPages[i], true);
            }
        }

        /// <summary>
        /// 指定されたページがタブコントロールに無ければ挿入し、タブコントロールを再レイアウトします。
        /// </summary>
        /// <param name="index">表示するタブページのインデックス。</param>
        /// <param name="v">表示ならtrue、非表示ならfalse</param>
        /// <param name="key">タブページのキー</param>
        public void ChangeTabPageVisible(int index, bool v, string key)
        {
            if (v && !_tabControl.TabPages.ContainsKey(key))
            {
                // The page is looked up by its original index and inserted at that same position
                // among the pages currently present. For example, with pages 0 to 3 and page 1
                // removed, index 1 puts it back between 0 and 2.
                _tabControl.TabPages.Insert(index, _tabPageInfos[index].TabPage);
            }
            else if (!v && _tabControl.TabPages.ContainsKey(key))
            {
                _tabControl.TabPages.RemoveByKey(key);
            }

            // Runs on every call, including when the page was already in the requested state.
            _tabControl.ResumeLayout();
        }

        #region private TabPageInfo class

        private class TabPageInfo
        {
            public TabPage TabPage;
            public bool Visible;

            public TabPageInfo(TabPage page, bool v)
            {
                TabPage = page;
                Visible = v;
            }
        }

        #endregion

        private TabPageInfo[] _tabPageInfos;
        private TabControl _tabControl;
    }
}
