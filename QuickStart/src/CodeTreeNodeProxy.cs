using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace QuickStart
{
	/// <summary>
	/// Serializable proxy object to CodeTreeNode.
	/// </summary>
	public class CodeTreeNodeProxy
	{
		/// <summary>
		/// Constructs an instance with a new CodeTreeNode.
		/// </summary>
		public CodeTreeNodeProxy()
		{
			// XmlSerializer needs this constructor. Deserialized properties are written into the
			// new node.
			m_treeNode = null;
			m_childs = new ArrayList();
			m_treeNode = new CodeTreeNode();
		}
		
		/// <summary>
		/// Constructs an instance of proxy associated to a CodeTreeNode.
		/// </summary>
		public CodeTreeNodeProxy(CodeTreeNode treeNode)
		{
			m_treeNode = null;
			m_childs = new ArrayList();
			m_treeNode = treeNode;
		}

		/// <summary>
		/// Name the existing tree node plus attaching all child nodes recursivelly.
		/// </summary>
		public void AddToTreeView(TreeNodeCollection collection, string prefix, int index)
		{
			// name and recurse all children
			string label = prefix + index.ToString() + ".";
			// For example, prefix "2." with index 3 gives "2.3." and the text "2.3. Title".
			TreeNode.Text = label + " " + TreeNode.Text;
			// Reading both properties loads linked code before BackupCode runs, so the backup
			// holds the loaded text.
			if ((CodeCS.Length + CodeVB.Length) > 0)
				TreeNode.NodeFont = new Font("verdana", 8.25f);
			collection.Add(TreeNode);
			TreeNode.BackupCode();
			// Children are numbered from 1, whatever index was passed in.
			index = 1;
			foreach (CodeTreeNodeProxy child in ChildNodes)
				child.AddToTreeView(TreeNode.Nodes, label, index++);
		}

		/// <summary>
		/// Gets the children proxies.
		/// </summary>
		[XmlElement(Type=typeof(CodeTreeNodeProxy))]
		public ArrayList ChildNodes
		{
			get
			{
				return m_childs;
			}
		}

		/// <summary>
		/// Gets or sets the C# code.
		/// </summary>
		public string CodeCS
		{
			get { return m_treeNode.CodeCS; }
			set { m_treeNode.CodeCS = value; }
		}

		/// <summary>
		/// Gets or sets the Visual Basic code.
		/// </summary>
		public string CodeVB
		{
			get { return m_treeNode.CodeVB; }
			set { m_treeNode.CodeVB = value; }
		}

		/// <summary>
		/// Gets or sets the description text.
		/// </summary>
		public string Description
		{
			get { return m_treeNode.Description; }
			set { m_treeNode.Description = value; }
		}
		
		public string DescriptionLink
		{ 
			get { return m_treeNode.DescriptionLink; }
			set { m_treeNode.DescriptionLink  = value; }
		}
	
		public string CSLink
		{
			get { return m_treeNode.CSLink; }
			set { m_treeNode.CSLink = value; }
		}

		public string VBLink
		{
			get { return m_treeNode.VBLink; }
			set { m_treeNode.VBLink = value; }
		}
		
		/// <summary>
		/// After AddToTreeView, the node text includes the number prefix, which is left out here so
		/// that a saved tree is numbered once when it is loaded again.
		/// </summary>
		public string Label
		{ 
			get { return System.Text.RegularExpressions.Regex.Replace(m_treeNode.Text, @"^(\d+\.)+ ", ""); }
			set { m_treeNode.Text = value; }
		}

		/// <summary>
		/// Gets the CodeTreeNode instance associated to this proxy.
		/// </summary>
		[XmlIgnore]
		public CodeTreeNode TreeNode
		{
			get
			{
				return m_treeNode;
			}
		}

		private ArrayList m_childs;
		private CodeTreeNode m_treeNode;
	}
}
