namespace DRAVEVIO.SCLTool.SCLGenerator
{
    /// <summary>
    /// A protection property: the sub-module property a control edits, the group, module and module
    /// property it belongs to, and its value.
    /// </summary>
    public class ProtectionProperty
    {
        #region public members

        /// <summary>
        /// Sub-module property (the Tag of the control that edits it).
        /// </summary>
        public string IEDSubModuleProperty;

        /// <summary>
        /// Group of the property.
        /// </summary>
        public string GroupName;

        /// <summary>
        /// Module of the property.
        /// </summary>
        public string ModuleName;

        /// <summary>
        /// Module property.
        /// </summary>
        public string IEDModuleProperty;

        /// <summary>
        /// Value of the property.
        /// </summary>
        public string Value;

        #endregion public members
    }
}
