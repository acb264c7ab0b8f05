/*
 * Searches a Windows Forms tree depth-first for the first node whose Name equals a given string,
 * checking each node and then its whole subtree before the next sibling.
 */
using System;
using System.Windows.Forms;

namespace PrileRia.Model
{
    /// <summary>
    /// 树操作类
    /// </summary>
    public class Common_Tree
    {
        #region 【根据节点名称查找节点】+static TreeNode GetTreeNodeByName(string strNodeName, TreeNodeCollection TreeNodeList)
        /// <summary>
        /// 根据节点名称查找节点
        /// </summary>
        /// <param name="strNodeName">节点名称</param>
        /// <param name="TreeNodeList">树节点集合</param>
        /// <returns>树节点</returns>
        public static TreeNode GetTreeNodeByName(string strNodeName, TreeNodeCollection TreeNodeList)
        {
            TreeNode tn = null;

            // A null or empty name returns null without walking the tree.
            if (!string.IsNullOrEmpty(strNodeName))
            {
                foreach (TreeNode node in TreeNodeList)
                {
                    // The match is case-sensitive; for siblings A (with child X) and B, searching
                    // for B visits A, X, then B.
                    if (strNodeName.Equals(node.Name))
                    {
                        tn = node;
                        break;
                    }

                    if (node.Nodes.Count > 0)
                    {
                        // A miss in the subtree leaves tn null, so the loop moves on to the next
                        // sibling.
                        tn = GetTreeNodeByName(strNodeName, node.Nodes);
                        if (tn != null)
                        {
                            break;
                        }
                    }
                }
            }

            return tn;
        }
        #endregion
        public Common_Tree()
        {
        }
    }
}
