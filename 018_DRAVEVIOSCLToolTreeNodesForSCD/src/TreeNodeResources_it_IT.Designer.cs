using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized strings.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class TreeNodeResources_it_IT
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal TreeNodeResources_it_IT()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeResources-it-IT", typeof(TreeNodeResources_it_IT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string TreeNodes_Client5CommNodeBox_MS_EM_1
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_1", resourceCulture);
            }
        }

        internal static string TreeNodes_Client5CommNodeBox_MS_EM_2
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_2", resourceCulture);
            }
        }

        internal static string TreeNodes_Client5CommNodeBox_MS_EM_3
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_3", resourceCulture);
            }
        }

        internal static string TreeNodes_Client5CommNodeBox_MS_EM_4
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_4", resourceCulture);
            }
        }

        internal static string TreeNodes_Client5CommNodeBox_MS_EM_5
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_5", resourceCulture);
            }
        }

        internal static string TreeNodes_Client5CommNodeBox_MS_EM_6
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_6", resourceCulture);
            }
        }

        internal static string TreeNodes_CommonTreeNode_MT_CM_1
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_1", resourceCulture);
            }
        }

        internal static string TreeNodes_CommonTreeNode_MT_CM_2
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_2", resourceCulture);
            }
        }

        internal static string TreeNodes_CommonTreeNode_MT_CM_3
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_3", resourceCulture);
            }
        }

        internal static string TreeNodes_DOITreeNode_MS_EM_3
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_EM_3", resourceCulture);
            }
        }

        internal static string TreeNodes_IEDProperties_MS_EM_1
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_IEDProperties_MS_EM_1", resourceCulture);
            }
        }

        internal static string TreeNodes_IEDTreeNode_MT_CM_1
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_IEDTreeNode_MT_CM_1", resourceCulture);
            }
        }

        internal static string TreeNodes_IEDTreeNode_MT_CM_2
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_IEDTreeNode_MT_CM_2", resourceCulture);
            }
        }

        internal static string TreeNodes_IEDTreeNode_MT_CM_3
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_IEDTreeNode_MT_CM_3", resourceCulture);
            }
        }

        internal static string TreeNodes_IEDTreeNode_MT_CM_4
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_IEDTreeNode_MT_CM_4", resourceCulture);
            }
        }

        internal static string TreeNodes_RCBClientProperties_MS_EM_1
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_RCBClientProperties_MS_EM_1", resourceCulture);
            }
        }

        internal static string TreeNodes_ReportEnabledProperties_MS_EM_1
        {
            get
            {
                return ResourceManager.GetString("TreeNodes_ReportEnabledProperties_MS_EM_1", resourceCulture);
            }
        }
    }
}
