using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SolutionManager
{
	/// <summary>
	/// Draws, on the picture box between the two trees, a line from a business object's node to
	/// each source table node mapped onto it, and a numbered label beside each of those nodes.
	/// </summary>
	public class DrawLine
	{
		private readonly PictureBox m_Canvas;
		private readonly TreeNode m_ObjNode;
		private readonly ArrayList m_SrcNodes = new ArrayList();
		private readonly ArrayList m_Labels = new ArrayList();
		private TreeNode m_SrcNode;

		public DrawLine(PictureBox canvas, TreeNode objNode)
		{
			m_Canvas = canvas;
			m_ObjNode = objNode;
		}

		/// <summary>
		/// The source table node that the next SetLine joins or parts.
		/// </summary>
		public TreeNode SrcNode
		{
			set { m_SrcNode = value; }
		}

		/// <summary>
		/// A checked source node gets its line, an unchecked one loses it.
		/// </summary>
		public void SetLine()
		{
			if (m_SrcNode.Checked)
			{
				if (!m_SrcNodes.Contains(m_SrcNode))
					m_SrcNodes.Add(m_SrcNode);
			}
			else
				m_SrcNodes.Remove(m_SrcNode);
			Draw();
		}

		public void ClearLine()
		{
			m_SrcNodes.Clear();
			Draw();
		}

		/// <summary>
		/// The numbered labels, one beside each mapped source node.
		/// </summary>
		public ArrayList LabelList
		{
			get { return m_Labels; }
		}

		/// <summary>
		/// The source nodes that lines are drawn to.
		/// </summary>
		public ArrayList PicList
		{
			get { return m_SrcNodes; }
		}

		private void Draw()
		{
			foreach (Label label in m_Labels)
			{
				m_Canvas.Controls.Remove(label);
				label.Dispose();
			}
			m_Labels.Clear();
			Bitmap image = new Bitmap(Math.Max(1, m_Canvas.Width), Math.Max(1, m_Canvas.Height));
			using (Graphics g = Graphics.FromImage(image))
			{
				int objY = m_ObjNode.Bounds.Top + m_ObjNode.Bounds.Height / 2;
				for (int i = 0; i < m_SrcNodes.Count; i++)
				{
					TreeNode node = (TreeNode)m_SrcNodes[i];
					int srcY = node.Bounds.Top + node.Bounds.Height / 2;
					g.DrawLine(Pens.Blue, 0, objY, image.Width - 1, srcY);
					Label label = new Label();
					label.AutoSize = true;
					label.Text = (i + 1).ToString();
					label.Location = new Point(image.Width - 14, srcY - 6);
					m_Canvas.Controls.Add(label);
					m_Labels.Add(label);
				}
			}
			if (m_Canvas.Image != null)
				m_Canvas.Image.Dispose();
			m_Canvas.Image = image;
		}
	}
}
