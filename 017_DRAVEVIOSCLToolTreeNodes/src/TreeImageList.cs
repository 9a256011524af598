using System.Reflection;
using System.Windows.Forms;

namespace DRAVEVIO.SCLTool.TreeNodes
{
    /// <summary>
    /// This class contain name-list of icon
    /// </summary>
    class IconNameList
    {
        public IconNameList() { }
        public static string[] NameList = { "ACD", "ACT", "APC", "ASG", "BCR", "BSC", "CMV", "CSD", "CURVE", "DEL",
        "DPC" ,"DPL", "DPS", "DS", "GenIED", "HDEL", "HMV" ,"HWYE", "INC", "ING", "INS", "ISC",
        "LD", "LN", "LPL" ,"MV", "RCB", "ReportClient", "ReportEnabled", "SAV", "SEC", "SEQ" ,"SPC" ,
        "SPG", "SPS" ,"WYE" ,"REF542plus"};
    }

    /// <summary>
    /// This Class contain list of iconNode (all icons for all tree nodes)
    /// </summary>
    public class TreeImageList
    {
        /// <summary>
        /// Constructor - This constructor used to create list of icon
        /// </summary>
        public TreeImageList()
        {
            System.Resources.ResourceManager resource = new System.Resources.ResourceManager("DRAVEVIO.SCLTool.TreeNodes.IconList", typeof(IconList).Assembly);

            for (int i = 0; i < IconNameList.NameList.Length; i++)
                icons.Images.Add((System.Drawing.Icon)resource.GetObject(IconNameList.NameList[i]));
            for (int j = 0; j < IconNameList.NameList.Length; j++)
                icons.Images.SetKeyName(j, IconNameList.NameList[j]);
            resource.ReleaseAllResources();
        }

        ImageList icons = new System.Windows.Forms.ImageList();

        /// <summary>
        /// This property is used to get Icon 
        /// </summary>
        public System.Windows.Forms.ImageList Icons
        { get { return icons; } }
        
    }
}
