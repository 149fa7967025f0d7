/*
 * A control whose handle comes from a native constructor in the wrapper library, holding an item
 * collection and column settings. The column properties only store their values here; the item
 * collection is created on first read.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
    public class StyleBox : Control
    {
		private ScrollableControl hostControl;
		private StyleBoxItemCollection items;
		private int columnsNum;
		private int columnWidth;
		private int rowSpacing;
		private object ItemsSyncRoot = new Object();

		public StyleBox() 
		{
			Handle = UiWinCtor();
			SetID();
		}

		/// <summary>
		/// The second null test inside the lock stops two threads that both saw null from each
		/// creating a collection.
		/// </summary>
		public StyleBoxItemCollection Items 
		{ 
			get 
			{
				if (items == null) 
				{
					lock (ItemsSyncRoot) 
					{
						if (items == null) 
						{
							items = new StyleBoxItemCollection();
						}
					}
				}

				return items; 
			}
		}

		public int ColumnsNum
		{
			get
			{
				return this.columnsNum;
			}
			set
			{
				if(value != this.columnsNum)
				{
					this.columnsNum = value;
				}
			}
		}

		public int ColumnWidth
		{
			get
			{
				return this.columnWidth;
			}
			set
			{
				if(value != this.columnWidth)
				{
					this.columnWidth = value;
				}
			}
		}

		[DllImport("MZFCWrapper.dll", ExactSpelling = false)]
		private static extern IntPtr UiWinCtor();
    }
}
