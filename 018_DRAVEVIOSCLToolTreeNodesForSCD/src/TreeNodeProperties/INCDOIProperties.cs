/*
 * Extends the base DOI properties with the SPA addressing of an INC data object. It holds a
 * command address and a separate indication address, each made of a channel number, a data
 * category and a data number, plus a scale string. The constructor copies the base values through
 * SetBaseDOIProperties, and callers then fill the rest through the setters. Every added property
 * is ReadOnly in the grid, and nothing here derives or checks a value.
 */
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;
namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class contains the properties of a INC DOI node.
    /// </summary>
    public class INCDOIProperties : DOIProperties
    {
        #region private fields
        /// <summary>
        /// COMMAND
        /// </summary>
        private int _commandChannelnumber;
        /// <summary>
        /// COMMAND
        /// </summary>
        private DOTypeDataCategory _commandDataCategory;
        /// <summary>
        /// COMMAND
        /// </summary>
        private int _commandDataNumber;
        /// <summary>
        /// INDICATION 
        /// </summary>
        private int _indicationChannelnumber;
        /// <summary>
        /// INDICATION 
        /// </summary>
        private DOTypeDataCategory _indicationDataCategoryINC;
        /// <summary>
        /// INDICATION 
        /// </summary>
        private int _indicationDataNumber;
        /// <summary>
        /// CURRENT UNITS
        /// </summary>
        private string _scale = string.Empty;
        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="doiProperties"></param>
        public INCDOIProperties(DOIProperties doiProperties)
        {
            // Only the inherited DOI values are copied here. The command, indication and scale
            // fields keep their defaults (0, the enum's zero value and an empty string) until they
            // are set.
            SetBaseDOIProperties(doiProperties);
        }

        /// <summary>
        /// The three command properties form one address, and the three indication properties form
        /// another. Changing one triple never changes the other, so both must be filled in
        /// separately.
        /// </summary>
        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public int SPACommandChannelNumber
        {
            get { return _commandChannelnumber; }
            set { _commandChannelnumber = value; }
        }

        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public DOTypeDataCategory SPACommandDataCategory
        {
            // The enum is stored as assigned, with no conversion to a letter code in this class.
            get { return _commandDataCategory; }
            set { _commandDataCategory = value; }
        }

        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public int SPACommandDataNumber
        {
            get { return _commandDataNumber; }
            set { _commandDataNumber = value; }
        }

        /// <summary>
        /// This starts the indication address, which is independent of the command address above
        /// even when both point at the same channel.
        /// </summary>
        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationChannelNumber
        {
            get { return _indicationChannelnumber; }
            set {_indicationChannelnumber = value;}
        }

        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public DOTypeDataCategory SPAIndicationDataCategory
        {
            get { return _indicationDataCategoryINC; }
            set { _indicationDataCategoryINC = value; }
        }

        [System.ComponentModel.Category("Addresses")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public int SPAIndicationDataNumber
        {
            get { return _indicationDataNumber; }
            set { _indicationDataNumber = value; }
        }

        /// <summary>
        /// The scale is kept as free text with no parsing. An empty string means it was never set.
        /// </summary>
        [System.ComponentModel.Category("Scale and Unit")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.ReadOnly(true)]
        public string Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }
    }//class INCDOIProperties
}
