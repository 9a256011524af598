using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD
{
    public class DOIProperties : CommonProperties
    {
        private string _commonDataClass = string.Empty;

        public DOIProperties()
        {
            Description = "DOI";
        }

        /// <summary>
        /// This function assigns the values of the property fields of  some inherited object (which is passed as a parameter) 
        /// of DOIProperties class to the current object.
        /// </summary>
        /// <param name="doiProperties">This parameter signifies the object of some class which has inherited the DOIProperties class.
        /// The properties of this parameter are copied to the current object.</param>
         
        protected void SetBaseDOIProperties(DOIProperties doiProperties)
        {
            this.Caption = doiProperties.Caption;
            this.CommonDataClass = doiProperties.CommonDataClass;
            this.Description = doiProperties.Description;
        }


        [Category("Basic")]
        [Browsable(true)]
        [ReadOnly(true)]
        [Description("")]
        public string CommonDataClass
        {
            set
            {
                _commonDataClass = value;
            }
            get
            {
                return _commonDataClass;
            }
        }

        [Browsable(false)]
        public virtual string ShortAddress
        {
            get
            {
                return "";
            }
        }
    }
}
