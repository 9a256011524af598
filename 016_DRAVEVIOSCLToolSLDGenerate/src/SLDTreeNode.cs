/*
 * Base node of the diagram tree: each node owns its child collection and has a Parent that only
 * that collection sets, so a node's position is found by searching its parent's children.
 */
using System;
using System.Drawing;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class SLDTreeNode
    {
        #region Protected Declarations

        /// <summary>
        /// Protected so subclasses can set it; AnnotationNode and SymbolNode assign their own type
        /// through the property in their constructors, while a plain SLDTreeNode keeps the enum's
        /// default.
        /// </summary>
        protected SLDNodeType _NodeType;
        #endregion Protected Declarations

        #region Private Declarations

        private Point _IntersectionPoint;
        private SLDNodesCollection _SLDNodesCollection;
        private SLDTreeNode _Parent;

        #endregion Private Declarations

        #region Constructor

        public SLDTreeNode()
        {
            // (-1, -1) marks that no intersection point has been stored.
            _IntersectionPoint = new Point(-1, -1);
            _SLDNodesCollection = new SLDNodesCollection(this);
        }

        #endregion Constructor

        #region Public Properties

        public SLDNodeType SLDNodeType
        {
            get { return _NodeType; }
            set { _NodeType = value; }
        }

        public Point IntersectionPoint
        {
            get { return _IntersectionPoint; }
            set { _IntersectionPoint = value; }
        }

        public SLDNodesCollection Nodes
        {
            get { return _SLDNodesCollection; }
        }

        /// <summary>
        /// Linear search of the parent's children by Equals; returns -1 for a root node or for one
        /// its parent no longer lists.
        /// </summary>
        public int Index
        {
            get
            {
                if (Parent != null)
                {
                    for (int i = 0; i < Parent._SLDNodesCollection.Count; i++)
                    {
                        if (Parent._SLDNodesCollection[i].Equals(this))
                        {
                            return i;
                        }
                    }
                }
                return -1;
            }
        }

        public SLDTreeNode Parent
        {
            get { return _Parent; }
            internal set { _Parent = value; }
        }

        #endregion Public Properties
    }
}
