/*
 * Wraps a native toolbar docked at the bottom of the screen. The constructor creates the native
 * object and spans the full client width. Text, middle and icon button setters pick the native
 * call by button index and ignore indices they do not handle. Image wrappers become raw handles,
 * with null sent as IntPtr.Zero. Native commands come back through OnMzCommand as ButtonClick
 * carrying the index taken from lParam.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using BribeVan.Drawing;

namespace BribeVan.Presentation
{
	public class ToolBar : Control
	{
        public const int HEIGHT = 70;
		public class ButtonEventArgs : EventArgs
		{
			public ButtonEventArgs(ToolBarButtonIndex index)
			{
				Index = index;
			}

			public ToolBarButtonIndex Index { get; private set; }
		}
		
		public event EventHandler<ButtonEventArgs> ButtonClick;
        
        #region Ctor
        
        public ToolBar()
        {
            Handle = UiToolBarProCtor();
            SetID();
			
			// The bar sits 2 pixels above the client bottom. With a client height of 720, y = 720
			// - 70 - 2 = 648, so the bar covers rows 648 to 717.
			Location = new System.Drawing.Point(0, Screen.ClientHeight - HEIGHT - 2);
			Size     = new System.Drawing.Size(Screen.ClientWidth, HEIGHT);
        }
        
        #endregion
		
		/// <summary>
		/// The native side stores the colour as a uint RGB value. MzDrawHelper converts it to a
		/// Color when read and back to RGB when set.
		/// </summary>
		public Color DisabledTextColor 
		{
			get
			{
                uint clr = UiToolBarProGetDisableTextColor(Handle);
                return MzDrawHelper.ConvertRgbToColor((int)clr);
			}
			set
			{
                uint clr = (uint)MzDrawHelper.GetRGB(value);
                UiToolBarProSetDisableTextColor(Handle, clr);
			}
		}
		
		public void EnableButton(ToolBarButtonIndex index, bool enabled)
		{
            UiToolBarProEnableButton(Handle, index, enabled);
		}

        
        public void EnableSeparateLine(int index, bool enabled)
        {
            UiToolBarProEnableSeparateLine(Handle, index, enabled);
        }
		
		/// <summary>
		/// Left and right text buttons go straight to the native SetButton call. The middle one is
		/// routed through SetMiddleButton with all three images null. Any other index does nothing.
		/// </summary>
		public void SetTextButton(ToolBarButtonIndex index, bool isShow, bool isEnabled, string text)
		{
			switch (index)
			{
				case ToolBarButtonIndex.LeftTextButton:
				case ToolBarButtonIndex.RightTextButton:
				UiToolBarProSetButton(Handle, index, isShow, isEnabled, text);
				break;
				case ToolBarButtonIndex.MiddleTextButton:
				SetMiddleButton(isShow, isEnabled, text, null, null, null);
				break;
			}
		}
		
        /// <summary>
        /// Each missing image is passed as IntPtr.Zero, so callers may supply any subset of the
        /// three.
        /// </summary>
        public void SetMiddleButton(bool isShow, bool isEnabled, string text,
                ImagingHelper img, ImagingHelper imgHighlight, 
                   ImagingHelper imgDisabled)
        {
            UiToolBarProSetMiddleButton(Handle,
                isShow, isEnabled, text,
                img == null ? IntPtr.Zero : img.Handle,
                imgHighlight == null ? IntPtr.Zero : imgHighlight.Handle,
                imgDisabled == null ? IntPtr.Zero : imgDisabled.Handle);
        }


        /// <summary>
        /// Only the three middle icon indices reach the native call. Other indices are ignored
        /// without error.
        /// </summary>
        public void SetIconButton(ToolBarButtonIndex index, bool isShow, bool isEnabled,
                ImagingHelper img, ImagingHelper imgHighlight,
                   ImagingHelper imgDisabled)
        {
            switch (index)
            {
                case ToolBarButtonIndex.MiddleIconButton1:
                case ToolBarButtonIndex.MiddleIconButton2:
                case ToolBarButtonIndex.MiddleIconButton3:
                    UiToolBarProSetIconButton(Handle, index, isShow, isEnabled,
                        img == null ? IntPtr.Zero : img.Handle,
                        imgHighlight == null ? IntPtr.Zero : imgHighlight.Handle,
                        imgDisabled == null ? IntPtr.Zero : imgDisabled.Handle);
                    break;
            }

        }

		/// <summary>
		/// wParam is ignored, and lParam is cast to a button index without a range check.
		/// </summary>
		internal override void OnMzCommand(uint wParam, uint lParam)
		{
			if (ButtonClick != null)
			{
				ButtonClick(this, new ButtonEventArgs((ToolBarButtonIndex)lParam));
			}
		}
		
		#region Native

        [DllImport("MZFCWrapper.dll")]
        private static extern IntPtr UiToolBarProCtor();

        [DllImport("MZFCWrapper.dll")]
        private static extern uint UiToolBarProGetDisableTextColor(IntPtr pObj);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProSetDisableTextColor(IntPtr pObj, uint clrText);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProEnableButton(IntPtr pObj, ToolBarButtonIndex index, bool bEnable);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProEnableSeparateLine(IntPtr pObj, int index, bool bEnable);

        /// <summary>
        /// Only this import marshals its bools as one byte (I1). The others use the default
        /// four-byte BOOL marshaling.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProSetButton(IntPtr pObj,
        ToolBarButtonIndex nIndex,
        [MarshalAs(UnmanagedType.I1)] bool bShow,
        [MarshalAs(UnmanagedType.I1)] bool bEnable,
        [In] [MarshalAs(UnmanagedType.LPWStr)] string strText);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProSetMiddleButton(IntPtr pObj, bool bShow, bool bEnable, [In] [MarshalAs(UnmanagedType.LPWStr)] string strText,
        IntPtr img, IntPtr imgHL, IntPtr disImg);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProSetIconButton(IntPtr pObj, ToolBarButtonIndex index, bool bShow, bool bEnable,
        IntPtr img, IntPtr imgHL, IntPtr disImg);

        [DllImport("MZFCWrapper.dll")]
        private static extern void UiToolBarProSetIconButtonImage(IntPtr pObj, ToolBarButtonIndex index, IntPtr img, IntPtr imgHL, IntPtr disImg);

		#endregion
	}
}
