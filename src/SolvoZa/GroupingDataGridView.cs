/*
 * A grid whose Up, Down, Enter and Tab keys step over group rows, meaning rows of type
 * DataGridViewGroupRow. ProcessDialogKey sends Tab to ProcessDataGridViewKey, which calls
 * MoveToPreviousRow or MoveToNextRow and falls back to the base grid when they return false. Those
 * methods walk the visible rows and move the current cell themselves, carrying the selected column
 * span along. From a normal row they move only onto group rows and leave the final step to the
 * base grid. From a group row they keep moving until a normal row is current.
 */
using System;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SolvoZa
{
	public class GroupingDataGridView : EsDataGridView
	{
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Tab and Shift+Tab are sent to the grid's own key handling, so they move between rows
			// instead of moving focus to another control.
			if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
			{
				return ProcessDataGridViewKey(new KeyEventArgs(keyData));
			}
			else
			{
				return base.ProcessDialogKey(keyData);
			}
		}

		/// <summary>
		/// Tab moves rows only from a group row or at the row's last visible column, and Shift+Tab
		/// likewise at the first. Enter acts like Down without Shift.
		/// </summary>
		protected override bool ProcessDataGridViewKey(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Tab:
					if (e.Shift)
					{
						if (MoveToPreviousRow(true, false))
							return true;
					}
					else
					{
						if (MoveToNextRow(true, false))
							return true;
					}
					break;
				case Keys.Up:
					if (MoveToPreviousRow(false, e.Shift))
						return true;
					break;
				case Keys.Down:
					if (MoveToNextRow(false, e.Shift))
						return true;
					break;
				case Keys.Enter:
					if (MoveToNextRow(false, false))
						return true;
					break;
			}
			return base.ProcessDataGridViewKey(e);
		}

		private bool IsGroup(int index)
		{
			if (index < 0 || index > RowCount)
				return false;

			return this.Rows[index] is DataGridViewGroupRow;
		}

		private bool IsGroup(DataGridViewRow row)
		{
			return row is DataGridViewGroupRow;
		}

		private int GetFirstColumn()
		{
			for (int i = 0; i < ColumnCount; i++)
				if (Columns[i].Visible)
					return i;
			return -1;
		}

		private int GetLastColumn()
		{
			for (int i = ColumnCount - 1; i >= 0; i--)
				if (Columns[i].Visible)
					return i;
			return -1;
		}

		/// <summary>
		/// Counts visible rows only, so it is no row index when rows are hidden.
		/// </summary>
		private int GetRowCount()
		{
			int result = 0;
			foreach (DataGridViewRow row in Rows)
				if (row.Visible)
					result++;
			return result;
		}

		private int GetSelectionLeft()
		{
			int left = int.MaxValue;
			foreach (DataGridViewCell cell in SelectedCells)
				left = Math.Min(cell.ColumnIndex, left);
			if (left == int.MaxValue)
				return -1;
			return left;
		}

		private int GetSelectionRight()
		{
			int right = int.MinValue;
			foreach (DataGridViewCell cell in SelectedCells)
				right = Math.Max(cell.ColumnIndex, right);
			if (right == int.MinValue)
				return -1;
			return right;
		}

		private bool MoveToPreviousRow(bool tab, bool select)
		{
			if (CurrentCell == null)
				return false;
			int column = tab ? GetLastColumn() : CurrentCell.ColumnIndex;
			if (column == -1)
				return false;
			bool isGroup = IsGroup(CurrentCell.OwningRow);
			int row = CurrentCell.RowIndex;
			// Up always enters the loop. Shift+Tab enters only from a group row, or from the first
			// visible column when the row above is a group; otherwise the base grid handles the
			// key.
			if (!tab || isGroup || (tab && !isGroup && CurrentCell.ColumnIndex == GetFirstColumn() && IsGroup(Rows.GetPreviousRow(row, DataGridViewElementStates.Visible))))
			{
				int left = GetSelectionLeft();
				int right = GetSelectionRight();
				int previous;
				// Hidden rows are stepped over.
				while (CurrentCell != null && (previous = Rows.GetPreviousRow(row, DataGridViewElementStates.Visible)) != -1)
				{
					// From a normal row the walk stops at the first normal row and lets the base
					// grid make that step.
					if (!isGroup && !IsGroup(previous))
						break;
					// With nothing selected, left and right are -1 and no cell is selected.
					for (int i = left, j = row; i >= 0 && i <= right;)
					{
						// For Shift+Up from one selected cell, selected is false, and XOR with
						// true gives true, so the old cell stays selected and the new one is
						// added. Moving back over cells selected in both rows gives false, so the
						// selection shrinks.
						bool selected = this[i, j].Selected && this[i, previous].Selected;
						selected = select ^ selected;
						selected |= select && SelectedCells.Count == 1;
						SetSelectedCellCore(i, j, selected);
						SetSelectedCellCore(i, previous, true);
						i++;
					}
					row = previous;
					SetCurrentCellAddressCore(column, row, false, false, false);
					if (!CurrentCell.Displayed)
						FirstDisplayedScrollingRowIndex = row;
					// From a group row the walk ends as soon as a normal row is current, reporting
					// the key as handled. With no further visible row it returns false.
					if (isGroup && !IsGroup(CurrentCell.OwningRow))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Mirrors MoveToPreviousRow: Tab enters only at the last visible column, and the cell
		/// lands in the first visible column.
		/// </summary>
		private bool MoveToNextRow(bool tab, bool select)
		{
			if (CurrentCell == null)
				return false;
			int column = tab ? GetFirstColumn() : CurrentCell.ColumnIndex;
			if (column == -1)
				return false;
			bool isGroup = IsGroup(CurrentCell.OwningRow);
			int row = CurrentCell.RowIndex;
			if (!tab || isGroup || (tab && !isGroup && CurrentCell.ColumnIndex == GetLastColumn()))
			{
				int left = GetSelectionLeft();
				int right = GetSelectionRight();
				int next;
				while (CurrentCell != null && (next = Rows.GetNextRow(row, DataGridViewElementStates.Visible)) != -1)
				{
					if (!isGroup && !IsGroup(next))
						break;
					for (int i = left, j = row; i >= 0 && i <= right;)
					{
						bool selected = this[i, j].Selected && this[i, next].Selected;
						selected = select ^ selected;
						selected |= select && SelectedCells.Count == 1;
						SetSelectedCellCore(i, j, selected);
						SetSelectedCellCore(i, next, true);
						i++;
					}
					row = next;
					SetCurrentCellAddressCore(column, row, false, false, false);
					if (!CurrentCell.Displayed)
						FirstDisplayedScrollingRowIndex = row;
					if (isGroup && !IsGroup(CurrentCell.OwningRow))
						return true;
				}
			}
			return false;
		}
	}
}
