/*
 * User control that shows reports as a tree and identifies each node by an int id. Every node
 * added through addNode is also kept in listOfNodes, and lookups go from id to text through that
 * list, then from text to node through TreeView Find across all levels, so node texts must be
 * unique. After each add or remove, every node's icon is recomputed, and a double click raises
 * ReportSelected with the node's id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenmelor.Forms.Controls;

namespace Fenmelor.Reports
{
    public partial class ReportTree : UserControl
    {
        #region nested classes
        public class ReportNode : TreeNode
        {
            private int m_id;
            public int id
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public ReportNode(int id, String text)
            {
                this.id = id;
                this.Text = text;
                // Name is set to the text because TreeNodeCollection.Find matches on Name, which
                // is how findNode locates the node.
                this.Name = text;
            }
        }
        #endregion

        #region events
        public class ReportSelectedEventArgs : EventArgs
        {
            public int id { get; set; }
            public ReportSelectedEventArgs() { }
            public ReportSelectedEventArgs(int id)
            {
                this.id = id;
            }
        }

        public delegate void ReportSelectedEventHandler(Object sender, ReportSelectedEventArgs e);
        public event ReportSelectedEventHandler ReportSelected;
        #endregion

        #region fields
        public List<ReportNode> listOfNodes;
        #endregion

        #region constructor
        public ReportTree()
        {
            InitializeComponent();
            listOfNodes = new List<ReportNode>();
            
            //Set icons;
            this.imageList1.Images.Add(UntisFormsResource.Booklet);
            // The order of these two images matters: setNodeIcons uses index 0, the Booklet image,
            // for nodes with children and index 1, the Document image, for leaves.
            this.imageList1.Images.Add(UntisFormsResource.Document);
            this.treeView1.ImageList = imageList1;
        }
        #endregion

        #region methods
        public void addNode(int id, String text)
        {
            ReportNode node = new ReportNode(id, text);
            treeView1.Nodes.Add(node);
            listOfNodes.Add(node);
            setNodeIcons();
        }

        /// <summary>
        /// The parent must already be in the tree; an id missing from listOfNodes makes findNode
        /// throw.
        /// </summary>
        public void addNode(int id, String text, int idParentNode)
        {
            ReportNode node = new ReportNode(id, text);
            findNode(idParentNode).Nodes.Add(node);
            listOfNodes.Add(node);
            setNodeIcons();
        }

        /// <summary>
        /// With duplicate texts, Find returns the first match in tree order, so a later node's id
        /// would resolve to that earlier node.
        /// </summary>
        public ReportNode findNode(int id)
        {
            ReportNode node = (ReportNode)treeView1.Nodes.Find(getTextOfNode(id), true)[0];
            return node;
        }

        public void removeNode(int id)
        {
            ReportNode node = findNode(id);
            if (node.Nodes.Count > 0)
            {
                // Children are removed from the last index down, since each recursive call takes
                // one child out of node.Nodes and shifts the later ones.
                for (int i = node.Nodes.Count - 1; i >= 0; i--)
                {
                    removeNode(((ReportNode)node.Nodes[i]).id);
                }
            }
            foreach (ReportNode n in node.Nodes)
            {
                listOfNodes.Remove(n);
            }
            // Remove on the root collection detaches the node from whichever parent holds it, so
            // this also works for nested nodes.
            treeView1.Nodes.Remove(node);
            listOfNodes.Remove(node);
            setNodeIcons();
        }

        /// <summary>
        /// The cast assumes every node came from addNode; -1 means no node is selected.
        /// </summary>
        public int getSelectedReportId()
        {
            if (treeView1.SelectedNode != null)
            {
                ReportNode node = (ReportNode)treeView1.SelectedNode;
                return node.id;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        #region private methods
        private String getTextOfNode(int id)
        {
            String text = "";
            foreach (ReportNode n in listOfNodes)
            {
                if (n.id == id)
                {
                    text = n.Text;
                    break;
                }
            }
            return text;
        }
        #endregion

        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ReportSelectedEventArgs selectEvent = new ReportSelectedEventArgs(((ReportNode)e.Node).id);
            // With no subscribers, a double click does nothing.
            if (ReportSelected != null)
            {
                ReportSelected(this, selectEvent);
            }
        }

        private void setNodeIcons()
        {
            foreach (ReportNode n in listOfNodes)
            {
                ReportNode tempNode = findNode(n.id);
                if (tempNode.Nodes.Count == 0)
                {
                    tempNode.ImageIndex = 1;
                    tempNode.SelectedImageIndex = 1;
                }
                else
                {
                    tempNode.ImageIndex = 0;
                    tempNode.SelectedImageIndex = 0;
                }
            }
        }
    }
}
