namespace DRAVEVIO.SCLTool.TreeNodes {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata. Per aggiungere o rimuovere un elemento, aggiornare il file con estensione ResX ed eseguire nuovamente lo strumento ResGen
    ///   con l'opzione /str oppure ricompilare il progetto VS.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // con la classe StronglyTypedResourceBuilder. 
    // Per aggiungere o rimuovere un membro, modificare il file .ResX, quindi eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TreeNodeResources_it_IT {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TreeNodeResources_it_IT() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DRAVEVIO.SCLTool.TreeNodes.TreeNodeResources-it-IT", typeof(TreeNodeResources_it_IT).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Model is not valid in Client5CommNodeBox -  (DataSet).
        /// </summary>
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Failed to set the Dataset , Dataset Already exist.
        /// </summary>
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a The Dataset could not be deleted.
        /// </summary>
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_3 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a The name already exists in dataset.
        /// </summary>
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_4 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a The name already exists in RCB.
        /// </summary>
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_5 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Failed to rename the RCB - (Report Enabled Node) already exist.
        /// </summary>
        internal static string TreeNodes_Client5CommNodeBox_MS_EM_6 {
            get {
                return ResourceManager.GetString("TreeNodes_Client5CommNodeBox_MS_EM_6", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Cut operation cannot be performed as the clipboard does not contain copied object.
        /// </summary>
        internal static string TreeNodes_CommonTreeNode_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Paste operation cannot be performed as the object is not valid.
        /// </summary>
        internal static string TreeNodes_CommonTreeNode_MT_CM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Delete operation cannot be performed, as the object is not valid.
        /// </summary>
        internal static string TreeNodes_CommonTreeNode_MT_CM_3 {
            get {
                return ResourceManager.GetString("TreeNodes_CommonTreeNode_MT_CM_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Dataset cannot be added to other tree node.
        /// </summary>
        internal static string TreeNodes_DataSetAdd_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_DataSetAdd_MT_CM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a The serialized file {0} has an error.
        ///Hence, enumeration value {1} in {2} LN AD {3}'s DO {4} cannot be loaded...
        ///Please ensure that the editor is compatible to open the file and the serialized file is not corrupted.
        /// </summary>
        internal static string TreeNodes_DOITreeNode_MS_EM_3 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_EM_3", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a {0} LN AD {1}'s DO {2} is not a valid enumeration value in data type template..
        /// </summary>
        internal static string TreeNodes_DOITreeNode_MS_EM_4 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_EM_4", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a {0} does not exist in data type template as valid enumeration value.
        /// </summary>
        internal static string TreeNodes_DOITreeNode_MS_IM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MS_IM_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a An existing DOI can not be added under the different DOI Tree Node.
        /// </summary>
        internal static string TreeNodes_DOITreeNode_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_DOITreeNode_MT_CM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Name duplication is not allowed.
        /// </summary>
        internal static string TreeNodes_IEDProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_IEDProperties_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid Name.
        /// </summary>
        internal static string TreeNodes_IEDProperties_MS_EM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_IEDProperties_MS_EM_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid IED Name.
        /// </summary>
        internal static string TreeNodes_LNTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_LNTreeNode_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid IED Name.
        /// </summary>
        internal static string TreeNodes_RCBClientProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_RCBClientProperties_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a You can not add the RCB under Report Client Node..
        /// </summary>
        internal static string TreeNodes_RCBClientTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_RCBClientTreeNode_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a You can not add the Report Client under RCB node. You can only add Report Client under Report Client node..
        /// </summary>
        internal static string TreeNodes_RCBTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_RCBTreeNode_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a The maximum limit to configure the number of RCBs in an IED is 150.
        ///Number of RCBs already configured in the IED is {0}.
        ///Hence {1} more RCB cannot be configured..
        /// </summary>
        internal static string TreeNodes_ReportEnabledProperties_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledProperties_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a RCB with the same name already exists.
        /// </summary>
        internal static string TreeNodes_ReportEnabledTreeNode_MS_EM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MS_EM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a IED is not present in Communication Section..
        /// </summary>
        internal static string TreeNodes_ReportEnabledTreeNode_MS_EM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MS_EM_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a You cannot add the Report Enabled under different RCB Node..
        /// </summary>
        internal static string TreeNodes_ReportEnabledTreeNode_MT_CM_1 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MT_CM_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca una stringa localizzata simile a You can not add the Report Enabled under RCB node. You can only add Report Enabled under Report Client node..
        /// </summary>
        internal static string TreeNodes_ReportEnabledTreeNode_MT_CM_2 {
            get {
                return ResourceManager.GetString("TreeNodes_ReportEnabledTreeNode_MT_CM_2", resourceCulture);
            }
        }
    }
}
