using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace QuickStart
{
	/// <summary>
	/// Class that implements a Console-like Output directed to a ListBox.
	/// </summary>
	public class ListTextWriter : TextWriter
	{
		#region Construction

		/// <summary>
		/// Creates an instance   of the ListTextWriter class.
		/// </summary>
		public ListTextWriter(ListBox list)
		{
			m_listBox = null;
			m_listView = null;
			m_cache = new StringBuilder();
			m_disposed = false;
			if (list == null)
				throw new ArgumentNullException("list");
			m_listBox = list;
		}

		/// <summary>
		/// Creates an instance   of the ListTextWriter class.
		/// </summary>
		public ListTextWriter(ListView list)
		{
			m_listBox = null;
			m_listView = null;
			m_cache = new StringBuilder();
			m_disposed = false;
			if (list == null)
				throw new ArgumentNullException("list");
			m_listView = list;
		}

		/// <summary>
		/// Chain disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				// release the lists
				m_listBox = null;
				m_listView = null;

				// clean the state.
				m_cache = null;
				base.Dispose (disposing);

				// the instance has been destroyed.
				m_disposed = true;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Append a char to the cache.
		/// </summary>
		void CacheChar(char value)
		{
			m_cache.Append(value);
		}

		/// <summary>
		/// Write the cache to the listbox.
		/// </summary>
		void WriteToList()
		{
			if (m_listBox != null)
			{
				int index = m_listBox.Items.Add(m_cache.ToString());
				m_listBox.SelectedIndex = index;
				m_listBox.Refresh();
			}
			else
			{
				m_listView.Items.Add(m_cache.ToString()).EnsureVisible();
				m_listView.Refresh();
			}
			// Pending window messages run between lines, so output appears while the caller keeps
			// the UI thread busy.
			Application.DoEvents();
			// A new builder starts the next line.
			m_cache = new StringBuilder();
		}

		#endregion

		#region TextWriter implementation

		/// <summary>
		/// See TextWriter.Encoding.
		/// </summary>
		public override Encoding Encoding
		{
			get { return Encoding.Unicode; }
		}

		/// <summary>
		/// See TextWriter.Flush.
		/// </summary>
		public override void Flush()
		{
			// Only a partial line is written here, so a Flush after WriteLine adds no empty item.
			if (m_cache.Length > 0)
				WriteToList();
		}

		/// <summary>
		/// Send a character to the listbox or flush the cache.
		/// </summary>
		public override void Write(char value)
		{
			// '\n' ends the line. Even an empty cache becomes an item, so WriteLine() shows a
			// blank row.
			if (value == '\n')
			{
				WriteToList();
				return;
			}
			// '\r' is dropped, so "\r\n" yields exactly one item.
			if (value != '\r')
			{
				CacheChar(value);
			}
		}

		#endregion

		#region Instance data

		private System.Text.StringBuilder m_cache;
		private bool m_disposed;
		private ListBox m_listBox;
		private ListView m_listView;

		#endregion
	}
}
