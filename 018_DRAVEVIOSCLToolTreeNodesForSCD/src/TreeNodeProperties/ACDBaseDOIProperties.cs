using System;
using System.ComponentModel;
using DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
    /// <summary>
    /// This class is used to save the properties related to various IEC DOTypes and its sub types in the "ACD" DOType specified in 61850-7-3.
    /// This class has been inherited by the classes which handle properties relating to all IEC DOTypes and its sub types present in 
    /// subclause 9.2 Table 2 of TRO 1541 Draft V0.6.3  
    /// </summary>
    public class ACDBaseDOIProperties : DOIProperties
    {
        /// <summary>
        /// This datamember specifies the sub-type of ACD CDC class.
        /// </summary>
        public ACDDOTypeSubType ACDSubType;

        private DOIProperties _acdDOIProperties = new DOIProperties();
        private DOIProperties _acdDirection = new DOIProperties();

        /// <summary>
        /// This event is used to notify which subtype property has changed on ACD CDC type.
        /// </summary>
        public event DOIPropertyEventHandler ACDPropertyChangeEvent;

        /// <summary>
        /// This property is used to set/get sub type property of ACD CDC class.
        /// </summary>
        [Category("Sub-Type")]
        [Browsable(true)]
        public ACDDOTypeSubType SubType
        {
            set
            {
                ACDDOTypeSubType oldType = ACDSubType;
                ACDSubType = value;
                //change old values to the new TYPE
                StoreOldPropertyTypeData(ACDSubType, oldType);
            }
            get
            {
                return ACDSubType;
            }
        }

        /// <summary>
        /// This property is used to set/get SPS sub type property of ACD CDC class.
        /// </summary>
        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties SPS
        {
            set
            {
                _acdDOIProperties = value;
            }
            get
            {
                return _acdDOIProperties;
            }
        }
        /// <summary>
        /// This property is used to set/get SPS_WITH_DIRECTION sub type property of ACD CDC class.
        /// </summary>
        [Category("Sub-Type")]
        [Browsable(false)]
        public DOIProperties SPS_WITH_DIRECTION
        {
            set
            {
                _acdDirection = value;
            }
            get
            {
                return _acdDirection;
            }
        }

        /// <summary>
        /// This function gets the property of ACD CDC class based on its sub type.
        /// </summary>
        /// <param name="type">This parameter is used to find respective sub type in ACD CDC class.</param>
        /// <returns>returns respective subtype property of ACD class.</returns>
        private DOIProperties GetOldDOIProperty(ACDDOTypeSubType oldType,ref string sAddr)
        {
            DOIProperties newDOI = null;

            switch (oldType)
            {
                case ACDDOTypeSubType.SPS:
                    newDOI = SPS;
                    break;
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                    newDOI = SPS_WITH_DIRECTION;
                    break;
            }
            return newDOI;
        }

        /// <summary>
        /// This function is used to set the respective subtype property of X class and intialisaes others with their previous values.
        /// </summary>
        /// <param name="type">This parameter defines the subtype of respective CDC class in X CDC class.</param>
        private void SetOldDOIProperty(ACDDOTypeSubType oldType, ref DOIProperties newDOI)
        {
            ((ACDBaseDOIProperties)newDOI).SPS = this.SPS;
            ((ACDBaseDOIProperties)newDOI).SPS_WITH_DIRECTION = this.SPS_WITH_DIRECTION;

            switch (oldType)
            {
                //since the old one will be set together at first
                case ACDDOTypeSubType.SPS:
                    ((ACDBaseDOIProperties)newDOI).SPS = this;
                    break;
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                    ((ACDBaseDOIProperties)newDOI).SPS_WITH_DIRECTION = this;
                    break;
            }
        }
        /// <summary>
        /// This function creates X object based on the given subtype and calls the function to assign the old subtype properties to X object.
        /// </summary>
        /// <param name="newType">This parameter defines the subtype of respective CDC class in X CDC class.</param>
        /// <param name="oldType">This parameter defines the existing(old) subtype of respective CDC class in X CDC class.</param>
        private void StoreOldPropertyTypeData(ACDDOTypeSubType currentValue, ACDDOTypeSubType oldType)
        {
            DOIProperties newDOI = new ACDBaseDOIProperties();
            string sAddr = string.Empty;
            DOIProperties doiProperty = GetOldDOIProperty(oldType, ref sAddr);

            switch (currentValue)
            {
                case ACDDOTypeSubType.SPS:
                    newDOI = new ACDDOIProperties(doiProperty);
                    SetOldDOIProperty(oldType, ref newDOI);
                    if (ACDPropertyChangeEvent != null)
                        ACDPropertyChangeEvent(newDOI, new EventArgs());
                    break;
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                    newDOI = new ACDWithDirection(doiProperty);
                    SetOldDOIProperty(oldType, ref newDOI);
                    if (ACDPropertyChangeEvent != null)
                        ACDPropertyChangeEvent(newDOI, new EventArgs());

                    break;
            }
        }
    }
}
