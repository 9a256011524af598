/*
 * Three data categories, numbered 0 to 2; InputData is the default value.
 */
namespace DRAVEVIO.SCLTool.TreeNodes.TreeNodeProperties
{
    public enum DOTypeDataCategory
    {
        InputData = 0,
        OutputData,
        Variable
    }
}
