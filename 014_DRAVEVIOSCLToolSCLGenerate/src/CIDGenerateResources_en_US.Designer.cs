namespace DRAVEVIO.SCLTool.SCLGenerate
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CIDGenerateResources_en_US {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CIDGenerateResources_en_US() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("DRAVEVIO.SCLTool.SCLGenerate.CIDGenerateResources-en-US", typeof(CIDGenerateResources_en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_30 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_30", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_31 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_31", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_32 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_32", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_33 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_33", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_34 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_34", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_35 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_35", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_36 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_36", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_37 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_37", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_38 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_38", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_39 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_39", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_40 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_40", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_41 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_41", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_42 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_42", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_43 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_43", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_44 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_44", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_45 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_45", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_46 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_46", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_47 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_47", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_EM_48 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_EM_48", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_13 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_13", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_14 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_14", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_15 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_15", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_16 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_16", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_17 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_17", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_18 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_18", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_19 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_19", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_20 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_20", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_21 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_21", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_22 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_22", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_23 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_23", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_24 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_24", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_25 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_25", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_26 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_26", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_ES_27 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_ES_27", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_1 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_1", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_10 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_10", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_11 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_11", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_12 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_12", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_2 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_2", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_28 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_28", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_29 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_29", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_3 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_3", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_30 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_30", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_31 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_31", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_32 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_32", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_33 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_33", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_34 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_34", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_4 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_4", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_5 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_5", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_6 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_6", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_7 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_7", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_8 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_8", resourceCulture);
            }
        }
        
        internal static string CIDGenerate_CIDGenerate_MS_IM_9 {
            get {
                return ResourceManager.GetString("CIDGenerate_CIDGenerate_MS_IM_9", resourceCulture);
            }
        }
    }
}
