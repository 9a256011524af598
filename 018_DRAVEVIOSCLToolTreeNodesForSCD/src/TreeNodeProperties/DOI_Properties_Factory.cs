/*
 * Builds the DOI properties object that matches a data object type string, then fills in its
 * addresses. GetTypeOfDOIProperty picks the class in a switch and hands ACD and DPC to their
 * subtype factories. It then calls AssignPropertyUsingsAddr, which uses the given address if there
 * is one and default addresses otherwise. Any exception from that step is shown as an error
 * message rather than thrown, so the caller still gets the object.
 */
using System;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties;

namespace DRAVEVIO.SCLTool.TreeNodesForSCD.TreeNodeProperties
{
	public class DOI_Properties_Factory
	{
		/// <summary>
		/// Shared by every call on this factory instance; AssignPropertyUsingsAddr passes it the
		/// built object and the address inputs.
		/// </summary>
		private DOITypeBuilder _doiTypeBuilder = new DOITypeBuilder();
		/// <summary>
		/// Used only to show the error text when address assignment throws.
		/// </summary>
		SCLToolException _sclToolMsg = new SCLToolException();
		/// <summary>
		/// The type must match a case exactly; for example, "dpc" matches no case. subType goes to
		/// the DPC and ACD factories and the address step, acdsubType goes to the ACD factory and
		/// the address step, and wyeSubType reaches only the default-address path.
		/// </summary>
		public DOIProperties GetTypeOfDOIProperty(string type, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType, string sAddr, DOIProperties doiProperties, string wyeSubType)
		{
			DOIProperties doiProperty = null;

            switch (type)
            {
                case "ACT":
                    // **************************
                    // ************ ACT PROPETIES OBJECT
                    // *************************
                    doiProperty = new ACTDOIProperties(doiProperties);

                    break;
                case "SPS":
                    // **************************
                    // ************ SPS PROPETIES OBJECT
                    // *************************
                    doiProperty = new SPSDOIProperties(doiProperties);
					break;

                case "INS":
                    // **************************
                    // ************ INS PROPETIES OBJECT
                    // *************************
                    doiProperty = new INSDOIProperties(doiProperties);

                    break;

                case "ACD":
                    // **************************
                    // ************ ACD PROPETIES OBJECT
                    // *************************
                    ACDSubTypePropertyFactory aCDPropertyFactory = new ACDSubTypePropertyFactory();
                    // ACDSubTypePropertyFactory chooses the ACD class and receives both subtype
                    // values and the address.
                    doiProperty = aCDPropertyFactory.GetACDSubTypeDOIProperty(type, subType, acdsubType, sAddr, doiProperties);
                    break;

                case "LPL":
                    // **************************
                    // ************ LPL PROPETIES OBJECT
                    // *************************
                    doiProperty = new LPLDOIProperties(doiProperties);

                    break;

                case "MV":
                    // **************************
                    // ************ MV PROPETIES OBJECT
                    // *************************
                    doiProperty = new MVDOIProperties(doiProperties);

                    break;

                case "CMV":
                    doiProperty = new CMVDOIProperties(doiProperties);
                    break;

                case "WYE":
                    doiProperty = new WYEDOIProperties(doiProperties);

                    break;

                case "DEL":
                    doiProperty = new DELDOIProperties(doiProperties);

                    break;

                case "SPC":
                    doiProperty = new SPCSinglePointDOIProperties(doiProperties);

                    break;
                case "DPC":
                    DPCSubTypePropertyFactory dpcpropertyfactory = new DPCSubTypePropertyFactory();
                    // The DPC factory receives subType and the address but not acdsubType.
                    doiProperty = dpcpropertyfactory.GetDPCSubTypeDOIProperty(type, subType, sAddr, doiProperties);

                    break;

                case "INC":
                    doiProperty = new INCDOIProperties(doiProperties);

                    break;

                case "DPL":
                    doiProperty = new DPLDOIProperties(doiProperties);

                    break;

                case "RSS":
                    doiProperty = new RSSDOIProperties(doiProperties);
                    break;

                // Any other type, including null or an empty string, leaves doiProperty null; that
                // null still goes to the address step and is returned.
                default:

                    break;

            }

			AssignPropertyUsingsAddr( doiProperty,  subType,  acdsubType,  sAddr, type, wyeSubType);
            return doiProperty;
        }

		private void AssignPropertyUsingsAddr(DOIProperties doiProperty, DPCDOTypeSubType subType, ACDDOTypeSubType acdsubType, string sAddr, string type, string wyeSubType)
		{
			try
			{
				// Null and the empty string both count as no address and select the default path;
				// a whitespace string such as " " goes to SetAddressValue.
				if (sAddr != "" && sAddr != null)
					_doiTypeBuilder.SetAddressValue(doiProperty, subType, acdsubType, sAddr, type);
				else
					_doiTypeBuilder.SetDefaultAddressValue(doiProperty, subType, acdsubType, sAddr, type, wyeSubType);
			}
			catch (Exception ex)
			{
				// The exception is not rethrown, so GetTypeOfDOIProperty still returns the object
				// built by the switch; the message ends with, for example, " Type is : DPC".
				_sclToolMsg.SCLToolErrorMessage(ex.Message + " Type is : " + type);
			}
        }
        
	}
}
