using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace QuickStart
{
	/// <summary>
	/// The root element is NodeGroup, and each root proxy is written as a RootNodes element.
	/// </summary>
	[XmlRoot( "NodeGroup" )]
	public class CodeTreeNodeGroupProxy
	{
		/// <summary>
		/// Constructs an empty instance.
		/// </summary>
		public CodeTreeNodeGroupProxy()
		{
			m_childs = new ArrayList();
		}

		/// <summary>
		/// Gets the first-level nodes collection.
		/// </summary>
		[XmlElement(Type=typeof(CodeTreeNodeProxy))]
		public ArrayList RootNodes
		{
			get
			{
				return m_childs;
			}
		}

		private ArrayList m_childs;
	}
}
