// Stand-in for WeifenLuo.WinFormsUI.ContentWindow of the DockPanel 1.x library (not served by any registry):
// a tabbed window, docked right or in the document area of a DockManager, that shows contents.
using System.Collections.Generic;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// A window in a DockManager that shows one or more contents as tabs.
    /// </summary>
    public class ContentWindow : TabControl
    {
        #region Fields

        private DockManager m_dockManager;
        private bool m_closing;

        #endregion

        #region Constructor

        /// <summary>
        /// Shows the content in a new window of its DockManager.
        /// </summary>
        /// <param name="content">Content to show; its DockManager must be set.</param>
        /// <param name="dockState">Right side or document area.</param>
        public ContentWindow(Content content, DockState dockState)
        {
            m_dockManager = content.DockManager;
            if (dockState == DockState.DockRight)
            {
                Dock = DockStyle.Right;
                Width = content.Width;
            }
            else
            {
                Dock = DockStyle.Fill;
            }
            m_dockManager.AddContentWindow(this);
            content.ContentWindow = this;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the content of the selected tab.
        /// </summary>
        public Content ActiveContent
        {
            get { return SelectedTab == null ? null : (Content)SelectedTab.Tag; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Closes every content of the window, and so the window.
        /// </summary>
        public void Close()
        {
            if (m_closing)
            {
                return;
            }
            m_closing = true;
            List<Content> contents = new List<Content>();
            foreach (TabPage page in TabPages)
            {
                contents.Add((Content)page.Tag);
            }
            foreach (Content content in contents)
            {
                content.Close();
            }
            m_closing = false;
        }

        /// <summary>
        /// Adds the content as a new, selected tab.
        /// </summary>
        internal void AddContent(Content content)
        {
            content.DockManager = m_dockManager;
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            TabPage page = new TabPage(content.Text);
            page.Tag = content;
            page.Controls.Add(content);
            TabPages.Add(page);
            m_dockManager.AddContent(content);
            content.Show();
            SelectedTab = page;
        }

        /// <summary>
        /// Removes the content's tab; an empty window leaves the dock manager.
        /// </summary>
        internal void RemoveContent(Content content)
        {
            m_dockManager.RemoveContent(content);
            foreach (TabPage page in TabPages)
            {
                if (page.Tag == content)
                {
                    page.Controls.Remove(content);
                    TabPages.Remove(page);
                    page.Dispose();
                    break;
                }
            }
            if (TabPages.Count == 0)
            {
                m_dockManager.RemoveContentWindow(this);
            }
        }

        /// <summary>
        /// Selects the content's tab; a document window comes to the front.
        /// </summary>
        internal void SelectContent(Content content)
        {
            foreach (TabPage page in TabPages)
            {
                if (page.Tag == content)
                {
                    SelectedTab = page;
                }
            }
            if (Dock == DockStyle.Fill)
            {
                BringToFront();
            }
        }

        #endregion
    }
}
