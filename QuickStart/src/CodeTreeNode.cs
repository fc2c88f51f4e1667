using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QuickStart
{
	/// <summary>
	/// This is a tree node holding a description and code in two languages. Each of these can be
	/// read from its linked file the first time it is read while empty.
	/// </summary>
	public class CodeTreeNode : System.Windows.Forms.TreeNode
	{
		public CodeTreeNode() : base ("New node", 0, 0)
		{
			m_description = String.Empty;
			m_codeCS = String.Empty;
			m_codeVB = String.Empty;
			m_originalCS = String.Empty;
			m_originalVB = String.Empty;
			m_activated = false;
			m_activeLanguage = Language.CSharp;
			m_searchField = SearchField.Label;
			m_searchIndex = 0;
			m_topPosition = 0;
			m_currentPosition = 0;

			// temporary initialization
			m_codeCS = QuickStart.Global.DefaultCSharpCode;
			m_codeVB = QuickStart.Global.DefaultVBCode;
		}

		/// <summary>
		/// Copy this node content to a new proxy.
		/// </summary>
		public CodeTreeNodeProxy GetProxy()
		{
			CodeTreeNodeProxy proxy = new CodeTreeNodeProxy(this);
			// Every child must be a CodeTreeNode, or the cast in foreach throws.
			foreach (CodeTreeNode node in Nodes)
				proxy.ChildNodes.Add(node.GetProxy());
			return proxy;
		}

		/// <summary>
		/// Recurse the nodes restoring the background color.
		/// </summary>
		public void ResetBackColor()
		{
			// This requires the node to be attached to a TreeView, which is null otherwise.
			BackColor = TreeView.BackColor;
			foreach (CodeTreeNode child in Nodes)
				child.ResetBackColor();
		}

		/// <summary>
		/// Copy BackupCS and BackupVB back to, respectively, CodeCS and CodeVB of this instance.
		/// </summary>
		public void RestoreCode()
		{
			// While activated, the edited text lives in the box until DeactivateCode writes it
			// back, so a restore would be overwritten.
			if (m_activated)
				throw new ApplicationException("This node is activated. You must deactivate it first.");
			// Assigning through the setters keeps the icon in step with the restored code.
			CodeCS = m_originalCS;
			CodeVB = m_originalVB;
		}

		/// <summary>
		/// Copy CodeCS and CodeVB to, respectively, BackupCS and BackupVB of this instance.
		/// </summary>
		public void BackupCode()
		{
			if (m_activated)
				throw new ApplicationException("This node is activated. You must deactivate it first.");
			// The fields are read directly, so code not yet loaded from its link is backed up as
			// empty. AddToTreeView reads CodeCS and CodeVB first, which loads them.
			m_originalCS = m_codeCS;
			m_originalVB = m_codeVB;
		}

		/// <summary>
		/// Allow code to be modified in its provided RichTextBox based in the active language.
		/// </summary>
		public void ActivateCode(RichTextBox rtfBox, Language language)
		{
			// activation now
			if (m_activated)
				throw new ApplicationException("This node is already activated. You must deactivate it first.");
			m_activated = true;
			string codeText = language == Language.CSharp ? CodeCS : CodeVB;

			// update the box
			rtfBox.Visible = false;
			rtfBox.ReadOnly = false;
			rtfBox.ResetText();
			m_activeLanguage = language;
			// Text starting with "{" is taken as RTF. Anything else is loaded as plain text.
			if (codeText.StartsWith("{"))
				rtfBox.Rtf = codeText;
			else
				rtfBox.Text = codeText;
			rtfBox.Visible = rtfBox.Text.Length > 0;
		}

		/// <summary>
		/// Cancel the activation of the node updating code and restoring it if requested.
		/// </summary>
		public void DeactivateCode(RichTextBox rtfBox)
		{
			if (!m_activated)
				throw new ApplicationException("This node is not activated yet.");
			bool visible = rtfBox.Visible;
			if (visible)
			{
				// Records the character at the top-left corner, meaning the first visible one,
				// together with the caret position.
				m_topPosition = rtfBox.GetCharIndexFromPosition(new Point(1, 1));
				m_currentPosition = rtfBox.SelectionStart;
			}
			else
			{
				m_topPosition = 0;
				m_currentPosition = 0;
			}
			rtfBox.Visible = false;
			if (m_activeLanguage == Language.CSharp)
			{
				// An empty box is stored as an empty string rather than as RTF for an empty
				// document, so length checks still see no code.
				if (rtfBox.Text.Length == 0)
					m_codeCS = String.Empty;
				else
					m_codeCS = rtfBox.Rtf;
			}
			else
			{
				if (rtfBox.Text.Length == 0)
					m_codeVB = String.Empty;
				else
					m_codeVB = rtfBox.Rtf;
			}
			m_activated = false;
			rtfBox.Visible = visible;
		}

		/// <summary>
		/// Perform a search on this instance continuing from the node's last search field and index.
		/// </summary>
		public bool Search(string query, bool reset, ref SearchField fieldFound, ref int indexFound)
		{
			// restart from the first field if requested
			if (reset)
			{
				m_searchField = SearchField.Label;
				m_searchIndex = 0;
			}

			// search in each field in order
			do
			{
				// determine the next field while we can
				SearchField nextField = SearchField.Label;
				int index;
				string text = null;
				RichTextBox box = null;
				switch (m_searchField)
				{
					case SearchField.Label:
						// Only the field is lowercased, so the query must already be lowercase to
						// match without regard to case.
						text = Text.ToLower();
						nextField = SearchField.Description;
						break;
					case SearchField.Description:
						if (Description.StartsWith("{"))
						{
							// RTF is searched through a temporary box so indexes refer to the
							// visible text, not the markup.
							box = new RichTextBox();
							box.Rtf = Description;
						}
						else
							text = Description.ToLower();
						nextField = SearchField.CSharpCode;
						break;
					case SearchField.CSharpCode:
						if (CodeCS.StartsWith("{"))
						{
							box = new RichTextBox();
							box.Rtf = CodeCS;
						}
						else
							text = CodeCS.ToLower();
						nextField = SearchField.VisualBasicCode;
						break;
					case SearchField.VisualBasicCode:
						if (CodeVB.StartsWith("{"))
						{
							box = new RichTextBox();
							box.Rtf = CodeVB;
						}
						else
							text = CodeVB.ToLower();
						nextField = SearchField.Label;
						break;
				}

				// find it
				index = -1;
				if (box == null)
					index = text.IndexOf(query, m_searchIndex);
				else
				{
					const RichTextBoxFinds findFlags = RichTextBoxFinds.NoHighlight;
					index = box.Find(query, m_searchIndex, findFlags);
					box.Dispose();
				}
				if (index == -1)
				{
					m_searchField = nextField;
					m_searchIndex = 0;
				}
				else
				{
					fieldFound = m_searchField;
					indexFound = index;
					// Resuming one past the hit finds overlapping matches. For example, "aa" in
					// "aaa" is found at 0, then at 1.
					m_searchIndex = index + 1;
					return true;
				}
			} while (m_searchField != SearchField.Label);

			// no result
			return false;
		}

		private bool m_activated;
		private Language m_activeLanguage;
		private string m_codeCS;
		private string m_codeVB;
		private int m_currentPosition;
		private string m_cslink = "";
		private string m_description;
		private string m_descriptionLink = "";
		private string m_originalCS;
		private string m_originalVB;
		private SearchField m_searchField;
		private int m_searchIndex;
		private int m_topPosition;
		private string m_vblink = "";

		/// <summary>
		/// Reading the C# code, if not defined, is the same as getting the empty string.
		/// </summary>
		public string CodeCS
		{
			get
			{
				// Loading is attempted only while the field is empty and a link is set. A failed
				// read is ignored and retried on every later read.
				if (m_codeCS.Length <= 0 && m_cslink.Length > 0)
				{
					try
					{
						using (StreamReader sr = new StreamReader(m_cslink))
						{
							m_codeCS = sr.ReadToEnd();
						}
					}
					catch
					{
					}
				}
				return m_codeCS;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("CodeCS", "The code value cannot be null.");
				m_codeCS = value;
				// Image 1 marks a node with no code in either language, and image 0 marks one with
				// code. The other language is checked by its field, without loading it.
				if (m_codeCS.Length + m_codeVB.Length == 0)
				{
					ImageIndex = 1;
					SelectedImageIndex = 1;
				}
				else
				{
					ImageIndex = 0;
					SelectedImageIndex = 0;
				}
			}
		}

		/// <summary>
		/// Reading the Visual Basic code, if not defined, is the same as getting the empty string.
		/// </summary>
		public string CodeVB
		{
			get
			{
				if (m_codeVB.Length <= 0 && m_vblink.Length > 0)
				{
					try
					{
						using (StreamReader sr = new StreamReader(m_vblink))
						{
							m_codeVB = sr.ReadToEnd();
						}
					}
					catch
					{
					}
				}
				return m_codeVB;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("CodeVB", "The code value cannot be null.");
				m_codeVB = value;
				if (m_codeCS.Length + m_codeVB.Length == 0)
				{
					ImageIndex = 1;
					SelectedImageIndex = 1;
				}
				else
				{
					ImageIndex = 0;
					SelectedImageIndex = 0;
				}
			}
		}

		/// <summary>
		/// Reading the description, if not defined, is the same as getting the empty string.
		/// </summary>
		public string Description
		{
			get
			{
				if (m_description.Length <= 0 && m_descriptionLink.Length > 0)
				{
					try
					{
						using (StreamReader sr = new StreamReader(m_descriptionLink))
						{
							m_description = sr.ReadToEnd();
						}
					}
					catch
					{
					}
				}
				return m_description;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("Description", "The description value cannot be null.");
				m_description = value;
			}
		}

		public string DescriptionLink
		{
			get
			{
				return m_descriptionLink;
			}
			set
			{
				m_descriptionLink = value;
			}
		}
		
		public string CSLink
		{
			get
			{
				return m_cslink;
			}
			set
			{
				m_cslink = value;
			}
		}

		public string VBLink
		{
			get
			{
				return m_vblink;
			}
			set
			{
				m_vblink = value;
			}
		}
	}
}
