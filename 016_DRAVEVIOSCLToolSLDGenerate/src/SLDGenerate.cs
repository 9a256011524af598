/*
 * Turns a drawn single-line diagram, given as GraphicEntity elements for thin lines, thick lines,
 * text and symbols, into bay topology written into an SCL document. GenerateSLDInfo runs three
 * steps that share instance fields. First the graphics are parsed into a flat list of line and
 * symbol nodes plus a separate annotation list. Then lines and symbols are linked into trees
 * wherever they intersect, and the trees are walked to derive terminals and connectivity points.
 * Those are written as ConductingEquipment, PowerTransformer, Terminal, ConnectivityNode and
 * annotation elements, with coordinates rounded to tens, scaled and snapped to a 32-unit grid
 * offset by 20.
 */
#region Namespaces
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Collections;
using DRAVEVIO.SCLTool.Utilities;
using DRAVEVIO.SCLTool.Core.Helper;
#endregion

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    /// <summary>
    /// This class provides SLD GenerateSymbols 
    /// </summary>
    public class SLDGenerate
    {
        #region Private Members
        /// <summary>
        /// sldtnRootNode is a tree node representing the tree structure for the SLD.
        /// </summary>
        private SLDTreeNode _RootNode;

        /// <summary>
        /// sldtnAnnotationListNode is a tree node representing the Annotation information
        /// in the SLD.
        /// </summary>
        private SLDTreeNode _AnnotationListNodeList;

        /// <summary>
        /// objXMLHelper is an object of the XMLHelper class.
        /// </summary>
        private XMLHelper _XmlHelper;

        /// <summary>
        /// ic is an object of IntersectionChecker class
        /// </summary>
        private IntersectionChecker _IntersectionChecker;

        /// <summary>
        /// TerminalList is an ArrayList containing all the terminals information in the SLD
        /// graphics section
        /// </summary>
        private ArrayList _TerminalList;

        /// <summary>
        /// GrndTerminalsList is an ArrayList containing the information of all the ground
        /// symbols in the SLD
        /// </summary>
        private ArrayList _GrndTerminalsList;

        /// <summary>
        /// TruckTerminalsList is an ArrayList containing the information of all the Truck
        /// terminals in the SLD
        /// </summary>
        private ArrayList _TruckTerminalsList;

        /// <summary>
        /// m_conductingEquipmentList containing the information of all the ConductingEquipments
        /// in the SLD
        /// </summary>
        private ArrayList _ConductingEquipmentsList;

        /// <summary>
        /// SCLXMLDoc contains the reference of the same SCL file from the main application.
        /// </summary>
        private XmlDocument _SCLXMLDoc;

        /// <summary>
        /// IsIEC is a boolean value which is true when SLD is created for IEC symbols
        /// </summary>
        private bool _IsIEC;

        /// <summary>
        /// ScalingFactor is a value which is used to calculate the placement of the 
        /// elements in the SLD
        /// </summary>
        private int _ScalingFactor;

        /// <summary>
        /// OffsSet is a value which is used to calculate the placement of the elements 
        /// in theSLD
        /// </summary>
        private int _OffsSet;
        #endregion

        #region Private Strings
        /// <summary> This contains the name of the Substation in which the SLD is generating.
        /// </summary>
        private string _SubstationName = string.Empty;

        /// <summary> This contains the name of the VoltageLevel in which the SLD is generating.
        /// </summary>
        private string _VoltageLevelName = string.Empty;

        /// <summary> This contains the name of the Bay in which the SLD is generating.
        /// </summary>
        private string _BayName = string.Empty;
        #endregion

        #region Constructor

        /// <summary>
        /// Fixes the layout constants: coordinates are later multiplied by 3 before grid snapping,
        /// and with the offset at 0 every addition of _OffsSet leaves a coordinate unchanged.
        /// </summary>
        public SLDGenerate()
        {
            _XmlHelper = new XMLHelper();
            _ScalingFactor = 3;
            _OffsSet = 0;
        }
        #endregion

        #region GenerateSLDInfo Method

        /// <summary> This method creates a representation of the graphical section of the
        /// SLD file and from this constructs the XML section required to represent the
        /// topology of the SLD and adds it to the SCL document.
        /// </summary>
        /// <param name="UserXmlDoc"> This parameter contains the reference of the XML
        /// document containing the graphical information of the SLD.
        /// </param>
        /// <param name="p_SCLXMLDoc"> This parameter contains the reference of the SCL
        /// document which is updated with the SLD information.
        /// </param>
        public void GenerateSLDInfo(XmlDocument UserXmlDoc, ref XmlDocument p_SCLXMLDoc)
        {
            //keeping the reference of the SCL document

            _SCLXMLDoc = p_SCLXMLDoc;

            // The order matters: BuildSLDTree consumes the flat node list that BuildSLDComponents
            // fills, and AddSLDInfoToSCL walks the finished trees. It writes into the document
            // held in _SCLXMLDoc, which is the same object the caller passed in, so the caller
            // sees every change even though the ref parameter is never reassigned.
            BuildSLDComponents(UserXmlDoc);

            BuildSLDTree();

            // _IsIEC is only ever assigned true in this class, so once a diagram with an IEC
            // symbol has been parsed it stays true for later calls on the same instance.
            AddSLDInfoToSCL();
        }
        #endregion GenerateSLDInfo Method

        #region Tree Construction Methods

        /// <summary>
        /// This method constructs the representation of all the graphical elements in the SLD's
        /// Graphics Section.
        /// </summary>
        /// <param name="UserXmlDoc">The XMLDocument containing the SLd Graphics data.
        /// </param>
        private void BuildSLDComponents(XmlDocument UserXmlDoc)
        {
            // Each call starts from fresh roots. Lines and symbols go under _RootNode while text
            // goes under a separate root, so annotations never take part in intersection tests or
            // tree building.
            _RootNode = new SLDTreeNode();

            _RootNode.SLDNodeType = SLDNodeType.RootType;

            _AnnotationListNodeList = new SLDTreeNode();

            _AnnotationListNodeList.SLDNodeType = SLDNodeType.RootType;

            string sQuery = string.Empty;

            // The symbol library is read from a fixed folder under the running assembly's
            // directory; each symbol Type is looked up there by id, and XmlDocument.Load throws if
            // the file is missing or malformed.
            XmlDocument xmlSymbolLibrary = new XmlDocument();
            CurrentAssembly objCurrentAssembly = new CurrentAssembly();
            string path = objCurrentAssembly.GetCurrentAssemblyPath() + @"\ApplicationFolders\Symbol Library\SymbolLibrary.xml" ;
            xmlSymbolLibrary.Load(path);

            // Fetching thin lines and creating LineNode objects for them.
            sQuery = "/Substation/SLD/GraphicEntity[@Type = 'ThinLine']";

            // Every matched element must carry numeric X1, Y1, X2 and Y2 attributes; an absent
            // attribute or a non-numeric value makes the parse below throw and aborts generation
            // before anything is written.
            XmlNodeList thinLineNodes = _XmlHelper.GetDocumentNodes(ref UserXmlDoc, sQuery);

            foreach (XmlNode node in thinLineNodes)
            {
                LineNode lnLine = new LineNode();
                lnLine.Thickness = LineThickness.ThinLine;

                Point tempStartPoint = new Point();

                Point tempEndPoint = new Point();

                tempStartPoint.X = int.Parse(node.Attributes["X1"].Value) + _OffsSet;

                tempEndPoint.X = int.Parse(node.Attributes["X2"].Value) + _OffsSet;

                tempStartPoint.Y = int.Parse(node.Attributes["Y1"].Value) + _OffsSet;

                tempEndPoint.Y = int.Parse(node.Attributes["Y2"].Value) + _OffsSet;

                // Endpoints are ordered so X1,Y1 is the end whose squared distance from the origin
                // is smaller or equal. For (50,10) to (20,10) the sums are 2600 and 500, so the
                // line is stored as (20,10) to (50,10). AddNodeInOrder and the root-line terminal
                // in GetFirstTerminal treat X1,Y1 as this nearer end.
                if (Math.Pow(tempStartPoint.X, 2) + Math.Pow(tempStartPoint.Y, 2) <= Math.Pow(tempEndPoint.X, 2) + Math.Pow(tempEndPoint.Y, 2))
                {
                    lnLine.X1 = tempStartPoint.X;

                    lnLine.Y1 = tempStartPoint.Y;

                    lnLine.X2 = tempEndPoint.X;

                    lnLine.Y2 = tempEndPoint.Y;
                }
                else
                {
                    lnLine.X1 = tempEndPoint.X;

                    lnLine.Y1 = tempEndPoint.Y;

                    lnLine.X2 = tempStartPoint.X;

                    lnLine.Y2 = tempStartPoint.Y;
                }

                _RootNode.Nodes.Add(lnLine);
            }

            // Fetching thinklines and creating LineNode objects for them.
            sQuery = "/Substation/SLD/GraphicEntity[@Type = 'ThickLine']";

            // Thick lines are read exactly like thin lines; only the Thickness flag differs, and
            // both kinds share the same flat list for tree building.
            XmlNodeList thickLineNodes = _XmlHelper.GetDocumentNodes(ref UserXmlDoc, sQuery);

            foreach (XmlNode node in thickLineNodes)
            {
                LineNode lnLine = new LineNode();
                lnLine.Thickness = LineThickness.ThickLine;

                Point tempStartPoint = new Point();

                Point tempEndPoint = new Point();

                tempStartPoint.X = int.Parse(node.Attributes["X1"].Value) + _OffsSet;

                tempEndPoint.X = int.Parse(node.Attributes["X2"].Value) + _OffsSet;

                tempStartPoint.Y = int.Parse(node.Attributes["Y1"].Value) + _OffsSet;

                tempEndPoint.Y = int.Parse(node.Attributes["Y2"].Value) + _OffsSet;

                if (Math.Pow(tempStartPoint.X, 2) + Math.Pow(tempStartPoint.Y, 2) <= Math.Pow(tempEndPoint.X, 2) + Math.Pow(tempEndPoint.Y, 2))
                {
                    lnLine.X1 = tempStartPoint.X;

                    lnLine.Y1 = tempStartPoint.Y;

                    lnLine.X2 = tempEndPoint.X;

                    lnLine.Y2 = tempEndPoint.Y;
                }
                else
                {
                    lnLine.X1 = tempEndPoint.X;

                    lnLine.Y1 = tempEndPoint.Y;

                    lnLine.X2 = tempStartPoint.X;

                    lnLine.Y2 = tempStartPoint.Y;
                }

                _RootNode.Nodes.Add(lnLine);
            }

            // Fetching annotation text and creating AnnotationNode objects for them.
            sQuery = "/Substation/SLD/GraphicEntity[@Type = 'text']";

            // Text elements become annotations only; AddAnnotation writes them out and no terminal
            // logic ever looks at them.
            XmlNodeList textNodes = _XmlHelper.GetDocumentNodes(ref UserXmlDoc, sQuery);
            foreach (XmlNode node in textNodes)
            {
                AnnotationNode anAnnotation = new AnnotationNode();

                // Text, X1 and Y1 must be present; X2 and Y2 are not read for annotations.
                anAnnotation.TextDisplayed = node.Attributes["Text"].Value;

                anAnnotation.Xm = int.Parse(node.Attributes["X1"].Value);

                anAnnotation.Ym = int.Parse(node.Attributes["Y1"].Value);

                // Annotation positions are converted to output units here, while lines and symbols
                // stay in drawing units until they are written. The value is rounded to tens,
                // scaled and snapped: X1 = 103 gives 100, then 300, and since 300 % 32 is 12 the
                // snap yields 300 - (12 - 20) = 308.
                anAnnotation.Xm = (int)(Math.Round(anAnnotation.Xm / 10.0, 0) * 10) * _ScalingFactor + _OffsSet;

                anAnnotation.Ym = (int)(Math.Round(anAnnotation.Ym / 10.0, 0) * 10) * _ScalingFactor + _OffsSet;

                // Subtracting (value % 32 - 20) moves the value to the multiple of 32 at or below
                // it, plus 20. A value of 308 already has remainder 20 and stays 308, so applying
                // the snap twice changes nothing.
                anAnnotation.Xm -= anAnnotation.Xm % 32 - 20;

                anAnnotation.Ym -= anAnnotation.Ym % 32 - 20;

                _AnnotationListNodeList.Nodes.Add(anAnnotation);
            }

            // Every other GraphicEntity is treated as a symbol, so any such Type must resolve in
            // the symbol library and reduce to a number, or parsing throws.
            sQuery = "/Substation/SLD/GraphicEntity[@Type != 'text' and @Type != 'ThinLine' and @Type != 'ThickLine']";

            XmlNodeList symbolNodes = _XmlHelper.GetDocumentNodes(ref UserXmlDoc, sQuery);

            foreach (XmlNode node in symbolNodes)
            {
                SymbolNode symSymbol = new SymbolNode();

                // SPAChannel must be present. Its value later pairs the symbol with an existing
                // ConductingEquipment whose desc carries the same channel, and with its partner in
                // a combined Earth/isolator pair.
                symSymbol.ChannelNo = node.Attributes["SPAChannel"].Value;

                string sType = node.Attributes["Type"].Value;

                // An RhmiHw5 marker selects the HW5 symbol version and is removed before the
                // library lookup, so one library id serves both versions; symbols without it keep
                // the HMIVersion a new SymbolNode starts with.
                if (sType.Contains("RhmiHw5"))
                {
                    symSymbol.HMIVersion = SLDHMIVersion.HMIHw5;

                    sType = sType.Replace("RhmiHw5", "");
                }

                // The lookup uses the type text after the version marker is stripped but before
                // Symbol, Earth or Iso are removed, so library ids must match that intermediate
                // text.
                XmlNodeList xmlSymbolNodes = _XmlHelper.GetDocumentNodes(ref xmlSymbolLibrary, "/Symbols/Symbol[@id = '" + sType + "']");

                // After these removals only the symbol number should remain, since int.Parse below
                // throws on anything else.
                sType = sType.Replace("Symbol", "");

                // An Earth or Iso part marks one half of a combined earth/isolator device.
                // CombinedType later decides which existing element each half may claim and lets
                // GetCombinedTerminal borrow a terminal from the other half.
                if (sType.Contains("Earth"))
                {
                    sType = sType.Replace("Earth", "");

                    symSymbol.CombinedType = CombinedType.Earth;
                }
                else if (sType.Contains("Iso"))
                {
                    sType = sType.Replace("Iso", "");

                    symSymbol.CombinedType = CombinedType.Isolator;
                }

                // Numbers above 400 mark ANSI symbols; any symbol numbered 400 or below makes the
                // whole diagram IEC, which later adds symbolsLibrary IEC to the SCL. For example
                // 405 is ANSI and 400 is IEC.
                if (int.Parse(sType) > 400)
                {
                    symSymbol.Standard = SymbolStandard.ANSI;
                }
                else
                {
                    _IsIEC = true;
                }

                if (xmlSymbolNodes.Count != 0)
                {
                    // The library entry's first four child nodes are read by position as
                    // direction, equipment type, subtype and size, so their order in
                    // SymbolLibrary.xml must stay fixed.
                    symSymbol.Dir = GetSymDirFromString(xmlSymbolNodes[0].ChildNodes[0].InnerText);

                    symSymbol.Type = xmlSymbolNodes[0].ChildNodes[1].InnerText;

                    symSymbol.SubType = xmlSymbolNodes[0].ChildNodes[2].InnerText;

                    // The version name is prefixed to the size text so GetSymSizeFromString can
                    // match combined keys such as hmihw4large; an unmatched key falls back to
                    // SmallVer4.
                    symSymbol.Size = GetSymSizeFromString(symSymbol.HMIVersion.ToString() + xmlSymbolNodes[0].ChildNodes[3].InnerText);
                }
                else
                {
                    // A symbol absent from the library aborts the whole generation with a plain
                    // Exception, before anything is written to the SCL.
                    throw new Exception("No Symbol Found");
                }

                // Xm and Ym are X1 and Y1 shifted by half the numeric value of the symbol size;
                // this shifted point is what every later intersection, terminal and placement step
                // uses for the symbol.
                symSymbol.Xm = int.Parse(node.Attributes["X1"].Value) + (int)symSymbol.Size / 2 + _OffsSet;

                symSymbol.Ym = int.Parse(node.Attributes["Y1"].Value) + (int)symSymbol.Size / 2 + _OffsSet;

                _RootNode.Nodes.Add(symSymbol);
            }
        }

        /// <summary>
        /// This method constructs the Tree representation of the SLD from the graphical
        /// components constructed.
        /// </summary>
        private void BuildSLDTree()
        {
            // Builds one tree per pass: each pass takes the remaining line nearest the origin as a
            // new tree root and lets BuildInternalNodes pull every line and symbol connected to it
            // out of _RootNode. Passes repeat until no line remains in _RootNode.
            LineNode lnChildLine = new LineNode();

            int iChildLineIndex = -1;

            bool blnAreAllLinesTreed = false;

            // Finished trees are collected on a separate holder so they take no part in the
            // nearest-line search or in the intersection scans of later passes.
            SLDTreeNode sldtnTempNode = new SLDTreeNode();

            // One checker serves the whole build. GetIntersectionPoint takes no arguments, so
            // BuildInternalNodes reads it straight after each successful test.
            _IntersectionChecker = new IntersectionChecker();

            while (!blnAreAllLinesTreed)
            {
                iChildLineIndex = -1;

                for (int i = 0; i < _RootNode.Nodes.Count; i++)
                {
                    //if the node is a line. Note that annotations and symbols are not considered for 
                    //forming the tree structure.
                    if (_RootNode.Nodes[i].SLDNodeType == SLDNodeType.LineType)
                    {
                        if (iChildLineIndex == -1)
                        {
                            lnChildLine = (LineNode)_RootNode.Nodes[i];

                            iChildLineIndex = i;
                        }
                        else
                        {
                            LineNode lnTempLine = (LineNode)_RootNode.Nodes[i];

                            // IsLine1NearestToOrigin returns true on ties, so among lines whose
                            // nearest ends are equally far from the origin the one found first
                            // stays the choice.
                            if (!IsLine1NearestToOrigin(lnChildLine, lnTempLine))
                            {
                                lnChildLine = lnTempLine;

                                iChildLineIndex = i;
                            }
                        }
                    }
                }

                if (iChildLineIndex != -1)
                {
                    // The chosen root is removed from the flat list before its tree is grown, so
                    // BuildInternalNodes never tests it against itself.
                    _RootNode.Nodes.RemoveAt(lnChildLine.Index);

                    sldtnTempNode.Nodes.Add(lnChildLine);

                    BuildInternalNodes(sldtnTempNode, lnChildLine);
                }
                else
                {
                    // Symbols that no line touches stay in _RootNode; only the absence of lines
                    // ends the loop.
                    blnAreAllLinesTreed = true;
                }
            }

            // The trees are appended behind the symbols left over in _RootNode, so afterwards it
            // holds unattached symbols first and then one root line per tree, which is the order
            // AddSLDInfoToSCL walks.
            _RootNode.Nodes.AddRange(sldtnTempNode.Nodes);
        }

        /// <summary>
        /// This method makes a check whether  Line1 , among the two, is nearer to the origin.
        /// </summary>
        /// <param name="lnLine1"> LineNode consiting the information of Line 1.</param>
        /// <param name="lnLine2"> LineNode consiting the information of Line 2.</param>
        /// <returns> This method returns true if start point of Line1 is nearer to origin (0,0)
        /// as compared to start point of Line 2.</returns>
        private bool IsLine1NearestToOrigin(LineNode lnLine1, LineNode lnLine2)
        {
            Point tempLine1EndPoint;

            if (Math.Pow(lnLine1.X1, 2) + Math.Pow(lnLine1.Y1, 2) < Math.Pow(lnLine1.X2, 2) + Math.Pow(lnLine1.Y2, 2))
            {
                tempLine1EndPoint = new Point(lnLine1.X1, lnLine1.Y1);
            }
            else
            {
                tempLine1EndPoint = new Point(lnLine1.X2, lnLine1.Y2);
            }

            Point tempLine2EndPoint;

            if (Math.Pow(lnLine2.X1, 2) + Math.Pow(lnLine2.Y1, 2) < Math.Pow(lnLine2.X2, 2) + Math.Pow(lnLine2.Y2, 2))
            {
                tempLine2EndPoint = new Point(lnLine2.X1, lnLine2.Y1);
            }
            else
            {
                tempLine2EndPoint = new Point(lnLine2.X2, lnLine2.Y2);
            }

            if (Math.Pow(tempLine1EndPoint.X, 2) + Math.Pow(tempLine1EndPoint.Y, 2) <= Math.Pow(tempLine2EndPoint.X, 2) + Math.Pow(tempLine2EndPoint.Y, 2))
            {
                return true;
            }

            return false;
        }

        /// <summary>  This method is the one which builds the tree structure. It iteratively builds
        /// the tree structure and its nodes.
        /// </summary>
        /// <param name="sldtnTempNode"> sldtnTempNode is a tree node which acts as a neutral point
        /// which holds the newly created tree structure.
        /// </param>
        /// <param name="sldtnFirstNode">sldtnFirstNode is the root node of the tree structure created b the method
        /// </param>
        private void BuildInternalNodes(SLDTreeNode sldtnTempNode, SLDTreeNode sldtnFirstNode)
        {
            // Grows the tree depth first: each node in _RootNode that touches sldtnFirstNode is
            // detached, placed under it in order and then scanned from recursively, so a whole
            // connected group is consumed before control returns. Only line-line, line-symbol and
            // symbol-line pairs are tested, so a symbol's children are always lines and two
            // symbols are never joined directly.
            bool blnIsIntersecting = false;

            // Scanning from the end means removing the node at the current index leaves the
            // indices still to visit unchanged.
            for (int iOuterLoop = _RootNode.Nodes.Count - 1; iOuterLoop >= 0; iOuterLoop--)
            {
                // A recursive call may have removed several nodes, which can leave this loop's
                // index past the end. The scan then resumes from the last remaining node.
                if (iOuterLoop > _RootNode.Nodes.Count - 1)
                {
                    iOuterLoop = _RootNode.Nodes.Count;

                    continue;
                }

                if (_RootNode.Nodes[iOuterLoop].SLDNodeType == SLDNodeType.LineType && sldtnFirstNode.SLDNodeType == SLDNodeType.LineType)
                {
                    LineNode lnTempLine = (LineNode)_RootNode.Nodes[iOuterLoop];

                    blnIsIntersecting = _IntersectionChecker.IsLineIntersecting((LineNode)sldtnFirstNode, lnTempLine);

                    if (blnIsIntersecting)
                    {
                        // The point is read before recursing, because the recursive call runs new
                        // tests on the same checker.
                        lnTempLine.IntersectionPoint = _IntersectionChecker.GetIntersectionPoint();

                        _RootNode.Nodes.RemoveAt(lnTempLine.Index);

                        // The child is attached before the recursive scan so that everything that
                        // scan finds hangs under it.
                        AddNodeInOrder(sldtnFirstNode, lnTempLine);

                        BuildInternalNodes(sldtnTempNode, lnTempLine);
                    }
                }
                else if (_RootNode.Nodes[iOuterLoop].SLDNodeType == SLDNodeType.SymbolType && sldtnFirstNode.SLDNodeType == SLDNodeType.LineType)
                {
                    SymbolNode snTempSymbol = (SymbolNode)_RootNode.Nodes[iOuterLoop];

                    // The point found for a symbol becomes its IntersectionPoint, which terminal
                    // placement later rounds and compares.
                    blnIsIntersecting = _IntersectionChecker.IsSymbolIntersecting((LineNode)sldtnFirstNode, snTempSymbol);

                    if (blnIsIntersecting)
                    {
                        snTempSymbol.IntersectionPoint = _IntersectionChecker.GetIntersectionPoint();

                        _RootNode.Nodes.RemoveAt(snTempSymbol.Index);

                        AddNodeInOrder(sldtnFirstNode, snTempSymbol);

                        BuildInternalNodes(sldtnTempNode, snTempSymbol);
                    }
                }
                else if (_RootNode.Nodes[iOuterLoop].SLDNodeType == SLDNodeType.LineType && sldtnFirstNode.SLDNodeType == SLDNodeType.SymbolType)
                {
                    LineNode lnTempLine = (LineNode)_RootNode.Nodes[iOuterLoop];

                    // With a symbol as the current node the same symbol test is used, with the
                    // candidate line as the line argument.
                    blnIsIntersecting = _IntersectionChecker.IsSymbolIntersecting(lnTempLine, (SymbolNode)sldtnFirstNode);

                    if (blnIsIntersecting)
                    {
                        SymbolNode snTemp = (SymbolNode)sldtnFirstNode;

                        lnTempLine.IntersectionPoint = _IntersectionChecker.GetIntersectionPoint();

                        _RootNode.Nodes.RemoveAt(lnTempLine.Index);

                        AddNodeInOrder(sldtnFirstNode, lnTempLine);

                        BuildInternalNodes(sldtnTempNode, lnTempLine);
                    }
                }
            }
        }

        /// <summary>
        /// This method adds a new tree node in such a way that tree node represents a line
        /// nearest to the last added tree node ( according to the intersection point of the lines).
        /// </summary>
        /// <param name="sldtnParentNode"> This is parent node of the node to be added in the native hierarchy</param>
        /// <param name="sldtnChildNode">This is the node which is to be added </param>
        private void AddNodeInOrder(SLDTreeNode sldtnParentNode, SLDTreeNode sldtnChildNode)
        {
            // Keeps a parent's children sorted by squared distance from a reference point to each
            // child's IntersectionPoint: X1,Y1 for a line, its end nearer the origin, and Xm,Ym
            // for a symbol. GetSecondTerminal relies on this order, treating the next sibling as
            // the next element along the line.
            Point tempPosition;

            tempPosition = new Point();

            if (sldtnParentNode.SLDNodeType == SLDNodeType.LineType)
            {
                tempPosition.X = ((LineNode)sldtnParentNode).X1;

                tempPosition.Y = ((LineNode)sldtnParentNode).Y1;
            }
            else
            {
                tempPosition.X = ((SymbolNode)sldtnParentNode).Xm;

                tempPosition.Y = ((SymbolNode)sldtnParentNode).Ym;
            }

            int insertIndex = -1;

            // The new child goes before the first sibling that is strictly farther away. With
            // siblings at distances 10 and 30 and a new child at 20, insertIndex is 1; a child at
            // the same distance as a sibling goes after it.
            for (int i = 0; i < sldtnParentNode.Nodes.Count; i++)
            {
                SLDTreeNode sldtnCurNode = sldtnParentNode.Nodes[i];

                if (Math.Pow((tempPosition.X - sldtnChildNode.IntersectionPoint.X), 2) + Math.Pow((tempPosition.Y - sldtnChildNode.IntersectionPoint.Y), 2) < Math.Pow((tempPosition.X - sldtnCurNode.IntersectionPoint.X), 2) + Math.Pow((tempPosition.Y - sldtnCurNode.IntersectionPoint.Y), 2))
                {
                    insertIndex = i;

                    break;
                }
            }

            if (insertIndex != -1)
            {
                sldtnParentNode.Nodes.Insert(insertIndex, sldtnChildNode);

                return;
            }

            // No farther sibling exists, so the child becomes the last one.
            sldtnParentNode.Nodes.Add(sldtnChildNode);
        }
        #endregion Tree Construction Methods

        #region SCL Generation methods

        /// <summary>
        /// This method adds the SLD information in the SCL file and generates the SLD information.
        /// </summary>
        private void AddSLDInfoToSCL()
        {
            string sQuery = string.Empty;

            // All four lists are recreated on each run, so terminal indices start at 0 every time
            // and index only into _TerminalList.
            _TerminalList = new ArrayList();

            _GrndTerminalsList = new ArrayList();

            _TruckTerminalsList = new ArrayList();

            _ConductingEquipmentsList = new ArrayList();
           
            sQuery = "/SCL/Substation";

            XmlNodeList nodeList = _XmlHelper.GetDocumentNodes(ref _SCLXMLDoc, sQuery);

            // Names are taken by position: the first Substation, its first child node as the
            // voltage level and that node's second child as the bay. They form every connectivity
            // node path and locate the bay in later XPath queries.
            if (nodeList[0].Attributes["name"].Value != null)
            {
                _SubstationName = nodeList[0].Attributes["name"].Value;

                _VoltageLevelName = nodeList[0].ChildNodes[0].Attributes["name"].Value;

                _BayName = nodeList[0].ChildNodes[0].ChildNodes[1].Attributes["name"].Value;
            }

            for (int i = 0; i < _RootNode.Nodes.Count; i++)
            {
                if (_RootNode.Nodes[i].SLDNodeType == SLDNodeType.LineType)
                {
                    // Only root lines with children are walked; a line with nothing on it produces
                    // no equipment or terminals.
                    if (_RootNode.Nodes[i].Nodes.Count > 0)
                    {
                        //Fetch information for nodes.
                        FetchConductingEquipmentInfo(_RootNode.Nodes[i] , 0);
                    }
                }
                else if (_RootNode.Nodes[i].SLDNodeType == SLDNodeType.SymbolType)
                {
                    // A symbol still at the top level touched no line. A non-Earth one becomes
                    // equipment without terminals. An Earth one gets Index -1, which matches no
                    // terminal; because leftover symbols precede the tree roots in _RootNode, it
                    // lands in _GrndTerminalsList before any attached Earth and so decides where
                    // the single grounded node is drawn.
                    ConductingEquipment ceElement = new ConductingEquipment();

                    ceElement.Symbol =(SymbolNode)_RootNode.Nodes[i];

                    if (ceElement.Symbol.Type != "Earth")
                    {
                        _ConductingEquipmentsList.Add(ceElement);
                    }
                    else
                    {
                        GroundElement grndElement = new GroundElement();

                        grndElement.Index = -1;

                        grndElement.Xm = ceElement.Symbol.Xm;

                        grndElement.Ym = ceElement.Symbol.Ym;

                        grndElement.Direction = ceElement.Symbol.Dir;

                        _GrndTerminalsList.Add(grndElement);
                    }
                }
            }

            // symbolsLibrary is written only when at least one parsed symbol was numbered 400 or
            // below.
            if (_IsIEC)
            {
                _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, "/SCL/Private/esld:SLD", "symbolsLibrary", "IEC");
            }

            // AddConductingEquipments must run before AddConnectivityNodes: it fills
            // _TruckTerminalsList, whose entries become TruckBreakerCN nodes, and the terminals it
            // writes name the L and grounded nodes created next.
            AddConductingEquipments();

            AddConnectivityNodes();

            // Annotations go last and are inserted at the start of the bay.
            AddAnnotation();
        }

        /// <summary>
        /// This method traverses through the SLD tree and fetches informations of the
        /// conducting equipments.
        /// </summary>
        /// <param name="sldtnParent">Parent of the Node whose symbol information we want facth information from.
        /// </param>
        /// <param name="iParentId">IParentID is ID of the parent.</param>
        private void FetchConductingEquipmentInfo(SLDTreeNode sldtnParent, int iParentId)
        {
            // Walks the tree depth first, with iParentId counting depth below the root line: the
            // root's children are handled with 1, their children with 2, and so on.
            // GetFirstTerminal uses that depth to bound how far it climbs. Every child is visited,
            // symbols included, so lines hanging under a symbol are reached too.
            for (int i = 0; i < sldtnParent.Nodes.Count; i++)
            {
                SLDTreeNode sldtnChildNode = sldtnParent.Nodes[i];

                if (sldtnChildNode.SLDNodeType == SLDNodeType.SymbolType)
                {
                    // Transformers are listed with their symbol only and get no terminals here.
                    if (((SymbolNode)sldtnChildNode).Type != "PTR")
                    {
                        if (((SymbolNode)sldtnChildNode).Type == "Earth")
                        {
                            // An Earth symbol records only the terminal it sits on; AddTerminal
                            // matches that TerminalIndex to route terminals to the grounded node
                            // instead of an L node. CheckTerminalValid accepts any point for
                            // Earth, so GetFirstTerminal does not return null here.
                            Terminal grndTerm = GetFirstTerminal(sldtnChildNode, iParentId + 1);

                            GroundElement grndElement = new GroundElement();

                            grndElement.Index = grndTerm.TerminalIndex;

                            grndElement.Xm = ((SymbolNode)sldtnChildNode).Xm;

                            grndElement.Ym = ((SymbolNode)sldtnChildNode).Ym;

                            grndElement.Direction = ((SymbolNode)sldtnChildNode).Dir;

                            _GrndTerminalsList.Add(grndElement);
                        }
                        else
                    {
                        // The first terminal is resolved before the second, so when both create
                        // new connectivity points the first gets the lower index in _TerminalList.
                        // Either call may return null when its point would fall on the symbol
                        // itself.
                        Terminal firstTerminal =  GetFirstTerminal(sldtnChildNode, iParentId + 1);

                        Terminal secondTerminal = GetSecondTerminal(sldtnChildNode, iParentId + 1);

                        ConductingEquipment ceElement = new ConductingEquipment();

                            ceElement.FirstTerminal = firstTerminal;

                            ceElement.SecondTerminal = secondTerminal;

                            ceElement.Symbol = (SymbolNode)sldtnChildNode;

                            _ConductingEquipmentsList.Add(ceElement);
                        }
                    }
                    else
                    {
                    ConductingEquipment ceElement = new ConductingEquipment();

                        ceElement.Symbol = (SymbolNode)sldtnChildNode;

                        _ConductingEquipmentsList.Add(ceElement);

                    }

                    FetchConductingEquipmentInfo(sldtnChildNode, iParentId + 1);
                }
                else
                {
                    FetchConductingEquipmentInfo(sldtnChildNode, iParentId + 1);
                }
            }
        }

        /// <summary>
        /// This method fatches the first terminal information of the terminal.
        /// </summary>
        /// <param name="sldtnChild">sldtnChild is a child tree node whose first terminal we want to fetch.
        /// </param>
        /// <param name="iChildIndex"> It is the index of the child in the array list.
        /// </param>
        /// <returns> Returning the first terminal object.</returns>
        private Terminal GetFirstTerminal(SLDTreeNode sldtnChild, int iChildIndex)
        {
            // Climbs from the symbol toward its root line, at most iChildIndex + 1 steps, looking
            // for the connectivity point on the side facing the root. It stops at the first line
            // that already owns a point and reuses its index, or at the root line creates a new
            // point in _TerminalList; junctions of lines passed on the way are gathered as bends
            // in EndPointsList.
            SLDTreeNode parentNode = sldtnChild;
            SLDTreeNode prevNode = null;
            Terminal terminal = new Terminal();

            // Example: a symbol on line B, which joins root line A, is handled with iChildIndex 2.
            // Step 0 adds nothing, step 1 adds B's rounded junction with A, and step 2 at A turns
            // that junction into the new connectivity point and tags both A and B with its index.
            for (int itr = 0; itr <= iChildIndex; ++itr)
            {
                Point roundedIntersectionPoint = new Point();
                // Junctions are rounded to tens so they compare equal to stored connectivity
                // coordinates, which are rounded the same way. Math.Round rounds halves to even:
                // 125 becomes 120 and 135 becomes 140.
                roundedIntersectionPoint.X = (int)Math.Round(parentNode.IntersectionPoint.X / 10.0, 0);
                roundedIntersectionPoint.X *= 10;
                roundedIntersectionPoint.Y = (int)Math.Round(parentNode.IntersectionPoint.Y / 10.0, 0);
                roundedIntersectionPoint.Y *= 10;

                if (parentNode.Parent.SLDNodeType == SLDNodeType.LineType)
                {
                    // TerminalId -1 is treated as no point yet; any other value means an earlier
                    // terminal already created a connectivity point for this line, so this
                    // terminal joins it instead of making a new one.
                    if (((LineNode)parentNode.Parent).TerminalId != -1)
                    {
                        //Terminal first index is the index of the parent node.
                        terminal.TerminalIndex = ((LineNode)parentNode.Parent).TerminalId;

                        //The terminal list containing the intersection point is retrived.
                        Point retrievedIntersectionPoint =
                            ((ConnectivityNode)_TerminalList[terminal.TerminalIndex]).Coordinates;

                        ((ConnectivityNode)_TerminalList[terminal.TerminalIndex]).IsLoneConnectivityNode = false;

                        //Setting the fact that the above is not a lone connectiity node since it has both its
                        //entries there. We should not generate a plain connectivity node in such a case.

                        //If the points are the same then EndpointsList is initialized as empty.
                        //else the point is second terminal.
                        if (retrievedIntersectionPoint.X == roundedIntersectionPoint.X
                            && retrievedIntersectionPoint.Y == roundedIntersectionPoint.Y
                            || itr == 0)
                        {
             // On the first step the symbol sits directly on that line, and when the stored point
             // equals the rounded junction the route needs no bend; either way no endpoint is
             // added.
             break;
                        }
                        else
                        {
                            // Otherwise the unrounded junction is kept as a bend between the
                            // symbol and the shared connectivity point.
                            terminal.EndPointsList.Add(parentNode.IntersectionPoint);

                            break;
                        }
                    }
                    else if (itr != 0)
                    {
                        // A line without a point yet contributes its rounded junction as a bend
                        // and the climb goes on; on the first step nothing is added, because that
                        // junction is where the symbol itself sits.
                        terminal.EndPointsList.Add(roundedIntersectionPoint);
                    }
                }
                else if (parentNode.Parent.SLDNodeType == SLDNodeType.RootType)
                {
                    // The climb has reached the root line. With bends collected, the last one, the
                    // junction next to the root, becomes the new connectivity point and leaves the
                    // bend list; the root line and the line climbed from are tagged with the new
                    // index so later terminals reuse it.
                    if (terminal.EndPointsList.Count != 0)
                    {
                        Point prevLineTerminalPoint = new Point();

                        prevLineTerminalPoint = (Point)terminal.EndPointsList[terminal.EndPointsList.Count - 1];

                        ((LineNode)parentNode).TerminalId = _TerminalList.Count;

                        if (prevNode != null &&
                           prevNode.SLDNodeType == SLDNodeType.LineType)
                        {
                            ((LineNode)prevNode).TerminalId = _TerminalList.Count;
                        }

                        terminal.TerminalIndex = _TerminalList.Count;

                        // ArrayList.Remove drops the first entry equal to the point, since boxed
                        // Points compare by value.
                        terminal.EndPointsList.Remove(prevLineTerminalPoint);

                        ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                        cnFirstTerminal.Coordinates = prevLineTerminalPoint;

                        _TerminalList.Add(cnFirstTerminal);

                        break;
                    }
                    else
                    {
                        // With no bends the symbol hangs directly on the root line, so the line's
                        // X1,Y1 end, nearer the origin, becomes the connectivity point unless it
                        // lies on the symbol itself, in which case no terminal is produced. The
                        // root line is tagged so other symbols on it reuse this point.
                        Point tempOutOfServiceTerminalPoint = new Point();

                        tempOutOfServiceTerminalPoint.X = ((LineNode)parentNode).X1;

                        tempOutOfServiceTerminalPoint.Y = ((LineNode)parentNode).Y1;

                        if (!CheckTerminalValid(sldtnChild, tempOutOfServiceTerminalPoint))
                        {
                            return null;
                        }

                        tempOutOfServiceTerminalPoint.X = (int)Math.Round(tempOutOfServiceTerminalPoint.X / 10.0, 0) * 10;

                        tempOutOfServiceTerminalPoint.Y = (int)Math.Round(tempOutOfServiceTerminalPoint.Y / 10.0, 0) * 10;

                        ((LineNode)parentNode).TerminalId = _TerminalList.Count;

                        terminal.TerminalIndex = _TerminalList.Count;

                        ConnectivityNode cnOutOfServiceTerminal = new ConnectivityNode();

                        cnOutOfServiceTerminal.Coordinates = tempOutOfServiceTerminalPoint;

                        _TerminalList.Add(cnOutOfServiceTerminal);

                        break;
                    }
                }

                prevNode = parentNode;

                parentNode = parentNode.Parent;
            }
            return terminal;
        }

        /// <summary>
        /// This method fatches the second terminal information of the terminal.
        /// </summary>
        /// <param name="sldtnChild">sldtnChild is a child tree node whose Second terminal we want to fetch.
        /// </param>
        /// <param name="iChildIndex"> It is the index of the child in the array list.
        /// </param>
        private Terminal GetSecondTerminal(SLDTreeNode sldtnChild, int iChildIndex)
        {
            // Finds the connectivity point on the symbol's other side by tree shape: from the next
            // sibling on the parent line, from an end of that line, or from the lines hanging
            // under the symbol. Every branch that finds a point appends a new entry to
            // _TerminalList, and the lines it tags let later first terminals reuse that entry.
            Terminal terminal = new Terminal();

            // GEN, MOT and IFL symbols get a single terminal, so no second point is made.
            if (((SymbolNode)sldtnChild).Type == "GEN" || ((SymbolNode)sldtnChild).Type == "MOT" || ((SymbolNode)sldtnChild).Type == "IFL")
            {
                return null;
            }

            if (sldtnChild.Nodes.Count == 0)
            {
                // A leaf symbol that is the last child of its line has nothing after it on that
                // line, so its second point is one of the line's ends; symbols are only ever
                // attached under lines, so the parent cast holds.
                if (sldtnChild.Index == sldtnChild.Parent.Nodes.Count - 1)
                {
                    Point tempTerminalPoint = new Point();

                    if(((SymbolNode)sldtnChild).Dir == SymbolDirection.north || ((SymbolNode)sldtnChild).Dir == SymbolDirection.south)
                    {
                        // For a north or south symbol the Y of the parent line's own junction is
                        // compared with the symbol's Y: when the junction's Y is smaller or equal,
                        // the X2,Y2 end, farther from the origin, is taken, otherwise X1,Y1. East
                        // and west symbols do the same with X.
                        if(((SymbolNode)sldtnChild).Parent.IntersectionPoint.Y <= ((SymbolNode)sldtnChild).IntersectionPoint.Y)
                        {
                    tempTerminalPoint.X = ((LineNode)sldtnChild.Parent).X2;

                    tempTerminalPoint.Y = ((LineNode)sldtnChild.Parent).Y2;
                }
                else
                {
                     tempTerminalPoint.X = ((LineNode)sldtnChild.Parent).X1;

                    tempTerminalPoint.Y = ((LineNode)sldtnChild.Parent).Y1;
    }
	}
                    else if(((SymbolNode)sldtnChild).Dir == SymbolDirection.east || ((SymbolNode)sldtnChild).Dir == SymbolDirection.west)
    {
                        if(((SymbolNode)sldtnChild).Parent.IntersectionPoint.X <= ((SymbolNode)sldtnChild).IntersectionPoint.X)
{
                    tempTerminalPoint.X = ((LineNode)sldtnChild.Parent).X2;

                    tempTerminalPoint.Y = ((LineNode)sldtnChild.Parent).Y2;
                }
                else
                {
                     tempTerminalPoint.X = ((LineNode)sldtnChild.Parent).X1;

                    tempTerminalPoint.Y = ((LineNode)sldtnChild.Parent).Y1;
}

		}
                        // A line end lying within the symbol's own extent yields no second
                        // terminal.
                        if (!CheckTerminalValid(sldtnChild, tempTerminalPoint))
                        {
                            return null;
                        }

                        terminal.TerminalIndex = _TerminalList.Count;

                        tempTerminalPoint.X = (int)(Math.Round(tempTerminalPoint.X / 10.0, 0) * 10);

                        tempTerminalPoint.Y = (int)(Math.Round(tempTerminalPoint.Y / 10.0, 0) * 10);

                    ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                        cnFirstTerminal.Coordinates = tempTerminalPoint;

                        _TerminalList.Add(cnFirstTerminal);
                }
                else if (sldtnChild.Parent.Nodes[sldtnChild.Index + 1].SLDNodeType == SLDNodeType.LineType)
                {
                    Point tempTerminalPoint = new Point();

                    tempTerminalPoint = ((LineNode)sldtnChild.Parent.Nodes[sldtnChild.Index + 1]).IntersectionPoint;

                    tempTerminalPoint.X = (int)(Math.Round(tempTerminalPoint.X / 10.0, 0) * 10);

                    tempTerminalPoint.Y = (int)(Math.Round(tempTerminalPoint.Y / 10.0, 0) * 10);

                    ((LineNode)sldtnChild.Parent).TerminalId = _TerminalList.Count;

                    terminal.TerminalIndex = _TerminalList.Count;

                    ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                    cnFirstTerminal.Coordinates = tempTerminalPoint;

                    _TerminalList.Add(cnFirstTerminal);
                }
                else if (sldtnChild.Parent.Nodes[sldtnChild.Index + 1].SLDNodeType == SLDNodeType.SymbolType)
                {
                    Point tempTerminalPoint = new Point();

                    // Between two adjacent symbols the point lies midway along this symbol's axis.
                    // For north/south symbols at Ym 100 and 165, with the next one at Xm 40, (100
                    // + 165) / 2 is 132 by integer division, rounded to 130, giving (40, 130).
                    if ((((SymbolNode)sldtnChild).Dir == SymbolDirection.north || ((SymbolNode)sldtnChild).Dir == SymbolDirection.south))
                    {
                        tempTerminalPoint.X = ((SymbolNode)sldtnChild.Parent.Nodes[sldtnChild.Index + 1]).Xm;

                        tempTerminalPoint.Y = (((SymbolNode)sldtnChild.Parent.Nodes[sldtnChild.Index + 1]).Ym + ((SymbolNode)sldtnChild).Ym) / 2;
                    }
                    else
                    {
                        tempTerminalPoint.X = (((SymbolNode)sldtnChild.Parent.Nodes[sldtnChild.Index + 1]).Xm + ((SymbolNode)sldtnChild).Xm) / 2;

                        tempTerminalPoint.Y = ((SymbolNode)sldtnChild.Parent.Nodes[sldtnChild.Index + 1]).Ym;
                    }

                    terminal.TerminalIndex = _TerminalList.Count;

                    ((LineNode)sldtnChild.Parent).TerminalId = _TerminalList.Count;

                    tempTerminalPoint.X = (int)Math.Round(tempTerminalPoint.X / 10.0, 0) * 10;

                    tempTerminalPoint.Y = (int)Math.Round(tempTerminalPoint.Y / 10.0, 0) * 10;

                    ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                    cnFirstTerminal.Coordinates = tempTerminalPoint;

                    _TerminalList.Add(cnFirstTerminal);
                }
            }
            else if (sldtnChild.Nodes.Count > 0)
            {
                // Symbols only receive line children, so the first child is read as a line.
                SLDTreeNode sldtnTempChild = sldtnChild.Nodes[0];

                if (sldtnTempChild.Nodes.Count > 0)
                {
                    // If that line carries further elements, its first one decides: a line gives
                    // its junction, a symbol gives the midpoint between it and this symbol along
                    // this symbol's axis.
                    if (sldtnTempChild.Nodes[0].SLDNodeType == SLDNodeType.LineType)
                        {
                            Point tempTerminalPoint = new Point();

                            tempTerminalPoint = ((LineNode)sldtnTempChild.Nodes[0]).IntersectionPoint;

                        ((LineNode)sldtnTempChild).TerminalId = _TerminalList.Count;

                        terminal.TerminalIndex = _TerminalList.Count;

                            tempTerminalPoint.X = (int)Math.Round(tempTerminalPoint.X / 10.0, 0) * 10;

                            tempTerminalPoint.Y = (int)Math.Round(tempTerminalPoint.Y / 10.0, 0) * 10;

                        ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                            cnFirstTerminal.Coordinates = tempTerminalPoint;

                            _TerminalList.Add(cnFirstTerminal);
                        }
                        else if (sldtnTempChild.Nodes[0].SLDNodeType == SLDNodeType.SymbolType)
                        {
                            Point tempTerminalPoint = new Point();

                        if ((((SymbolNode)sldtnChild).Dir == SymbolDirection.north || ((SymbolNode)sldtnChild).Dir == SymbolDirection.south))
                            {
                            tempTerminalPoint.X = ((SymbolNode)sldtnChild).Xm;

                            tempTerminalPoint.Y = (((SymbolNode)sldtnTempChild.Nodes[0]).Ym + ((SymbolNode)sldtnChild).Ym) / 2;
                        }
                        else
                        {
                            tempTerminalPoint.X = (((SymbolNode)sldtnTempChild.Nodes[0]).Xm + ((SymbolNode)sldtnChild).Xm) / 2;

                            tempTerminalPoint.Y = ((SymbolNode)sldtnChild).Ym;
                            }

                            terminal.TerminalIndex = _TerminalList.Count;

                            ((LineNode)sldtnTempChild).TerminalId = _TerminalList.Count;

                        terminal.TerminalIndex = _TerminalList.Count;

                        tempTerminalPoint.X = (int)Math.Round(tempTerminalPoint.X / 10.0, 0) * 10;

                            tempTerminalPoint.Y = (int)Math.Round(tempTerminalPoint.Y / 10.0, 0) * 10;

                        ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                            cnFirstTerminal.Coordinates = tempTerminalPoint;

                            _TerminalList.Add(cnFirstTerminal);
                    }
                }
                else
                {
                    Point tempTerminalPoint = new Point();
                    // A line with nothing on it is followed to its end away from the symbol: if
                    // X1,Y1 lies within 2 units of the junction on both axes, X2,Y2 is used,
                    // otherwise X1,Y1. For a junction at (100,50), an X1,Y1 of (101,49) counts as
                    // the junction end.
                    if((((LineNode)sldtnTempChild).X1 >= ((LineNode)sldtnTempChild).IntersectionPoint.X - 2
                        && ((LineNode)sldtnTempChild).X1 <= ((LineNode)sldtnTempChild).IntersectionPoint.X + 2)
                        && (((LineNode)sldtnTempChild).Y1 >= ((LineNode)sldtnTempChild).IntersectionPoint.Y - 2
                        && ((LineNode)sldtnTempChild).Y1 <= ((LineNode)sldtnTempChild).IntersectionPoint.Y + 2))
                    {
                        tempTerminalPoint.X = ((LineNode)sldtnTempChild).X2;
                        
                        tempTerminalPoint.Y = ((LineNode)sldtnTempChild).Y2;
                        }
                        else
                        {
                    tempTerminalPoint.X = ((LineNode)sldtnTempChild).X1;

                    tempTerminalPoint.Y = ((LineNode)sldtnTempChild).Y1;
                        }

                    // As in the other branches, a point on the symbol itself cancels the terminal.
                    if (!CheckTerminalValid(sldtnChild, tempTerminalPoint))
                        {
                            return null;
                        }

                        terminal.TerminalIndex = _TerminalList.Count;

                        ((LineNode)sldtnTempChild).TerminalId = _TerminalList.Count;

                    tempTerminalPoint.X = (int)Math.Round(tempTerminalPoint.X / 10.0, 0) * 10;

                        tempTerminalPoint.Y = (int)Math.Round(tempTerminalPoint.Y / 10.0, 0) * 10;

                    ConnectivityNode cnFirstTerminal = new ConnectivityNode();

                        cnFirstTerminal.Coordinates = tempTerminalPoint;

                        _TerminalList.Add(cnFirstTerminal);
                    }
                }
            return terminal;
        }

        /// <summary>
        /// This method makes a check whether the calculated terminal point is not too
        /// close to the symbol.
        /// </summary>
        /// <param name="sldtnChild">sldtnChild is a child tree node whose terminal we want to fetch.
        /// </param>
        /// <param name="ptTerminal"> The terminal which is being checked if it is valid. 
        /// </param>
        /// <returns>Returning whether the terminal is valid or not.</returns>
        private bool CheckTerminalValid(SLDTreeNode sldtnChild, Point ptTerminal)
        {
            // Earth symbols accept any point.
            if (((SymbolNode)sldtnChild).Type == "Earth")
            {
                return true;
            }
            // A point is rejected when, along the symbol's axis, it lies within half the size
            // value plus 2 of the centre. For a north/south symbol at Ym 100 with size value 20
            // the band is 88 to 112, so Y 110 is rejected and Y 115 accepted; east, west and any
            // other direction test X.
            if (((SymbolNode)sldtnChild).Dir == SymbolDirection.north ||
                ((SymbolNode)sldtnChild).Dir == SymbolDirection.south)
            {
                if (ptTerminal.Y <= ((SymbolNode)sldtnChild).Ym + (int)((SymbolNode)sldtnChild).Size / 2 + 2
                    && ptTerminal.Y >= ((SymbolNode)sldtnChild).Ym - 2 - (int)((SymbolNode)sldtnChild).Size / 2)
                {
                    return false;
                }
            }
            else if (ptTerminal.X <= ((SymbolNode)sldtnChild).Xm + (int)((SymbolNode)sldtnChild).Size / 2 + 2
                    && ptTerminal.X >= ((SymbolNode)sldtnChild).Xm - 2 - (int)((SymbolNode)sldtnChild).Size / 2)
            {
                    return false;
                }

            return true;
        }

        /// <summary>
        /// This method adds the fetched Conduction Information into the SCL xml.
        /// </summary>
        private void AddConductingEquipments()
        {
            // iTruckBreakerIndex numbers new elements and truck breakers from 1; it advances for
            // each element created and each existing one rebuilt as a truck breaker, but not for
            // plain updates.
            int iTruckBreakerIndex = 1;

            for (int i = 0; i < _ConductingEquipmentsList.Count; i++)
            {
                // The list is queried again for every element because earlier iterations add
                // elements and esld:x attributes.
                XmlNodeList xmlNodeList = _XmlHelper.GetDocumentNodes(ref _SCLXMLDoc, "/SCL/Substation/VoltageLevel/Bay/ConductingEquipment");

                ConductingEquipment ceElement = (ConductingEquipment)_ConductingEquipmentsList[i];

                string sChannelNo = ((ConductingEquipment)_ConductingEquipmentsList[i]).Symbol.ChannelNo;

                XmlNode xmlSelectedNode = null;

                XmlNode xmlPriviousNode = null;

                for (int j = 0; j < xmlNodeList.Count; j++)
                {
                    xmlSelectedNode = xmlNodeList[j];

                    // Only elements without esld:x are candidates, and every matched element
                    // receives one, so each existing element is claimed by at most one symbol. The
                    // desc is split on colons and its second part, trimmed, must equal the
                    // channel: a desc of A: 5 matches channel 5.
                    if (xmlSelectedNode.Attributes["esld:x"] == null)
                    {
                        string sDesc = xmlSelectedNode.Attributes["desc"] == null ? string.Empty : xmlSelectedNode.Attributes["desc"].Value;

                        string[] sChannelNumber = sDesc.Split(":".ToCharArray());

                        if (sChannelNumber.Length > 1 && sChannelNumber[1].Trim() == sChannelNo)
                        {
                            // The Earth half of a combined device claims only an element whose
                            // desc mentions Earth and the isolator half only one whose desc does
                            // not, so both halves of one channel find separate elements.
                            if (ceElement.Symbol.CombinedType == CombinedType.Earth)
                            {
                                if (sDesc.Contains("Earth"))
                                {
                                    xmlPriviousNode = xmlSelectedNode;

                                    break;
                                }
                            }
                            else if (ceElement.Symbol.CombinedType == CombinedType.Isolator)
                            {
                                if (!sDesc.Contains("Earth"))
                                {
                                    xmlPriviousNode = xmlSelectedNode;

                                    break;
                                }
                            }
                            else
                            {
                                xmlPriviousNode = xmlSelectedNode;

                                break;
                            }
                        }
                    }

                    // Cleared so that only xmlPriviousNode carries a match out of the loop.
                    xmlSelectedNode = null;
                }

                // The symbol centre is rounded to tens in place; AddTerminal later compares routes
                // against this rounded centre.
                ceElement.Symbol.Xm = (int)Math.Round(ceElement.Symbol.Xm / 10.0, 0) * 10;

                ceElement.Symbol.Ym = (int)Math.Round(ceElement.Symbol.Ym / 10.0, 0) * 10;

                if (xmlPriviousNode != null)
                {
                    StringBuilder sQuery = new StringBuilder();

                    // The element is addressed by both name and desc, each quoted by
                    // ToXPathLiteral so values with apostrophes still form valid XPath.
                    sQuery.Append("/SCL/Substation/VoltageLevel/Bay/ConductingEquipment[@name = ");

                    sQuery.Append(ToXPathLiteral(xmlPriviousNode.Attributes["name"].Value) + " and @desc= ");

                    sQuery.Append(ToXPathLiteral(xmlPriviousNode.Attributes["desc"].Value) + "]");
                    // A truck symbol matched to an existing DIS element is written as a plain DIS
                    // with its subtype cleared; matched to any other type it is rebuilt as a truck
                    // breaker.
                    if (ceElement.Symbol.SubType.Contains("Truck") && xmlPriviousNode.Attributes["type"].Value == "DIS")
                    {
                        ceElement.Symbol.SubType = string.Empty;
                    }
                    if (ceElement.Symbol.SubType.Contains("Truck") && xmlPriviousNode.Attributes["type"].Value != "DIS")
                    {
                        AddTruckElements(ceElement, true, sQuery, iTruckBreakerIndex);

                        iTruckBreakerIndex++;
                    }
                    else
                    {
                        // Placement is the rounded centre times the scaling factor, then snapped:
                        // Xm 100 gives 300 and then 308.
                        int x = (ceElement.Symbol.Xm * _ScalingFactor);

                        x -= x % 32 - 20;

                        int y = (ceElement.Symbol.Ym * _ScalingFactor);

                        y -= y % 32 - 20;

                        _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:x", x.ToString(), "esld:y", y.ToString(), "esld:dir", ((SymbolDirection)ceElement.Symbol.Dir).ToString());

                        // For IFL the subtype is written as feederType, for other types as the
                        // symbol attribute.
                        if (ceElement.Symbol.SubType != null && ceElement.Symbol.SubType != string.Empty)
                        {
                            if (ceElement.Symbol.Type == "IFL")
                            {
                                _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:feederType", ceElement.Symbol.SubType);
                            }
                            else
                            {
                                _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:symbol", ceElement.Symbol.SubType);
                            }
                        }

                        // Generators get power source priority 1, incoming feeders 2.
                        if (ceElement.Symbol.Type == "GEN")
                        {
                            _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:powerSourcePriority", "1");
                        }
                        else if (ceElement.Symbol.Type == "IFL")
                        {
                            _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:powerSourcePriority", "2");
                        }

                        // A missing terminal of a combined Earth/isolator half may be filled from
                        // its partner through GetCombinedTerminal. When only the second is missing
                        // this happens after the first is written; when both are missing it is
                        // attempted once.
                        if (ceElement.FirstTerminal != null)
                        {
                            AddTerminal(sQuery.ToString(), ceElement.FirstTerminal, ceElement.Symbol);
                        }
                        else if (ceElement.Symbol.CombinedType != CombinedType.None)
                        {
                            GetCombinedTerminal(ceElement, sQuery.ToString());
                        }
                        if (ceElement.SecondTerminal != null)
                        {
                            AddTerminal(sQuery.ToString(), ceElement.SecondTerminal, ceElement.Symbol);
                        }
                        else if (ceElement.FirstTerminal != null && ceElement.Symbol.CombinedType != CombinedType.None)
                        {
                            GetCombinedTerminal(ceElement, sQuery.ToString());
                        }
                    }
                }
                else
                {
                    // Nothing in the bay matched, so a new element is created. A truck symbol
                    // sharing its channel with another symbol in the list is turned into a plain
                    // DIS before creation; an empty channel skips that check.
                    bool blnIsTruckBreaker = false;

                    if (ceElement.Symbol.SubType.Contains("Truck"))
                    {
                        blnIsTruckBreaker = true;
                    }

                    if (blnIsTruckBreaker && ceElement.Symbol.ChannelNo != string.Empty)
                    {
                        for (int j = 0; j < _ConductingEquipmentsList.Count; j++)
                        {
                            if (i != j && ceElement.Symbol.ChannelNo == ((ConductingEquipment)_ConductingEquipmentsList[j]).Symbol.ChannelNo)
                            {
                                ceElement.Symbol.Type = "DIS";

                                ceElement.Symbol.SubType = string.Empty;

                                blnIsTruckBreaker = false;

                                break;
                            }
                        }
                    }

                    if (blnIsTruckBreaker)
                    {
                        AddTruckElements(ceElement, false, new StringBuilder(), iTruckBreakerIndex);
                    }
                    else
                    {
                        // New elements are named ConductingEquipment_ plus the running counter,
                        // whose numbers are shared with truck breaker names.
                        string sId = "ConductingEquipment_" + iTruckBreakerIndex.ToString();

                        AddNewConductingEquipment(sId, ceElement);
                    }

                    iTruckBreakerIndex++;
                }
            }
        }

        /// <summary>
        /// This method checks whether the element has a combined type or terminal and 
        /// sanctions the terminal of the common CE to it.
        /// </summary>
        /// <param name="ceElement"> ceElement is the conducting equipment element.
        /// </param>
        /// <param name="sQuery"> Xml Document Path Query.
        /// </param>
        private void GetCombinedTerminal(ConductingEquipment ceElement, string sQuery)
        {
            // Lets one half of a combined device use a terminal of the other half; the partner is
            // the first other combined element in the list with the same channel.
            Terminal tTerminalElement = null;

            ConductingEquipment ceTemp = null;

            for (int i = 0; i < _ConductingEquipmentsList.Count; i++)
            {
                if (((ConductingEquipment)_ConductingEquipmentsList[i]).Symbol.CombinedType != CombinedType.None && ((ConductingEquipment)_ConductingEquipmentsList[i]).Symbol.ChannelNo == ceElement.Symbol.ChannelNo && !ceElement.Equals(_ConductingEquipmentsList[i]))
                {
                    ceTemp = (ConductingEquipment)_ConductingEquipmentsList[i];

                    break;
                }
            }

            if (ceTemp != null)
            {
                Point ptTemp = new Point();

                Point ptIsolatorPoint = new Point();

                // A missing partner terminal is represented by (-1,-1).
                ptTemp = ceTemp.FirstTerminal==null ?  new Point(-1, -1) : ((ConnectivityNode)_TerminalList[ceTemp.FirstTerminal.TerminalIndex]).Coordinates;

                ptIsolatorPoint = ceTemp.SecondTerminal==null ? new Point(-1,-1) : ((ConnectivityNode)_TerminalList[ceTemp.SecondTerminal.TerminalIndex]).Coordinates;

                if (ptTemp.X != -1 || ptTemp.Y != -1 || ptIsolatorPoint.X != -1 || ptIsolatorPoint.X != -1)
                {
                    tTerminalElement = new Terminal();

                    // The partner terminal with the larger Y is chosen and used only if its Y is
                    // larger than this symbol's Ym; otherwise nothing is added. For partner points
                    // at Y 120 and 60 and this symbol at Ym 100, the point at 120 is used.
                    if (ptTemp.Y >= ptIsolatorPoint.Y)
                    {
                        if (ptTemp.Y > ceElement.Symbol.Ym)
                        {
                            tTerminalElement.EndPointsList.AddRange(ceTemp.FirstTerminal.EndPointsList);

                            tTerminalElement.TerminalIndex = ceTemp.FirstTerminal.TerminalIndex;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (ptIsolatorPoint.Y > ceElement.Symbol.Ym)
                        {
                            tTerminalElement.EndPointsList.AddRange(ceTemp.SecondTerminal.EndPointsList);

                            tTerminalElement.TerminalIndex = ceTemp.SecondTerminal.TerminalIndex;
                        }
                        else
                        {
                            return;
                        }
                    }

                    // The first bend, or the connectivity point when there are none, gets this
                    // symbol's rounded X, so the route leaves this symbol along its own column
                    // before joining the partner's path. The changes go into a new list, so the
                    // partner's own bends stay as they were.
                    if (tTerminalElement.EndPointsList.Count >= 1)
                    {
                        ptTemp = (Point)tTerminalElement.EndPointsList[0];

                        ptTemp.X = (int)Math.Round(ceElement.Symbol.Xm / 10.0, 0) * 10;

                        tTerminalElement.EndPointsList.RemoveAt(0);

                        tTerminalElement.EndPointsList.Insert(0, ptTemp);
                    }
                    else
                    {
                        ptTemp = ((ConnectivityNode)_TerminalList[tTerminalElement.TerminalIndex]).Coordinates;

                        ptTemp.X = (int)Math.Round(ceElement.Symbol.Xm / 10.0, 0) * 10;

                        tTerminalElement.EndPointsList.Add(ptTemp);
                    }

                    // The borrowed terminal keeps the partner's TerminalIndex, so both halves name
                    // the same L or grounded node.
                    this.AddTerminal(sQuery, tTerminalElement, ceElement.Symbol);
                }
            }
        }

        /// <summary>
        /// This method checks if the conducting element is of device type truck breaker,
        /// then it connects the two breakers for the truck breaker.
        /// </summary>
        /// <param name="ceElement"> ceElement is the conducting equipment element for the truck breaker.
        /// </param>
        /// <param name="bUpdate">bUpdate is a boolean parameter which tells whether an update of
        /// an existing truck breaker is requested or not.</param>
        /// <param name="sQuery"> sQuery acts as a query having values entered.</param>
        /// <param name="iId"> iId is the id of the element 
        /// </param>
        private void AddTruckElements(ConductingEquipment ceElement, bool bUpdate, StringBuilder sQuery, int iId)
        {
            // Writes a truck breaker as three elements: the breaker and two DIS elements at y + 32
            // and y - 32, linked through two truck connectivity points at y - 16 and y + 16 around
            // the breaker centre.
            string sTruckBreakerName = "TruckBreaker_" + iId.ToString();

            Terminal firstTruckTerminal = ceElement.FirstTerminal;

            Terminal secondTruckTerminal = ceElement.SecondTerminal;

            string sDirectionDown = "south";

            string sDirectionUp = "north";

            // The centre in output units is rounded to tens, scaled and snapped, so Xm 100 gives
            // 308.
            int x = (int)Math.Round(ceElement.Symbol.Xm / 10.0, 0) * 10 * _ScalingFactor;

            int y = (int)Math.Round(ceElement.Symbol.Ym / 10.0, 0) * 10 * _ScalingFactor;

            x -= x % 32 - 20;

            y -= y % 32 - 20;

            Point lowerTerminalPoint = new Point();

            lowerTerminalPoint.X = x;

            lowerTerminalPoint.Y = y - 16;

            // Two points are appended per call, so afterwards they sit at list positions Count - 2
            // and Count - 1. AddConnectivityNodes names entry i TruckBreakerCN(i + 1), so names
            // built with Count - 1 and Count refer to the y - 16 and y + 16 points; for the first
            // truck these are TruckBreakerCN1 and TruckBreakerCN2.
            _TruckTerminalsList.Add(lowerTerminalPoint);

            Point upperTerminalPoint = new Point();

            upperTerminalPoint.X = x;

            upperTerminalPoint.Y = y + 16;

            _TruckTerminalsList.Add(upperTerminalPoint);

            if (ceElement.Symbol.Dir == SymbolDirection.south)
            {
                Point pTemp = upperTerminalPoint;

                upperTerminalPoint = lowerTerminalPoint;

                lowerTerminalPoint = pTemp;

                Terminal tempTerminal = firstTruckTerminal;

                firstTruckTerminal = secondTruckTerminal;

                secondTruckTerminal = tempTerminal;
            }

            // A matched element is repositioned and retyped CBR; otherwise a new
            // ConductingEquipment named TruckBreaker_n is appended to the bay and sQuery is
            // rebuilt to address it.
            if (bUpdate)
            {
                _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:x", x.ToString(), "esld:y", y.ToString(), "esld:dir", ((SymbolDirection)ceElement.Symbol.Dir).ToString());

                _XmlHelper.UpdateAttribute(ref _SCLXMLDoc, "type", "CBR", sQuery.ToString());
            }
            else
            {
            sQuery = new StringBuilder();

                sQuery.Append("/SCL/Substation/VoltageLevel/Bay[@name='");

                sQuery.Append(_BayName + "']");

                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConductingEquipment", sQuery.ToString(), "name", sTruckBreakerName, "desc", "", "type", ceElement.Symbol.Type, "esld:x", x.ToString(), "esld:y", y.ToString(), "esld:dir", ((SymbolDirection)ceElement.Symbol.Dir).ToString());

                sQuery.Append("/ConductingEquipment[@name='");

                sQuery.Append(sTruckBreakerName + "']");
            }

            // The breaker node is captured now so both DIS elements can be moved directly after it
            // at the end.
            XmlNode parentNode = _SCLXMLDoc.DocumentElement.SelectSingleNode(sQuery.ToString());

            string sConnectivityNodeName = "TruckBreakerCN" + (_TruckTerminalsList.Count - 1).ToString();

            string sConnectivityNodePath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sConnectivityNodeName;

            // The breaker connects to both truck points, first the y - 16 point and then the y +
            // 16 point.
            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Terminal", sQuery.ToString(), "connectivityNode", sConnectivityNodePath, "substationName", _SubstationName, "voltageLevelName", _VoltageLevelName, "bayName", _BayName, "cNodeName", sConnectivityNodeName);

            sConnectivityNodeName = "TruckBreakerCN" + _TruckTerminalsList.Count.ToString();

            sConnectivityNodePath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sConnectivityNodeName;

            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Terminal", sQuery.ToString(), "connectivityNode", sConnectivityNodePath, "substationName", _SubstationName, "voltageLevelName", _VoltageLevelName, "bayName", _BayName, "cNodeName", sConnectivityNodeName);

            sQuery = new StringBuilder();

            sQuery.Append("/SCL/Substation/VoltageLevel/Bay[@name='");

            sQuery.Append(_BayName + "']");

            string sSlaveTruckBreaker1Name = "Truck_" + iId.ToString()+"_Slave";

            // The DIS at y + 32 is marked virtual and names Truck_n as its master; it shares the y
            // + 16 point with the breaker and, when present, carries the symbol's second terminal.
            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConductingEquipment", sQuery.ToString(), "name", sSlaveTruckBreaker1Name, "desc", "", "type", "DIS", "esld:x", x.ToString(), "esld:y", (y + 32).ToString(), "virtual", "true", "esld:symbol", "Truck", "esld:master", "Truck_" + iId.ToString(), "esld:dir", sDirectionDown);

                // sTemp gives AddTerminal the position used to route the second terminal: 32
                // drawing units past the symbol centre in Y, facing south.
                SymbolNode sTemp = new SymbolNode();

                sTemp.Dir = SymbolDirection.south;

            sTemp.Xm = ceElement.Symbol.Xm;

            sTemp.Ym = ceElement.Symbol.Ym + 32;

            sQuery.Append("/ConductingEquipment[@name='");

            sQuery.Append(sSlaveTruckBreaker1Name + "']");

            XmlNode upperNode = _SCLXMLDoc.DocumentElement.SelectSingleNode(sQuery.ToString());

            sConnectivityNodeName = "TruckBreakerCN" + _TruckTerminalsList.Count.ToString();

            sConnectivityNodePath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sConnectivityNodeName;

            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Terminal", sQuery.ToString(), "connectivityNode", sConnectivityNodePath, "substationName", _SubstationName, "voltageLevelName", _VoltageLevelName, "bayName", _BayName, "cNodeName", sConnectivityNodeName);

                if (ceElement.SecondTerminal != null)
                {
                AddTerminal(sQuery.ToString(), ceElement.SecondTerminal, sTemp);
                }

            sQuery = new StringBuilder();

            sQuery.Append("/SCL/Substation/VoltageLevel/Bay[@name='");

            sQuery.Append(_BayName + "']");
            
            string sSlaveTruckBreaker2Name = "Truck_" + iId.ToString();

            // The DIS named Truck_n sits at y - 32 facing north, takes the symbol's first terminal
            // and shares the y - 16 point with the breaker.
            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConductingEquipment", sQuery.ToString(), "name", sSlaveTruckBreaker2Name, "desc", "", "type", "DIS", "esld:x", x.ToString(), "esld:y", (y - 32).ToString(), "esld:symbol", "Truck", "esld:dir", sDirectionUp);

            sQuery.Append("/ConductingEquipment[@name='");

            sQuery.Append(sSlaveTruckBreaker2Name + "']");

            XmlNode secondNode = _SCLXMLDoc.DocumentElement.SelectSingleNode(sQuery.ToString());

                SymbolNode uTemp = new SymbolNode();

                uTemp.Dir = SymbolDirection.south;

                uTemp.Xm = ceElement.Symbol.Xm;

                // uTemp places the routing origin for the first terminal 32 drawing units before
                // the symbol centre in Y.
                uTemp.Ym = ceElement.Symbol.Ym - 32;

                if (ceElement.FirstTerminal != null)
                {
                AddTerminal(sQuery.ToString(), ceElement.FirstTerminal, uTemp);
                }

            sConnectivityNodeName = "TruckBreakerCN" + (_TruckTerminalsList.Count - 1).ToString();

            sConnectivityNodePath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sConnectivityNodeName;

            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Terminal", sQuery.ToString(), "connectivityNode", sConnectivityNodePath, "substationName", _SubstationName, "voltageLevelName", _VoltageLevelName, "bayName", _BayName, "cNodeName", sConnectivityNodeName);

            // Both DIS elements were appended at the end of the bay; they are removed and
            // reinserted so the bay lists the breaker, then the virtual DIS, then Truck_n.
            XmlNode tempNode = _SCLXMLDoc.DocumentElement.SelectSingleNode("/SCL/Substation/VoltageLevel/Bay[@name='" + _BayName + "']");

            upperNode = tempNode.RemoveChild(upperNode);

            secondNode = tempNode.RemoveChild(secondNode);

            upperNode = tempNode.InsertAfter(upperNode, parentNode);

            secondNode = tempNode.InsertAfter(secondNode, upperNode);

            }

        /// <summary>
        /// THis method adds a new conductionEquipment into the SCL.
        /// </summary>
        /// <param name="sId">SID is the ID of the conductingEquipment.</param>
        /// <param name="ceElement">ceElement represents the ConductignEquipment Object
        /// which has te information.</param>
        private void AddNewConductingEquipment(string sId, ConductingEquipment ceElement)
            {
                    // Creates the element for a symbol that matched nothing in the bay, either a
                    // PowerTransformer with windings or a ConductingEquipment, and then writes its
                    // terminals.
                    StringBuilder sQuery = new StringBuilder();

            sQuery.Append("/SCL/Substation/VoltageLevel/Bay[@name='");

            sQuery.Append(_BayName + "']");

            // Same placement as elsewhere: rounded to tens, scaled by the factor and snapped to
            // the 32-unit grid.
            int x = (int)Math.Round(ceElement.Symbol.Xm / 10.0, 0) * 10 * _ScalingFactor;

            int y = (int)Math.Round(ceElement.Symbol.Ym / 10.0, 0) * 10 * _ScalingFactor;

            x -= x % 32 - 20;

            y -= y % 32 - 20;

            // iMaxCount gates the second terminal written at the end: 2 by default, 3 for a
            // three-winding transformer and 1 for GEN, IFL and MOT, where only values above 1
            // allow it.
            int iMaxCount = 2;

            // Power Transformer operations.
            if (ceElement.Symbol.Type == "PTR")
                {
                // Transformers are written as PowerTransformer rather than ConductingEquipment and
                // are addressed by name afterwards.
                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "PowerTransformer", sQuery.ToString(), "name", sId, "desc", "", "type", ceElement.Symbol.Type, "esld:x", x.ToString(), "esld:y", y.ToString(), "esld:dir", ((SymbolDirection)ceElement.Symbol.Dir).ToString());

                sQuery.Append("/PowerTransformer[@name = '");

                sQuery.Append(sId + "']");

                XmlNode PTRXmlNode = _SCLXMLDoc.DocumentElement.SelectSingleNode(sQuery.ToString());

                XmlNodeList xmlNodeList = _XmlHelper.GetDocumentNodes(ref _SCLXMLDoc, "/SCL/Substation/VoltageLevel/Bay[@name='" + _BayName + "']/ConductingEquipment");

                XmlNode parentNode = _SCLXMLDoc.DocumentElement.SelectSingleNode("/SCL/Substation/VoltageLevel/Bay[@name='" + _BayName + "']");

                // The transformer is moved in front of the bay's first ConductingEquipment. When
                // the bay has none, it is appended back at the end of the bay.
                PTRXmlNode = parentNode.RemoveChild(PTRXmlNode);

                if (xmlNodeList != null && xmlNodeList.Count > 0)
                {
                    parentNode.InsertBefore(PTRXmlNode, xmlNodeList[0]);
                }
                else
                {
                    parentNode.AppendChild(PTRXmlNode);
                }

                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Private", sQuery.ToString(), "type", "DRAVEVIO SLD");

                iMaxCount = 2;

                //Fetching the PowerTransformer Winding Details.
                if (ceElement.Symbol.SubType.Contains("3"))
                {
                    iMaxCount = 3;
                }

                bool bHasLtc = false;

                if (ceElement.Symbol.SubType.Contains("Tap"))
                {
                    bHasLtc = true;
                }

                // Windings W1 to Wn get types primary, secondary and tertiary in order, each at
                // esld position 0,0.
                for (int i = 1; i <= iMaxCount; i++)
                {
                    string sName = "W" + i.ToString();

                    string sType = "primary";

                    string sLtcName = "LTC" + i.ToString();

                    string sLtcQuery = sQuery.ToString();

                    switch (i)
                    {
                        case 1:
                            sType = "primary";

                            break;
                        case 2:
                            sType = "secondary";

                            break;
                        case 3:
                            sType = "tertiary";

                            break;
                    }

                    _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "TransformerWinding", sLtcQuery, "name", sName, "type", "PTW", "esld:x", "0", "esld:y", "0", "esld:windingType", sType);

                    // sLtcQuery starts from the transformer path on every pass and then narrows to
                    // the new winding, so its Private and TapChanger go inside that winding.
                    sLtcQuery = sLtcQuery + "/TransformerWinding[@name = '" + sName + "']";

                    _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Private", sLtcQuery, "type", "DRAVEVIO SLD");

                    if (bHasLtc)
                    {
                        _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "TapChanger", sLtcQuery, "name", sLtcName, "type", "LTC");
                    }
                }
            }
            else
        {
            // Ordinary equipment is appended to the bay with its type, position and direction;
            // subtype, priority and a Private element follow.
            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConductingEquipment", sQuery.ToString(), "name", sId, "desc", "", "type", ceElement.Symbol.Type, "esld:x", x.ToString(), "esld:y", y.ToString(), "esld:dir", ((SymbolDirection)ceElement.Symbol.Dir).ToString());

            sQuery.Append("/ConductingEquipment[@name = '");

            sQuery.Append(sId + "']");

            if (ceElement.Symbol.SubType != null && ceElement.Symbol.SubType != string.Empty)
            {
                if (ceElement.Symbol.Type == "IFL")
                {
                    _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:feederType", ceElement.Symbol.SubType);
                    }
                    else
                    {
                    _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:symbol", ceElement.Symbol.SubType);
                        }
			}

                // Generators get power source priority 1, incoming feeders 2.
			if (ceElement.Symbol.Type == "GEN")
			{
                _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:powerSourcePriority", "1");
                }
            else if (ceElement.Symbol.Type == "IFL")
            {
                _XmlHelper.CreateAttributeWithPrefix(ref _SCLXMLDoc, sQuery.ToString(), "esld:powerSourcePriority", "2");
                }

            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Private", sQuery.ToString(), "type", "DRAVEVIO SLD");

            if (ceElement.Symbol.Type == "GEN" || ceElement.Symbol.Type == "IFL" || ceElement.Symbol.Type == "MOT")
            {
                iMaxCount = 1;
            }
                        }

            // Terminals go to whatever sQuery now addresses, the new ConductingEquipment or
            // PowerTransformer.
            if (ceElement.FirstTerminal != null)
                    {
                AddTerminal(sQuery.ToString(), ceElement.FirstTerminal, ceElement.Symbol);
                    }

            if (ceElement.SecondTerminal != null && iMaxCount > 1)
                {
                AddTerminal(sQuery.ToString(), ceElement.SecondTerminal, ceElement.Symbol);
                }
            }

        /// <summary>
        /// This method adds a terminal to a conduction element.
        /// </summary>
        /// <param name="sQuery"> sQuery is the path of the parent conducting equipmet in our SCL file.</param>
        /// <param name="ceelement">ceelement contains information of a specific terminal.</param>
        /// <param name="snSymbol">snSymbol contains a symbol node containing information about the terminal.</param>
        private void AddTerminal(string sQuery, Terminal ceelement, SymbolNode snSymbol)
        {
            // Writes one Terminal element and, when needed, a Private esld:Line describing its
            // route as Via points and an optional StopAt. The terminal names node L(index + 1), or
            // the shared grounded node when an Earth symbol sits on the same connectivity point.
            bool blnIsGrounded = false;

            bool blnIsStopAtRequired = false;

            Point ptGround = new Point();

            Point ptTerminal = new Point();

            bool blnIsOrientationSame = true;

            // A connectivity point still flagged lone produces no Terminal element, matching
            // AddConnectivityNodes, which also skips such points.
            if (((ConnectivityNode)_TerminalList[ceelement.TerminalIndex]).IsLoneConnectivityNode)
            {
                return;
            }

            ptTerminal = ((ConnectivityNode)_TerminalList[ceelement.TerminalIndex]).Coordinates;

            // Coordinates are compared in output units: rounded to tens and multiplied by the
            // scaling factor, without grid snapping.
            ptTerminal.X = (int)Math.Round(ptTerminal.X / 10.0, 0) * 10 * _ScalingFactor;

            ptTerminal.Y = (int)Math.Round(ptTerminal.Y / 10.0, 0) * 10 * _ScalingFactor;

            // The first ground element registered on this terminal index decides the grounding.
            for (int i = 0; i < _GrndTerminalsList.Count; i++)
            {
                if (((GroundElement)_GrndTerminalsList[i]).Index == ceelement.TerminalIndex)
                {
                    blnIsGrounded = true;

                    ptGround.X = ((GroundElement)_GrndTerminalsList[i]).Xm;

                    ptGround.Y = ((GroundElement)_GrndTerminalsList[i]).Ym;

                    ptGround.X = (int)Math.Round(ptGround.X / 10.0, 0) * 10 * _ScalingFactor;

                    ptGround.Y = (int)Math.Round(ptGround.Y / 10.0, 0) * 10 * _ScalingFactor;

                    if (((GroundElement)_GrndTerminalsList[i]).Direction != snSymbol.Dir)
                    {
                        blnIsOrientationSame = false;
                    }

                    Point ptChildTerminal = new Point();

                    ptChildTerminal = ((ConnectivityNode)_TerminalList[ceelement.TerminalIndex]).Coordinates;

                    // When the Earth symbol is not on the connectivity point and faces another way
                    // than this symbol, the connectivity point is kept as a bend so the route
                    // passes it before reaching ground.
                    if (ptChildTerminal.X * _ScalingFactor != ptGround.X ||
                        ptChildTerminal.Y * _ScalingFactor != ptGround.Y)
                {
                        if (!blnIsOrientationSame && ceelement.EndPointsList.Count == 0)
                        {
                            ceelement.EndPointsList.Add(ptChildTerminal);
                        }
                }

                    // AddConnectivityNodes draws the grounded node at the first ground element
                    // only, so a terminal grounded through any later one gets a StopAt at its own
                    // Earth symbol.
                    if (i != 0)
                    {
                        blnIsStopAtRequired = true;
                }

                    // From here the route ends at the Earth symbol's position rather than at the
                    // connectivity point.
                    ptTerminal = ptGround;

                    break;
                }
            }

            string sConnectivityNodeName = string.Empty;

            // Names match AddConnectivityNodes: grounded for grounded terminals, otherwise L plus
            // the one-based index, so index 0 gives L1.
            if (blnIsGrounded)
            {
                sConnectivityNodeName = "grounded";
            }
            else
            {
                sConnectivityNodeName = "L" + (ceelement.TerminalIndex + 1).ToString();
            }

            string sConnectivityPath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sConnectivityNodeName;

            _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Terminal", sQuery, "connectivityNode", sConnectivityPath, "substationName", _SubstationName, "voltageLevelName", _VoltageLevelName, "bayName", _BayName, "cNodeName", sConnectivityNodeName);

                    // sQuery now addresses the new Terminal by its connectivityNode path for the
                    // route elements added below.
                    sQuery = sQuery + "/Terminal[@connectivityNode = '" + sConnectivityPath + "']";
                    
            // Without bends, a symbol centre and terminal that differ on both axes get one elbow
            // along the symbol's axis. For a north symbol at (100,200), scaled (300,600), and a
            // terminal at (420,900), the elbow is (300,900), stored unscaled as (100,300).
            if (ceelement.EndPointsList.Count == 0)
                    {
                Point ptSymbol = new Point();

                ptSymbol.X = snSymbol.Xm * _ScalingFactor;

                ptSymbol.Y = snSymbol.Ym * _ScalingFactor;

                if (ptSymbol.X != ptTerminal.X && ptSymbol.Y != ptTerminal.Y)
                        {
                    if (snSymbol.Dir == SymbolDirection.north || snSymbol.Dir == SymbolDirection.south)
                            {
                        ptSymbol.Y = ptTerminal.Y;
                            }
                    else
                            {
                        ptSymbol.X = ptTerminal.X;
                            }

                    ptSymbol.X /= _ScalingFactor;

                    ptSymbol.Y /= _ScalingFactor;

                    ceelement.EndPointsList.Add(ptSymbol);
                        }
                }

            // The first bend is forced onto the symbol's axis when it is diagonal to the symbol
            // centre, so the route leaves the symbol straight: north and south symbols keep the
            // symbol's X, others its Y.
            if (ceelement.EndPointsList.Count > 0)
                {
                Point ptTerminalInfo = new Point();

                Point ptThisSymbol = new Point();

                ptTerminalInfo = (Point)ceelement.EndPointsList[0];

                ptThisSymbol.X = snSymbol.Xm;

                ptThisSymbol.Y = snSymbol.Ym;

                if (ptTerminalInfo.X != ptThisSymbol.X && ptTerminalInfo.Y != ptThisSymbol.Y)
                    {
                    if (snSymbol.Dir == SymbolDirection.north || snSymbol.Dir == SymbolDirection.south)
                        {
                        ptTerminalInfo.X = ptThisSymbol.X;
                        }
                    else
                        {
                        ptTerminalInfo.Y = ptThisSymbol.Y;
                    }

                    ceelement.EndPointsList[0] = ptTerminalInfo;
                }
            }

            // A Private with an esld:Line is added whenever there are bends or a StopAt is needed.
            if (ceelement.EndPointsList.Count > 0 || blnIsStopAtRequired)
                {
                bool bHasVia = false;

                string xmlPathToLine = string.Empty;

                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "Private", sQuery, "type", "DRAVEVIO SLD");

                    sQuery += "/Private";

                    xmlPathToLine = sQuery;

                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "esld:Line", sQuery);

                    sQuery += "/esld:Line";

                for (int i = 0; i < ceelement.EndPointsList.Count; i++)
                        {
                    Point ptTempPoint = (Point)ceelement.EndPointsList[i];

                    ptTempPoint.X = (int)Math.Round(ptTempPoint.X / 10.0, 0) * 10 * _ScalingFactor;

                    ptTempPoint.Y = (int)Math.Round(ptTempPoint.Y / 10.0, 0) * 10 * _ScalingFactor;

                    // Each bend is rounded and scaled like other coordinates and skipped if it
                    // equals the terminal point; the comparison happens before grid snapping.
                    if (ptTempPoint.X != ptTerminal.X || ptTempPoint.Y != ptTerminal.Y)
                            {
                        _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "esld:Via", sQuery, "x", (ptTempPoint.X - ptTempPoint.X % 32 + 20).ToString(), "y", (ptTempPoint.Y - ptTempPoint.Y % 32 + 20).ToString());

                        bHasVia = true;
                            }
                        }

                if (blnIsStopAtRequired)
                        {
                    _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "esld:StopAt", sQuery, "x", (ptGround.X - ptGround.X % 32 + 20).ToString(), "y", (ptGround.Y - ptGround.Y % 32 + 20).ToString());

                    bHasVia = true;
                        }

                // If every bend coincided with the terminal point and no StopAt was needed, the
                // just-added Private is removed again, leaving only the Terminal.
                if (!bHasVia)
                {
                    XmlNode pTemp = _SCLXMLDoc.DocumentElement.SelectSingleNode(xmlPathToLine);

                    pTemp.ParentNode.RemoveChild(pTemp);
            }
            }
        }

        /// <summary>
        /// This method adds the connectivity nodes of the conducting object to the SLD.
        /// </summary>
        private void AddConnectivityNodes()
        {
            // Writes the nodes behind all Terminal names: one L node per connectivity point that
            // is neither grounded nor lone, one TruckBreakerCN node per truck point and a single
            // grounded node, with names following the same rules as AddTerminal and
            // AddTruckElements.
            for (int i = 0; i < _TerminalList.Count; i++)
            {
                bool bIsGrounded = false;

                // A point referred to by any ground element is left out because its terminals use
                // the grounded node.
                for (int j = 0; j < _GrndTerminalsList.Count; j++)
                {
                    if (((GroundElement)_GrndTerminalsList[j]).Index == i)
                    {
                        bIsGrounded = true;

                        break;
                    }
                }

                if (!bIsGrounded)
                {
                    if (!((ConnectivityNode)_TerminalList[i]).IsLoneConnectivityNode)
                    {
                        int iTermId = i + 1;

                        int iTCoordTempX = ((ConnectivityNode)_TerminalList[i]).Coordinates.X;

                        int iTCoordTempY = ((ConnectivityNode)_TerminalList[i]).Coordinates.Y;

                        iTCoordTempX = (int)Math.Round(iTCoordTempX / 10.0, 0) * 10 * _ScalingFactor;

                        iTCoordTempY = (int)Math.Round(iTCoordTempY / 10.0, 0) * 10 * _ScalingFactor;

                        string sId = "L" + iTermId.ToString();

                        string sPath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sId;

                        _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConnectivityNode", "/SCL/Substation/VoltageLevel/Bay", "name", sId, "pathName", sPath, "esld:x", (iTCoordTempX - iTCoordTempX % 32 + 20).ToString(), "esld:y", (iTCoordTempY - iTCoordTempY % 32 + 20).ToString());
                    }
                }
            }

            // Truck points were already scaled and snapped in AddTruckElements; snapping again
            // keeps them, since a value such as 308 has remainder 20 and maps to itself.
            for (int i = 0; i < _TruckTerminalsList.Count; i++)
            {
                int iTruckConnectivityNodeNo = i + 1;

                int iTruckCoordinateX = ((Point)_TruckTerminalsList[i]).X;

                int iTruckCoordinateY = ((Point)_TruckTerminalsList[i]).Y;

                string sTruckTerminalName = "TruckBreakerCN" + iTruckConnectivityNodeNo.ToString();

                string sTruckTerminalPath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sTruckTerminalName;

                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConnectivityNode", "/SCL/Substation/VoltageLevel/Bay", "name", sTruckTerminalName, "pathName", sTruckTerminalPath, "esld:x", (iTruckCoordinateX - iTruckCoordinateX % 32 + 20).ToString(), "esld:y", (iTruckCoordinateY - iTruckCoordinateY % 32 + 20).ToString());
            }

            // Only the first ground element places the grounded node, with its direction written
            // as esld:dir.
            if (_GrndTerminalsList.Count > 0)
            {
                int iGroundCoordinateX = ((GroundElement)_GrndTerminalsList[0]).Xm;

                int iGroundCoordinatesY = ((GroundElement)_GrndTerminalsList[0]).Ym;

                string sOrientation = ((SymbolDirection)((GroundElement)_GrndTerminalsList[0]).Direction).ToString();

                iGroundCoordinateX = (int)(Math.Round(iGroundCoordinateX / 10.0, 0) * 10) * _ScalingFactor;

                iGroundCoordinatesY = (int)Math.Round(iGroundCoordinatesY / 10.0, 0) * 10 * _ScalingFactor;

                string sGroundTerminalName = "grounded";

                string sGroundTerminalPath = _SubstationName + "/" + _VoltageLevelName + "/" + _BayName + "/" + sGroundTerminalName;

                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "ConnectivityNode", "/SCL/Substation/VoltageLevel/Bay", "name", sGroundTerminalName, "pathName", sGroundTerminalPath, "esld:x", (iGroundCoordinateX - iGroundCoordinateX % 32 + 20).ToString(), "esld:y", (iGroundCoordinatesY - iGroundCoordinatesY % 32 + 20).ToString(), "esld:dir", sOrientation);
            }
        }

        /// <summary>
        /// This method adds the annotations which are already contained in the SLD.
        /// </summary>
        private void AddAnnotation()
        {
            // Adds a Private with an esld:Bay child at the start of the bay, then one
            // esld:Annotation per text element, using coordinates already scaled and snapped
            // during parsing.
            StringBuilder sQuery = new StringBuilder();

            sQuery.Append("/SCL/Substation/VoltageLevel/Bay[@name = '");

            sQuery.Append(_BayName);

                sQuery.Append("']");

            _XmlHelper.CreateNodeAtBeginingWithPrefix(ref _SCLXMLDoc, "Private", sQuery.ToString(), "type", "DRAVEVIO SLD");

                sQuery.Append("/Private");

            _XmlHelper.CreateNodeAtBeginingWithPrefix(ref _SCLXMLDoc, "esld:Bay", sQuery.ToString());

                sQuery.Append("/esld:Bay");

                    // Annotations are written in the order their text elements were read from the
                    // graphics document.
                    for (int i = 0; i < _AnnotationListNodeList.Nodes.Count; i++)
                        {
                _XmlHelper.CreateNodeAtLastWithPrefix(ref _SCLXMLDoc, "esld:Annotation", sQuery.ToString(), "text", ((AnnotationNode)_AnnotationListNodeList.Nodes[i]).TextDisplayed, "x", ((AnnotationNode)_AnnotationListNodeList.Nodes[i]).Xm.ToString(), "y", ((AnnotationNode)_AnnotationListNodeList.Nodes[i]).Ym.ToString());
                        }
            }
        #endregion SCL Generation methods

        #region Private Helper Methods

        /// <summary>
        /// This method gets the symbol direction from the string symbol direction.
        /// </summary>
        /// <param name="DirectionAsString"> DirectionAsString contains the string value of the sybol.
        /// </param>
        /// <returns>Returns the direction of the symbol.</returns>
        private SymbolDirection GetSymDirFromString(string DirectionAsString)
        {
            // Matching ignores case, and any unrecognised text gives north.
            SymbolDirection Direction = SymbolDirection.north;

            switch (DirectionAsString.ToLower())
        {
            case "north":
                    Direction = SymbolDirection.north;

                break;
            case "west":
                    Direction = SymbolDirection.west;

                break;
            case "south":
                    Direction = SymbolDirection.south;

                break;
            case "east":
                    Direction = SymbolDirection.east;

                break;
            default:
                Direction = SymbolDirection.north;

                break;
            }

            return Direction;
        }


        /// <summary>
        /// Maps a version-prefixed size key, compared in lower case, to a SymbolSize: HW5 large
        /// gives LargeVer5, HW5 small and HW4 large give LargeVer4, and HW4 small or anything else
        /// gives SmallVer4.
        /// </summary>
        private SymbolSize GetSymSizeFromString(string SizeAsString)
        {
            SymbolSize size = SymbolSize.SmallVer4;

            switch (SizeAsString.ToLower())
            {
                case "hmihw5large":
                    size = SymbolSize.LargeVer5;

                    break;
                case "hmihw5small":
                    size = SymbolSize.LargeVer4;

                    break;
                case "hmihw4large":
                    size = SymbolSize.LargeVer4;

                    break;
            case "hmihw4small":
                    size = SymbolSize.SmallVer4;

                break;
            default:
                    size = SymbolSize.SmallVer4;

                break;
            }

            return size;
        }

        /// <summary>
        /// This method quotes a value as an XPath string literal.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            // A value without apostrophes is simply wrapped in single quotes.
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }

            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }

            // XPath 1.0 has no escape for quotes, so a value with apostrophes but no double quotes
            // is wrapped in double quotes, and one with both kinds is split around each apostrophe
            // and joined with concat: a'b"c becomes concat('a',"'",'b"c').
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        #endregion 
    }

}
