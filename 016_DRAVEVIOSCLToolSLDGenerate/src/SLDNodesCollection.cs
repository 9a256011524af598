/*
 * Keeps an ordered list of SLDTreeNode children for one owner node and keeps each child's Parent
 * link in step: adding or inserting points the child at the owner, removing sets it to null. Index
 * checks throw IndexOutOfRangeException and null arguments throw NullReferenceException before the
 * underlying ArrayList is touched.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DRAVEVIO.SCLTool.SLDGenerate
{
    public class SLDNodesCollection
    {
        #region Private Declarations

        private ArrayList _NodesList;
        private SLDTreeNode _Parent;

        #endregion Private Declarations

        #region Constructor

        /// <summary>
        /// Internal; SLDTreeNode's constructor creates one per node, passing itself as the owner.
        /// </summary>
        internal SLDNodesCollection(SLDTreeNode p_Parent)
        {
            _NodesList = new ArrayList();
            _Parent = p_Parent;
        }

        #endregion Constructor

        #region Public Properties

        public int Count
        {
            get { return _NodesList.Count; }
        }

        public SLDTreeNode this[int index]
        {
            get 
            {
                // Bad indexes throw IndexOutOfRangeException before reaching ArrayList.
                if (index < 0 || index > _NodesList.Count - 1)
                {
                    throw new IndexOutOfRangeException();
                }

                return (SLDTreeNode)_NodesList[index]; 
            }
            // Replacing an item does not change the Parent of either the old or the new node.
            set 
            {
                if (index < 0 || index > _NodesList.Count - 1)
                {
                    throw new IndexOutOfRangeException();
                }

                _NodesList[index] = value; 
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void Add(SLDTreeNode objSLDNode)
        {
            _NodesList.Add(objSLDNode);
            objSLDNode.Parent = _Parent;
        }

        /// <summary>
        /// Nodes are added here without being removed from the source, so afterwards both lists
        /// hold them but each node's Parent points at this owner.
        /// </summary>
        public void AddRange(SLDNodesCollection objSDLNodesCollection)
        {
            if (objSDLNodesCollection == null)
            {
                throw new NullReferenceException();
            }

            for (int i = 0; i < objSDLNodesCollection.Count; i++)
            {
                this.Add(objSDLNodesCollection[i]);
            }
        }

        public void Insert(int index, SLDTreeNode objSLDNode)
        {
            // Index may equal Count, which appends at the end.
            if (index < 0 || index > _NodesList.Count)
            {
                throw new IndexOutOfRangeException();
            }

            _NodesList.Insert(index, objSLDNode);
            objSLDNode.Parent = _Parent;
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index > _NodesList.Count - 1)
            {
                throw new IndexOutOfRangeException();
            }

            SLDTreeNode objSLDNode = this[index];
            objSLDNode.Parent = null;
            _NodesList.RemoveAt(index);
        }

        public void Remove(SLDTreeNode objSLDNode)
        {
            if (objSLDNode == null)
            {
                throw new NullReferenceException();
            }

            // A node not in the list is ignored and keeps its Parent; ArrayList.Remove drops only
            // the first match by Equals.
            if (_NodesList.Contains(objSLDNode) == true)
            {
                _NodesList.Remove(objSLDNode);
                objSLDNode.Parent = null;
            }
        }

        public void Clear()
        {
            // Walking from the end keeps the remaining indexes valid while items are removed, and
            // going through Remove clears each Parent.
            for (int nodeIndex = _NodesList.Count - 1; nodeIndex >=0 ; nodeIndex--)
            {
                this.Remove(this[nodeIndex]);
            }
        }

        #endregion Public Methods
    }
}
