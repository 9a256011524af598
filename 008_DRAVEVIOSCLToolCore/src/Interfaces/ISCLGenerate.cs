using System;
using System.Xml;

namespace DRAVEVIO.SCLTool.Core.Interfaces
{
	/// <summary>
	/// Loads documents and generates SCL content.
	/// </summary>
	public interface ISCLGenerate
	{
		XmlDocument LoadDocument(String XmlFileName);
		XmlDocument GenerateSCL(String DeviceReference, ref XmlDocument Xdoc);
	}
}
