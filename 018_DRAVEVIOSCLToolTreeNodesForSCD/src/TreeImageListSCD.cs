#region namespace
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
#endregion

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// This class initiates images for the treeview
    /// </summary>
    public class TreeImageListSCD
    {
        #region private fields
        private System.Windows.Forms.ImageList _icons = new System.Windows.Forms.ImageList();
        #endregion

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        public TreeImageListSCD()
        {
            #region add icons
            // This is some fairly sweet code that adds icons to the imlist from the resource
            // without having to write it out.
            // Note, if you rename the resource then this needs to change as well. Note, also, that it uses
            // the references to the resource - it relies on the custom tool adding resources into namespace that refers to their file names
            ResourceManager m_RM = new
                ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCD.IconListSCD", typeof(IconListSCD).Assembly);

            for (int i = 0; i < IconNameListSCD.NameList.Length; i++)
            {
                _icons.Images.Add
                    ((Icon)m_RM.GetObject(IconNameListSCD.NameList[i]));
            }

            // This must be done AFTER all icons are added.
            for (int i = 0; i < IconNameListSCD.NameList.Length; i++)
            {
                _icons.Images.SetKeyName(i, IconNameListSCD.NameList[i]);
            }

            m_RM.ReleaseAllResources();
            // End Fairly sweet code
            #endregion
        }

        #endregion
        public ImageList Icons
        {
            get { return _icons; }
        }

    }//class TreeImageListSCD
}
