// Stand-in for WeifenLuo.WinFormsUI.Content of the DockPanel 1.x library (not served by any registry):
// a form that is shown as a tab of a ContentWindow inside a DockManager. Only the members that the SCL tool calls.
using System;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
    /// <summary>
    /// A form that can be docked into a DockManager.
    /// </summary>
    public class Content : Form
    {
        #region Fields

        private DockManager m_dockManager;
        private ContentWindow m_contentWindow;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the dock manager in which a new ContentWindow shows this content.
        /// </summary>
        public DockManager DockManager
        {
            get { return m_dockManager; }
            set { m_dockManager = value; }
        }

        /// <summary>
        /// Gets or sets the window that shows this content; setting it moves the content into that window.
        /// </summary>
        public ContentWindow ContentWindow
        {
            get { return m_contentWindow; }
            set
            {
                if (m_contentWindow == value)
                {
                    return;
                }
                if (m_contentWindow != null)
                {
                    m_contentWindow.RemoveContent(this);
                }
                m_contentWindow = value;
                if (value != null)
                {
                    value.AddContent(this);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Brings the content to the front of its window, or activates the form when it is not docked.
        /// </summary>
        public new void Activate()
        {
            if (m_contentWindow != null)
            {
                m_contentWindow.SelectContent(this);
            }
            else
            {
                base.Activate();
            }
        }

        /// <summary>
        /// A closed content leaves its window and dock manager.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ContentWindow = null;
        }

        /// <summary>
        /// Keeps the tab title equal to the content's text.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_contentWindow != null && Parent != null)
            {
                Parent.Text = Text;
            }
        }

        /// <summary>
        /// A disposed content leaves its window and dock manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ContentWindow = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
