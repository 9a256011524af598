using System;
using DRAVEVIO.SCLTool.Core.Interfaces;
using System.Runtime.Remoting;



namespace DRAVEVIO.SCLTool.Core
{
    public class FactorySelector
    {
        public FactorySelector()
        {
        }

        public ISCLFactory LoadFactory(string AsseblyName, string AssemblyNameSpace)
        {
            ISCLFactory sclFactory = null;

            ObjectHandle handle = Activator.CreateInstance(AsseblyName, AssemblyNameSpace);

            sclFactory = (ISCLFactory)handle.Unwrap();

            return sclFactory;
        }
    }
}
