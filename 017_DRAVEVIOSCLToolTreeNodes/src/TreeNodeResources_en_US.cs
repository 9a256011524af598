namespace DRAVEVIO.SCLTool.TreeNodes {
    using System.Diagnostics;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TreeNodeResources_en_US {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TreeNodeResources_en_US() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-en-US", typeof(TreeNodeResources_en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_2", resourceCulture);
            }
        }
        
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_3 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_3", resourceCulture);
            }
        }
        
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_4 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_4", resourceCulture);
            }
        }
        
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_5 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_5", resourceCulture);
            }
        }
        
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_6 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_6", resourceCulture);
            }
        }
        
        internal static string TreeNodes_CommonTreeNode_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_CommonTreeNode_MT_CM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_2", resourceCulture);
            }
        }
        
        internal static string TreeNodes_CommonTreeNode_MT_CM_3 {
            get {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_3", resourceCulture);
            }
        }
        
        internal static string TreeNodes_DataSetAdd_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_DataSetAdd_MT_CM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_DOITreeNode_MS_EM_3 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_EM_3", resourceCulture);
            }
        }
        
        internal static string TreeNodes_DOITreeNode_MS_EM_4 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_EM_4", resourceCulture);
            }
        }
        
        internal static string TreeNodes_DOITreeNode_MS_IM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_IM_2", resourceCulture);
            }
        }
        
        internal static string TreeNodes_DOITreeNode_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MT_CM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_IEDProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_IEDProperties_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_IEDProperties_MS_EM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_IEDProperties_MS_EM_2", resourceCulture);
            }
        }
        
        internal static string TreeNodes_LNTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_LNTreeNode_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_RCBClientProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_RCBClientProperties_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_RCBClientTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_RCBClientTreeNode_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_RCBTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_RCBTreeNode_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_ReportEnabledProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledProperties_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_ReportEnabledTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MS_EM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_ReportEnabledTreeNode_MS_EM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MS_EM_2", resourceCulture);
            }
        }
        
        internal static string TreeNodes_ReportEnabledTreeNode_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MT_CM_1", resourceCulture);
            }
        }
        
        internal static string TreeNodes_ReportEnabledTreeNode_MT_CM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MT_CM_2", resourceCulture);
            }
        }
    }
}
