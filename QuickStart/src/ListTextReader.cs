using System;
using System.Collections;
using System.IO;
using System.Media;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace QuickStart
{
	/// <summary>
	/// Class that implements a Console-like Input read from a ListBox or a ListView.
	/// </summary>
	public class ListTextReader : TextReader
	{
		#region Construction

		/// <summary>
		/// Creates an instance   of the ListTextReader class.
		/// </summary>
		public ListTextReader(ListBox list)
		{
			m_listBox = null;
			m_listView = null;
			m_listIndex = -1;
			m_stream = new MemoryStream();
			m_reader = null;
			m_writer = null;
			m_fullLines = new ArrayList();
			m_lastLine = new StringBuilder();
			m_disposed = false;
			m_lock = new object();

			// define the event handler for keyboard input
			if (list == null)
				throw new ArgumentNullException("list");
			// The reader and writer share one stream and both use UTF-16, so the reader decodes
			// exactly what the key handler wrote. The stream position is shared too, which is why
			// every write saves and restores it.
			m_reader = new StreamReader(m_stream, System.Text.Encoding.Unicode);
			m_writer = new StreamWriter(m_stream, System.Text.Encoding.Unicode);
			m_listBox = list;
			m_listBox.KeyPress += new KeyPressEventHandler(OnKeyPress);
		}

		/// <summary>
		/// Creates an instance   of the ListTextReader class.
		/// </summary>
		public ListTextReader(ListView list)
		{
			m_listBox = null;
			m_listView = null;
			m_listIndex = -1;
			m_stream = new MemoryStream();
			m_reader = null;
			m_writer = null;
			m_fullLines = new ArrayList();
			m_lastLine = new StringBuilder();
			m_disposed = false;
			m_lock = new object();

			// define the event handler for keyboard input
			if (list == null)
				throw new ArgumentNullException("list");
			m_reader = new StreamReader(m_stream, System.Text.Encoding.Unicode);
			m_writer = new StreamWriter(m_stream, System.Text.Encoding.Unicode);
			m_listView = list;
			m_listView.KeyPress += new KeyPressEventHandler(OnKeyPress);
		}

		/// <summary>
		/// Chain disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				// dispose of managed resources
				if (disposing)
				{
					m_reader.Close();
					// Closing the reader also closes the shared stream, so closing the writer
					// afterwards can fail. That failure is ignored.
					try { m_writer.Close(); }
					catch { }
				}

				// dispose of unmanaged resources
				if (m_listBox != null)
				{
					// Removing a newly created delegate works because delegates compare equal by
					// target and method.
					m_listBox.KeyPress -= new KeyPressEventHandler(OnKeyPress);
					m_listBox = null;
				}
				if (m_listView != null)
				{
					m_listView.KeyPress -= new KeyPressEventHandler(OnKeyPress);
					m_listView = null;
				}

				// clean the state.
				m_reader = null;
				m_writer = null;
				m_stream = null;
				base.Dispose (disposing);

				// the instance has been destroyed.
				m_disposed = true;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Receive a keyboard event.
		/// </summary>
		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			long pos;

			// enter key
			if (e.KeyChar == '\r')
			{
				// Read may poll the stream from another thread, so position changes and appends
				// must not interleave.
				lock (m_lock)
				{
					// save the cursor position
					pos = m_stream.Position;

					// append the new line at the end
					m_stream.Seek (0, SeekOrigin.End);
					// Enter is stored as a single '\n', which the base ReadLine treats as the end
					// of the line.
					m_writer.Write("\n");
					m_writer.Flush();

					// restore the cursor position
					m_stream.Position = pos;
				}
				e.Handled = true;
				return;
			}

			// accept actual content: tabs, backspaces and printable keys
			if (e.KeyChar == '\t' || e.KeyChar == '\b' || e.KeyChar >= ' ')
			{
				lock (m_lock)
				{
					// save the cursor position
					pos = m_stream.Position;

					// append the new char at the end
					m_stream.Seek (0, SeekOrigin.End);
					m_writer.Write(e.KeyChar);
					m_writer.Flush();

					// restore the cursor position
					m_stream.Position = pos;
				}
				e.Handled = true;
			}
		}

		#endregion

		#region TextReader implementation

		/// <summary>
		/// See TextReader.Peek.
		/// </summary>
		public override int Peek()
		{
			return m_reader.Peek();
		}

		/// <summary>
		/// See TextReader.Read.
		/// </summary>
		public override int Read()
		{
			// initialize
			bool sleeper = !(m_listBox == null ?
				m_listView.FindForm().InvokeRequired : m_listBox.FindForm().InvokeRequired);

			// read or sleep
			while (true)
			{
				lock(m_lock)
				{
					// read a character, also one that the reader has buffered already when
					// several keys came in at once
					if (m_stream.Position < m_stream.Length || m_reader.Peek() != -1)
					{
						// read a character
						int readVal = m_reader.Read();
						if (readVal == -1)
							return -1;
						char readChar = (char)readVal;

						// append the read char to the last line, on the thread that owns the list;
						// the locals keep the echo right after ReadLine ends or the reader is disposed
						ListBox listBox = m_listBox;
						ListView listView = m_listView;
						int listIndex = m_listIndex;
						MethodInvoker echo = delegate
						{
							if (listIndex == -1)
							{
								// the read occurs outside of ReadLine
								string line = "Key pressed: " + readChar.ToString();
								if (listBox != null)
									listBox.Items.Add(line);
								else
								{
									ListViewItem item = listView.Items.Add(line);
									item.EnsureVisible();
								}
							}
							else
							{
								// the read occurs within ReadLine
								if (listBox != null)
								{
									// The character is echoed onto the "Input: " item that ReadLine
									// created.
									listBox.Items[listIndex] = listBox.Items[listIndex].ToString() + readChar.ToString();
									listBox.SelectedIndex = listIndex;
								}
								else
								{
									ListViewItem item = listView.Items[listIndex];
									item.Text = item.Text + readChar.ToString();
									item.EnsureVisible();
									item.Selected = true;
								}
							}
						};
						// BeginInvoke does not wait, so the list's thread may take the lock in
						// OnKeyPress meanwhile
						if (sleeper)
							echo();
						else
							(listBox != null ? (Control)listBox : listView).BeginInvoke(echo);
						return readVal;
					}
				}

				// wait
				if (sleeper)
				{
					Thread.Sleep (100);
					// This lets the KeyPress handler run while Read blocks the UI thread.
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// See TextReader.ReadLine.
		/// </summary>
		public override string ReadLine()
		{
			// append the line "Input: ", on the thread that owns the list, whose index Read needs
			Control list = m_listBox != null ? (Control)m_listBox : m_listView;
			MethodInvoker prompt = delegate
			{
				if (m_listBox != null)
				{
					// The prompt item's index is recorded so that Read appends echoed characters to
					// it.
					m_listIndex = m_listBox.Items.Add("Input: ");
					m_listBox.SelectedIndex = m_listIndex;
				}
				else
				{
					ListViewItem item = m_listView.Items.Add("Input: ");
					item.EnsureVisible();
					item.Selected = true;
					m_listIndex = item.Index;
				}
			};
			if (list.InvokeRequired)
				list.Invoke(prompt);
			else
				prompt();

			// do the reading
			string line;
			// The base ReadLine calls Read once per character. The finally block clears the index
			// even when reading throws, so later Read calls add their own items.
			try { line = base.ReadLine(); }
			finally
			{
				m_listIndex = -1;
				MethodInvoker unselect = delegate
				{
					if (m_listBox != null)
						m_listBox.SelectedIndex = -1;
					else
						m_listView.SelectedItems.Clear();
				};
				if (list.InvokeRequired)
					list.Invoke(unselect);
				else
					unselect();
			}

			// ok
			return line;
		}

		#endregion

		#region Instance data

		private bool m_disposed;
		private ArrayList m_fullLines;
		private StringBuilder m_lastLine;
		private ListBox m_listBox;
		private int m_listIndex;
		private ListView m_listView;
		private object m_lock;
		private StreamReader m_reader;
		private MemoryStream m_stream;
		private StreamWriter m_writer;

		#endregion
	}
}
