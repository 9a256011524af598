/*
 * DOI properties whose SubType chooses between two property kinds. Setting SubType keeps the
 * previous value and calls StoreOldPropertyTypeData. That method builds an ACDDOIProperties or
 * ACDWithDirection object and copies the SPS and SPS_WITH_DIRECTION slots onto it. It puts this
 * object into the slot of the old sub-type and hands the new object to ACDPropertyChangeEvent
 * subscribers. The two slots thus keep each sub-type's data, so switching back can start from it.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public class ACDBaseDOIProperties : DOIProperties
    {
        private DOIProperties _acdDOIProperties = new DOIProperties();
        private DOIProperties _acdDirection = new DOIProperties();
        /// <summary>
        /// A public field behind SubType; assigning it directly skips the swap and raises no event.
        /// </summary>
        public ACDDOTypeSubType ACDSubType;

        [Category("Sub-Type"), Browsable(true)]
        public ACDDOTypeSubType SubType
        {
            get { return ACDSubType; }
            set
            {
                // The old value is saved before overwriting because StoreOldPropertyTypeData needs
                // both values.
                ACDDOTypeSubType eTempSubType = ACDSubType;
                ACDSubType = value;
                StoreOldPropertyTypeData(ACDSubType, eTempSubType);
             }
        }

        [Category("Sub-Type"), Browsable(false)]
        public DOIProperties SPS
        {
            get { return _acdDOIProperties; }
            set { _acdDOIProperties = value; }
        }

        [Category("Sub-Type"), Browsable(false)]
        public DOIProperties SPS_WITH_DIRECTION
        {
            get { return _acdDirection; }
            set { _acdDirection = value; }
        }

        /// <summary>
        /// Returns the stored slot for the given sub-type, or null for any other enum value.
        /// </summary>
        private DOIProperties GetOldDOIProperty(ACDDOTypeSubType oldType, ref string sAddr)
        {
            DOIProperties doiTemp = null;
            switch (oldType)
            {
                case ACDDOTypeSubType.SPS:
                    doiTemp = this.SPS;
                    break;
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                    doiTemp = this.SPS_WITH_DIRECTION;
                    break;
            }
            return doiTemp;
        }

        /// <summary>
        /// Both constructed types must derive from ACDBaseDOIProperties, or these casts throw
        /// InvalidCastException.
        /// </summary>
        private void SetOldDOIProperty(ACDDOTypeSubType oldType, ref DOIProperties newDOI)
        {
            ((ACDBaseDOIProperties)(newDOI)).SPS = this.SPS;
            ((ACDBaseDOIProperties)(newDOI)).SPS_WITH_DIRECTION = this.SPS_WITH_DIRECTION;
            // Only the slot of the sub-type being left is overwritten with this object; the other
            // slot keeps the copied value.
            switch (oldType)
            {
                case ACDDOTypeSubType.SPS:
                    ((ACDBaseDOIProperties)(newDOI)).SPS = this;
                    break;
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:
                    ((ACDBaseDOIProperties)(newDOI)).SPS_WITH_DIRECTION = this;
                    break;
            }
        }

        private void StoreOldPropertyTypeData(ACDDOTypeSubType currentValue, ACDDOTypeSubType oldType)
        {
            DOIProperties newProperty = new ACDBaseDOIProperties();
            string sAddr = string.Empty;
            // Reads the slot of the new sub-type, so switching back can reuse data stored when
            // that sub-type was left.
            DOIProperties doiTemp = this.GetOldDOIProperty(currentValue, ref sAddr);
            // Falls back to this object when nothing changed or the slot still holds a plain
            // DOIProperties. For example, on a first switch from SPS to SPS_WITH_DIRECTION the
            // slot is the initial DOIProperties, so the new object is built from this.
            if (currentValue == oldType || !(doiTemp is ACDBaseDOIProperties))
                doiTemp = this;
              
                         
            // Enum values outside these two cases raise no event.
            switch (currentValue)
            {
                case ACDDOTypeSubType.SPS:
                    newProperty = new ACDDOIProperties(doiTemp);
                    SetOldDOIProperty(oldType, ref newProperty);
                    if (ACDPropertyChangeEvent != null)
                    {
                        ACDPropertyChangeEvent(newProperty, new EventArgs());
                    }
                   
                    break;                                    
                case ACDDOTypeSubType.SPS_WITH_DIRECTION:                   
                     newProperty = new ACDWithDirection(doiTemp);
                    SetOldDOIProperty(oldType, ref newProperty);
                    if (ACDPropertyChangeEvent != null)
                    {
                        ACDPropertyChangeEvent(newProperty, new EventArgs());
                    }
                    break;
            }
        }

        /// <summary>
        /// Subscribers receive the replacement properties object as sender; nothing is raised when
        /// there are no subscribers.
        /// </summary>
        public event DOIPropertyEventHandler ACDPropertyChangeEvent;
    }
}
