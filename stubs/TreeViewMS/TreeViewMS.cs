// Replacement of the TreeViewMS control: a TreeView whose nodes can be selected several at a
// time. A click selects one node; with MultiSelect on, Ctrl+click adds or removes a node and
// Shift+click selects the run of nodes from the last node clicked to this one.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TreeViewMS
{
  public class TreeViewMS : System.Windows.Forms.TreeView
  {
    private bool m_multiSelect = true;
    private ArrayList m_selectedNodes = new ArrayList();
    private TreeNode m_lastNode;

    public bool MultiSelect
    {
      get { return m_multiSelect; }
      set { m_multiSelect = value; }
    }

    /// <summary>
    /// The selected nodes, in the order that they were selected.
    /// </summary>
    public ArrayList SelectedNodes
    {
      get { return m_selectedNodes; }
      set
      {
        PaintSelection(false);
        m_selectedNodes = value == null ? new ArrayList() : value;
        PaintSelection(true);
      }
    }

    /// <summary>
    /// Clears the selection and removes all nodes.
    /// </summary>
    public void ClearSelectionAndNodes()
    {
      SelectedNodes = new ArrayList();
      m_lastNode = null;
      SelectedNode = null;
      Nodes.Clear();
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
      if (e.Node != null)
        Select(e.Node, m_multiSelect ? Control.ModifierKeys : Keys.None);
      base.OnAfterSelect(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      // A click on the node that is already the current one raises no AfterSelect.
      TreeNode node = GetNodeAt(e.X, e.Y);
      Keys keys = m_multiSelect ? Control.ModifierKeys : Keys.None;
      if (node != null && node == SelectedNode && keys != Keys.None)
        Select(node, keys);
      base.OnMouseDown(e);
    }

    private void Select(TreeNode node, Keys keys)
    {
      ArrayList selection = new ArrayList();
      if ((keys & Keys.Control) != 0)
      {
        selection.AddRange(m_selectedNodes);
        if (selection.Contains(node))
          selection.Remove(node);
        else
          selection.Add(node);
        m_lastNode = node;
      }
      else if ((keys & Keys.Shift) != 0 && m_lastNode != null && m_lastNode.TreeView == this)
      {
        // Walk the visible nodes from the upper of the two to the lower.
        bool down = m_lastNode.Bounds.Top <= node.Bounds.Top;
        TreeNode from = down ? m_lastNode : node;
        TreeNode to = down ? node : m_lastNode;
        for (TreeNode n = from; n != null; n = n.NextVisibleNode)
        {
          selection.Add(n);
          if (n == to)
            break;
        }
      }
      else
      {
        selection.Add(node);
        m_lastNode = node;
      }
      SelectedNodes = selection;
    }

    private void PaintSelection(bool selected)
    {
      foreach (TreeNode node in m_selectedNodes)
      {
        node.BackColor = selected ? SystemColors.Highlight : Color.Empty;
        node.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
      }
    }
  }
}
