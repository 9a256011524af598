// Stand-in for WeifenLuo.WinFormsUI.DockManager of the DockPanel 1.x library (not served by any registry):
// a control that holds the ContentWindows and lists the contents they show.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// A control in which contents are docked.
    /// </summary>
    public class DockManager : Panel
    {
        #region Fields

        private List<Content> m_contents = new List<Content>();
        private List<ContentWindow> m_contentWindows = new List<ContentWindow>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the shown contents, in the order in which they were docked.
        /// </summary>
        public ReadOnlyCollection<Content> Contents
        {
            get { return m_contents.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the windows in the dock manager.
        /// </summary>
        public ReadOnlyCollection<ContentWindow> ContentWindows
        {
            get { return m_contentWindows.AsReadOnly(); }
        }

        #endregion

        #region Methods

        internal void AddContentWindow(ContentWindow contentWindow)
        {
            m_contentWindows.Add(contentWindow);
            Controls.Add(contentWindow);
            if (contentWindow.Dock == DockStyle.Fill)
            {
                // The document area takes what the side windows leave.
                contentWindow.BringToFront();
            }
        }

        internal void RemoveContentWindow(ContentWindow contentWindow)
        {
            m_contentWindows.Remove(contentWindow);
            Controls.Remove(contentWindow);
            contentWindow.Dispose();
        }

        internal void AddContent(Content content)
        {
            m_contents.Add(content);
        }

        internal void RemoveContent(Content content)
        {
            m_contents.Remove(content);
        }

        #endregion
    }
}
