/*
 * Creates an object from an assembly name and a type name with Activator.CreateInstance, then
 * unwraps the handle and casts it to ISCLFactory.
 */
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
            ObjectHandle handle = Activator.CreateInstance(AsseblyName, AssemblyNameSpace);

            return (ISCLFactory)handle.Unwrap();
        }
    }
}
