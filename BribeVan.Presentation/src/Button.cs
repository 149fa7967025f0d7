/*
 * Wraps a native push button behind a managed control. The constructor creates the native object
 * with the inherited mouse callbacks, then sets its ID, default size and text. The mode, type and
 * state properties each read and write the native object through Handle on every access, with
 * nothing cached on the managed side. A native command routed to the button becomes Click, and in
 * Hold mode StateChanged comes first.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BribeVan.Presentation
{
	public class Button : Control
	{
		public const int WIDTH  = 220;
		public const int HEIGHT = 100;
		
		#region Events
		
		public class StateEventArgs : EventArgs
		{
            /// <summary>
            /// Carries the button state that was read at the moment the event was raised.
            /// </summary>
            public StateEventArgs(Button.State state)
			{
				State = state;
			}

			public Button.State State { get; private set; }
		}
		
		public event EventHandler Click;
		public event EventHandler<StateEventArgs> StateChanged;
		
		#endregion
		
		#region Ctor
		
		public Button()
			: this(string.Empty)
		{		
		}
		
		public Button(string text)
		{
			// The native object is created first because every native-backed member of this class
			// passes Handle.
			Handle = UiButtonWrapperCtor(LButtonDbClkDelegate, LButtonDownDelegate, LButtonUpDelegate, MouseMoveDelegate);
			SetID();
			
			Size = new System.Drawing.Size(WIDTH, HEIGHT);
			Text = text;
		}
		
		#endregion	

		#region WnProcs
		
		/// <summary>
		/// Any command routed to this button raises Click, whatever wParam and lParam hold.
		/// </summary>
		internal override void OnMzCommand(uint wParam, uint lParam)
		{
			OnClick(EventArgs.Empty);
		}

		protected override void OnLButtonUp(MouseEventArgs e)
		{
			base.OnLButtonUp(e);
		}

		#endregion
		
		#region Methods
		
		/// <summary>
		/// In Hold mode the new toggle state is read back from the native button and reported
		/// before Click. For example, a tap that leaves native state 1 fires StateChanged with
		/// State.Pressed and then fires Click.
		/// </summary>
		protected virtual void OnClick(EventArgs e)
		{
			if (ButtonMode == Mode.Hold)
			{        
				OnStateChanged((State)UiButtonWrapperGetState(Handle));
			}

			if (Click != null)
			{
				Click(this, e);
			}
		}

		protected virtual void OnStateChanged(State state)
		{
			if (StateChanged != null)
			{
				StateChanged(this, new StateEventArgs(state));
			}
		}
		
		#endregion

#region Properties
		#region ButtonMode
				
		/// <summary>
		/// A value the native side returns that no Mode member names is still cast and comes back
		/// as an unnamed enum value.
		/// </summary>
		public Mode ButtonMode
		{
			get
			{
				return (Mode)UiButtonWrapperGetButtonMode(Handle);
			}
			set
			{
				UiButtonWrapperSetButtonMode(Handle, (int)value);
			}
		}
		
		#endregion
		
		#region ButtonType
		public Type ButtonType
		{
			get
			{
                return (Type)UiButtonWrapperGetButtonType(Handle);
			}
			set
			{
				UiButtonWrapperSetButtonType(Handle, (int)value);
			}
		}
		
		#endregion
		
		#region ButtonState
		
		public State ButtonState
		{
			get
			{
				return (State)UiButtonWrapperGetState(Handle);
			}
			set
			{
				UiButtonWrapperSetState(Handle, (int)value);
			}
		}
		
		#endregion
		
	
		#endregion
		
#region Native
		
		public enum Mode : int
		{
            Normal  = 0,
			Hold = 1
		}
		
		/// <summary>
		/// Off and On are aliases sharing the values 0 and 1 with Normal and Pressed, so a
		/// Hold-mode toggle reads as either pair.
		/// </summary>
		public enum State : int
		{
            Normal = 0,
            Pressed = 1,
			Off = Normal,
			On = Pressed
		}
		
		public enum Type : int
		{
			Default     = 1,
			Select       = 12,
			Switch       = 11,			
			Green        = 5,
			LineTopBottom        = 263
		}

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiButtonWrapperCtor(
            MouseEventFunc onLButtonDblClk, 
            MouseEventFunc onLButtonDown, 
            MouseEventFunc onLButtonUp, 
            MouseEventFunc onMouseMove);
		
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonWrapperSetButtonType(IntPtr pObj, int nType);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonWrapperGetButtonType(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonWrapperSetButtonMode(IntPtr pObj, int nMode);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonWrapperGetButtonMode(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiButtonWrapperSetState(IntPtr pObj, int nState);

        [DllImport("MZFCWrapper.dll")]
        private static extern int UiButtonWrapperGetState(IntPtr pObj);


#endregion

	}
}
