/*
 * Event data that hands handlers the clicked grid menu item; the item is set once in the
 * constructor and only readable afterwards.
 */
using System;
namespace BribeVan.Presentation
{
	public class GridMenuItemClickedEventArgs : EventArgs
	{
		private GridMenuItem clickedItem;
		public GridMenuItem Item
		{
			get
			{
				return this.clickedItem;
			}
		}
		public GridMenuItemClickedEventArgs(GridMenuItem clickedItem)
		{
			this.clickedItem = clickedItem;
		}
	}
}
