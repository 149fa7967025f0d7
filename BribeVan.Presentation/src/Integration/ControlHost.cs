using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BribeVan.Drawing;

namespace BribeVan.Presentation.Integration
{
	/// <summary>
	/// Integrate the Windows Forms Control
	/// </summary>
	public class ControlHost : Control
	{
		#region Fields

		private System.Windows.Forms.Control child = null;
		private System.Windows.Forms.Panel hostContainer;

		#endregion

		#region Events
		public event ChildChangedEventHandler ChildChanged;
		#endregion

		#region Properties
		
		/// <summary>
		/// Get or set the Windows Forms Control which will be integrated.
		/// </summary>
		public System.Windows.Forms.Control Child
		{
			get
			{
				return child;
			}
			set
			{
				if (value != child)
				{
					System.Windows.Forms.Control oldChild = child;

					// The field is updated before the event is raised, so handlers read the new
					// Child while the event arguments carry the old one. Assigning the same
					// control again raises nothing.
					child = value;
					OnChildChanged(new ChildChangedEventArgs(oldChild));
				}
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BribeVan.Presentation.Integration.ControlHost"/> class.
		/// </summary>
		public ControlHost()
		{
			// A plain native window serves as the host. Handle must exist before SetID.
			Handle = UiWinCtor();
			SetID();
			this.hostContainer = new System.Windows.Forms.Panel();
			this.hostContainer.BackColor = System.Drawing.Color.Yellow;
		}

		void ResetChild()
		{
			// The container is emptied on every layout pass, so a previous child is detached
			// before the current one is placed.
			hostContainer.Controls.Clear();
			if (child == null)
			{
				// With no child, the container is only hidden; nothing is disposed.
				hostContainer.Hide();
				return;
			}

			switch (child.Dock)
			{
				case System.Windows.Forms.DockStyle.Fill:
					{
						// For Fill, the container takes the host's full bounds and the child takes
						// the full content area.
						hostContainer.Location = new System.Drawing.Point(this.X, this.Y);
						hostContainer.Size = new System.Drawing.Size(this.Width, this.Height);
						child.Location = new System.Drawing.Point(0, 0);
						child.Size = new System.Drawing.Size(this.ContentWidth, this.ContentHeight);
						break;
					}
				case System.Windows.Forms.DockStyle.Bottom:
					{
						// For Bottom, the container is placed so that its bottom edge meets the
						// host's bottom edge. For example, with Y 0, Height 200 and a child 50
						// tall, the container starts at 150.
						child.Location = new System.Drawing.Point(0, this.ContentHeight);
						child.Size = new System.Drawing.Size(this.ContentWidth, Math.Min(this.ContentHeight, child.Height));
						hostContainer.Location = new System.Drawing.Point(this.X, this.Y + this.Height - child.Height);
						// The extra pixel on child sizes is capped by the host size, so the
						// container never grows past the host.
						hostContainer.Size = new System.Drawing.Size(this.Width, Math.Min(this.Height, child.Height + 1));
						break;
					}
				case System.Windows.Forms.DockStyle.Left:
					{
						child.Location = new System.Drawing.Point(0, 0);
						child.Size = new System.Drawing.Size(Math.Min(this.ContentWidth, child.Width), this.ContentHeight);
						hostContainer.Location = new System.Drawing.Point(this.X, this.Y);
						hostContainer.Size = new System.Drawing.Size(Math.Min(this.Width, child.Width + 1), this.Height);
						break;
					}
				case System.Windows.Forms.DockStyle.Right:
					{
						child.Location = new System.Drawing.Point(0, 0);
						child.Size = new System.Drawing.Size(Math.Min(this.ContentWidth, child.Width), this.ContentHeight);
						// For Right, the container ends at the host's right edge. With X 0, Width
						// 240 and a child 60 wide, X is 179.
						hostContainer.Location = new System.Drawing.Point(this.X + this.Width - child.Width - 1, this.Y);
						hostContainer.Size = new System.Drawing.Size(Math.Min(this.Width, child.Width + 1), this.Height);
						break;
					}
				case System.Windows.Forms.DockStyle.Top:
					{
						child.Location = new System.Drawing.Point(0, 0);
						child.Size = new System.Drawing.Size(this.ContentWidth, Math.Min(this.ContentHeight, child.Height));
						hostContainer.Location = new System.Drawing.Point(this.X, this.Y);
						hostContainer.Size = new System.Drawing.Size(this.Width, Math.Min(this.Height, child.Height + 1));
						break;
					}
				default:
					{
						child.Location = new System.Drawing.Point(0, 0);
						// Any other dock style keeps the child's own size, capped by the content
						// area, and anchors it at the top-left.
						child.Size = new System.Drawing.Size(Math.Min(this.ContentWidth, child.Width), Math.Min(child.Height, this.ContentHeight));
						hostContainer.Location = new System.Drawing.Point(this.X, this.Y);
						hostContainer.Size = new System.Drawing.Size(Math.Min(this.Width, child.Width + 1), Math.Min(this.Height, child.Height + 1));
						break;
					}
			}
			hostContainer.Controls.Add(child);
			// The native reparenting runs only once the owner form exists and has a handle. Until
			// then, the container is laid out but stays hidden.
			if (OwnerForm != null && OwnerForm.IsHandleCreated && hostContainer.Handle != IntPtr.Zero)
			{
				// The container is reparented under the owner form's native window, so the desktop
				// control is drawn inside that window.
				NativeMethods.SetParent(hostContainer.Handle, OwnerForm.HWnd);
				NativeMethods.SetWindowPos(hostContainer.Handle, new IntPtr(0), hostContainer.Location, hostContainer.Size);
				hostContainer.Show();
				// The container's handle was made above, before it was shown, so its children's
				// windows are made here.
				hostContainer.CreateControl();
			}
		}

		/// <summary>
		/// Raises the ParentChanged event.
		/// </summary>
		/// <param name="e">A <see cref="BribeVan.Presentation.Integration.ParentChangedEventArgs"/> that contains the event arguments.</param>
		protected override void OnParentChanged(ParentChangedEventArgs e)
		{
			// Layout is redone on every parent, location and size change, before the base event is
			// raised.
			ResetChild();

			base.OnParentChanged(e);
		}

		/// <summary>
		/// Raises the LocationChanged event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected override void OnLocationChanged(EventArgs e)
		{
			ResetChild();

			base.OnLocationChanged(e);
		}

		/// <summary>
		/// Raises the SizeChanged event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			ResetChild();

			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Raises the ChildChanged event.
		/// </summary>
		/// <param name="e">A <see cref="BribeVan.Presentation.Integration.ChildChangedEventArgs"/> that contains the event arguments.</param>
		protected virtual void OnChildChanged(ChildChangedEventArgs e)
		{
			if (this.ChildChanged != null)
			{
				this.ChildChanged(this, e);
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="BribeVan.Presentation.Integration.ControlHost"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// The child and its container are disposed together with the host.
				if (Child != null)
				{
					Child.Dispose();
				}
				hostContainer.Dispose();
				base.Dispose(disposing);
			}
			catch (Exception)
			{ 
			
			}
			
		}

		#region 调用动态链接库

		#region Constructions and Destructions

		/// <summary>
		/// UiWin * UiWinCtor()
		/// </summary>
		[DllImport("MZFCWrapper.dll", EntryPoint = "UiWinCtor")]
		private static extern IntPtr UiWinCtor();
		#endregion
		#endregion
	}
}
