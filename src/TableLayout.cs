/*
 * Derives a shared grid from the screen width: eight square columns, two panel sizes inset from a
 * cell, and the vertical centre of the bottom row.
 */
using UnityEngine;

public class TableLayout {
	
	public const int kColumnCount = 8;
	
	private static int column_width;
	private static int column_height;
	private static int bottom_row_cy;
	
	// Normal toggle button panel size
	private static Vector2 normal_toggle_panel_size;
	
	// Small page button panel size
	private static Vector2 small_toggle_panel_size;
	
	/// <summary>
	/// Runs once, on first use of the type, so every value reflects the screen size at that moment
	/// and is never recomputed.
	/// </summary>
	static TableLayout() {
		
		column_width = column_height = Screen.width / kColumnCount;
		
		normal_toggle_panel_size = new Vector2(column_width - 6, column_height - 6);
		small_toggle_panel_size = new Vector2(column_width - 18, column_height - 18);
		// Bottom-row centre is the height minus half a cell. For example, a height of 768 and a
		// cell of 128 give 704.
		bottom_row_cy = Screen.height - column_height + column_height/2;
	}
	
	public static int ColumnWidth {
		get { return column_width; }
	}
	
	public static int ColumnHeight {
		get { return column_height; }
	}
	
	public static int BottomRowCenterY {
		get { return bottom_row_cy; }
	}
	
	public static Vector2 NormalTogglePanelSize {
		
		get { return normal_toggle_panel_size; }
	}
	
	public static Vector2 SmallTogglePanelSize {
		
		get { return small_toggle_panel_size; }
	}
}
