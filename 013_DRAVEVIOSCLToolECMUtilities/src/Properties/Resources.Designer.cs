using System.Windows.Forms;
    namespace DRAVEVIO.SCLTool.ECM_Utilities.Properties {
        using System.CodeDom.Compiler;
        using System.Diagnostics;
        using System.Reflection;
        using System.Resources;
        using System.Runtime.CompilerServices;
        using System.Security.Permissions;

        [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
        [DebuggerNonUserCodeAttribute()]
        [CompilerGeneratedAttribute()]
        internal class Resources {
            private static System.Resources.ResourceManager resourceMan;
            private static System.Globalization.CultureInfo resourceCulture;
            internal Resources() {
            }
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static System.Resources.ResourceManager ResourceManager {
                get {
                    if ((resourceMan == null)) {
                        System.Resources.ResourceManager temp = new System.Resources.ResourceManager("DRAVEVIO.SCLTool.ECM_Utilities.Properties.Resources", typeof(Resources).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }
            [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static System.Globalization.CultureInfo Culture {
                get {
                    return resourceCulture;
                }
                set {
                    resourceCulture = value;
                }
            }
        }
    }
