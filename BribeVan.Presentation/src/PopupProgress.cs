namespace BribeVan.Presentation {
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents the enhanced progress bar.
	/// </summary>
	public class PopupProgress : Control {
		/// <summary>
		/// The current value of the progress.
		/// </summary>
		private long currentValue;

		/// <summary>
		/// The background image of the progress bar.
		/// </summary>
		private System.Drawing.Bitmap backgroundImage;

		/// <summary>
		/// The minimum value of the progress bar.
		/// </summary>
		private long min;

		/// <summary>
		/// The maximum value of the progress bar.
		/// </summary>
		private long max;

		/// <summary>
		/// Whether the progress bar is thin.
		/// </summary>
		private bool bThin;

		/// <summary>
		/// The type of the progress bar.
		/// </summary>
		private ProgressBarType progressType;

		#region private extern methods.
		/// <summary>
		/// All native calls below operate on the object pointer returned by this constructor.
		/// </summary>
		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MzPopupProgressCtor();

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern void MzPopupProgressDispose(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressIsContinue(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetRange(IntPtr pObj, long nMin, long nMax);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetCurrentValue(IntPtr pObj, long nCur);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetProgressType(IntPtr pObj, bool bThin, int nType);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetTitleImage(IntPtr pObj, IntPtr pImage);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MzPopupProgressGetTitleImage(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetTitleText(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string lpszText);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressGetTitleText(IntPtr pObj, ref IntPtr lpszText);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetNoteImage(IntPtr pObj, IntPtr pImage);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MzPopupProgressGetNoteImage(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetNoteText(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string lpszText);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressGetNoteText(IntPtr pObj, ref IntPtr strText);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetNoteImage2(IntPtr pObj, IntPtr pImage);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr MzPopupProgressGetNoteImage2(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetNoteText2(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string lpszText);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressGetNoteText2(IntPtr pObj, ref IntPtr strText);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern uint MzPopupProgressGetSelectButton(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetFirstButtonID(IntPtr pObj, uint nID);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern uint MzPopupProgressGetFirstButtonID(IntPtr pObj);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressAddBottomButton(IntPtr pObj, [MarshalAs(UnmanagedType.LPWStr)] string lpszText, IntPtr pImage, IntPtr pImagePressed);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressSetBGImage(IntPtr pObj, IntPtr hbmpBG);

		/// <summary>
		/// The three flags are marshalled as 4-byte Win32 BOOL values.
		/// </summary>
		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressStartProgress(IntPtr pObj, IntPtr hWndOwner,
			[MarshalAs(UnmanagedType.Bool)] bool bUseCancelButton,
			[MarshalAs(UnmanagedType.Bool)] bool bUseCommandMessage,
			[MarshalAs(UnmanagedType.Bool)] bool bBGTransparent);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressUpdateProgress(IntPtr pObj, bool bLazy);

		[DllImport("MZFCWrapper.dll", CallingConvention=CallingConvention.StdCall)]
		private static extern bool MzPopupProgressKillProgress(IntPtr pObj);
		#endregion // private extern methods.
		/// <summary>
		/// Gets a value indicating whether to continue the progress.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if it is continue progress; otherwise, <c>false</c>.
		/// </value>
		public bool IsContinue {
			// Queried from the native dialog on each read, never cached.
			get { return MzPopupProgressIsContinue(Handle); }
		}

		/// <summary>
		/// Gets or sets the current value of the progress.
		/// </summary>
		/// <value>The current value.</value>
		public long Value {
			get { return currentValue; }
			set {
				// Only changed values are forwarded. this.Update() binds to this class's own
				// Update, which calls the native update with bLazy false, so each change repaints
				// immediately.
				if (value != currentValue) {
					currentValue = value;
					MzPopupProgressSetCurrentValue(Handle, value);
					this.Update();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image of the title.
		/// </summary>
		/// <value>The image of the title.</value>
		public IntPtr TitleImage {
			// Images are raw native pointers passed straight through. This wrapper neither copies
			// nor frees them.
			get { return MzPopupProgressGetTitleImage(Handle); }
			set { MzPopupProgressSetTitleImage(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the text of the title.
		/// </summary>
		/// <value>The text of the title.</value>
		public string TitleText {
			get {
				IntPtr text = IntPtr.Zero;
				MzPopupProgressGetTitleText(Handle, ref text);
				// The native side supplies a pointer to UTF-16 text. If it stays zero,
				// PtrToStringUni returns null.
				return Marshal.PtrToStringUni(text);
			}
			set { MzPopupProgressSetTitleText(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the image of the first note.
		/// </summary>
		/// <value>The image of the first note.</value>
		public IntPtr NoteImage {
			get { return MzPopupProgressGetNoteImage(Handle); }
			set { MzPopupProgressSetNoteImage(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the text of the first note.
		/// </summary>
		/// <value>The text of the first note.</value>
		public string NoteText {
			get {
				IntPtr text = IntPtr.Zero;
				MzPopupProgressGetNoteText(Handle, ref text);
				return Marshal.PtrToStringUni(text);
			}
			set { MzPopupProgressSetNoteText(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the image of the second note.
		/// </summary>
		/// <value>The image of the second note.</value>
		public IntPtr NoteImage2 {
			get { return MzPopupProgressGetNoteImage2(Handle); }
			set { MzPopupProgressSetNoteImage2(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the text of the second note.
		/// </summary>
		/// <value>The text of the second note.</value>
		public string NoteText2 {
			get {
				IntPtr text = IntPtr.Zero;
				MzPopupProgressGetNoteText2(Handle, ref text);
				return Marshal.PtrToStringUni(text);
			}
			set { MzPopupProgressSetNoteText2(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the ID of the first button.
		/// </summary>
		/// <value>The ID of the first button.</value>
		public uint FirstButtonID {
			get { return MzPopupProgressGetFirstButtonID(Handle); }
			set { MzPopupProgressSetFirstButtonID(Handle, value); }
		}

		/// <summary>
		/// Gets or sets the background image of the progress bar.
		/// </summary>
		/// <value>The background image of the progress bar.</value>
		public Bitmap BackgroundImage {
			get { return backgroundImage; }
			set {
				backgroundImage = value;
				// Each assignment hands the native side a new HBITMAP created by GetHbitmap. The
				// managed Bitmap is kept only to serve the getter.
				MzPopupProgressSetBGImage(Handle, value.GetHbitmap());
			}
		}

		/// <summary>
		/// Gets or sets the minimum value of the progrees bar.
		/// </summary>
		/// <value>The minimum value of the progrees bar.</value>
		public long Minimum {
			get { return min; }
			set {
				if (value != min) {
					// Minimum is clamped so it never exceeds Maximum. With Maximum 100, setting
					// Minimum to 150 stores 100 and the range becomes 100..100.
					if (value > this.Maximum) {
						value = this.Maximum;
					}

					min = value;
					this.SetRange(value, this.Maximum);
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum value of the progrees bar.
		/// </summary>
		/// <value>The maximum value of the progrees bar.</value>
		public long Maximum {
			get { return max; }
			set {
				if (value != max) {
					// Maximum is clamped so it never falls below Minimum. With Minimum 20, setting
					// Maximum to 5 stores 20.
					if (value < this.Minimum) {
						value = this.Minimum;
					}

					max = value;
					this.SetRange(this.Minimum, value);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the progress bar is thin.
		/// </summary>
		/// <value>Whether the progress bar is thin.</value>
		public bool ThinBar {
			get { return this.bThin; }
			set {
				if (value != this.bThin) {
					this.bThin = value;
					// The native call always takes both the thin flag and the type, so each setter
					// passes the other's cached value.
					MzPopupProgressSetProgressType(this.Handle, this.bThin, (int)this.ProgressBarType);
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the progress bar.
		/// </summary>
		/// <value>The type of the progress bar.</value>
		public ProgressBarType ProgressBarType {
			get { return this.progressType; }
			set {
				if (value != this.progressType) {
					this.progressType = value;
					MzPopupProgressSetProgressType(this.Handle, this.ThinBar, (int)value);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PopupProgress"/> class.
		/// </summary>
		public PopupProgress() {
			// Fields are assigned directly and the native setters are called explicitly. Going
			// through the properties would skip the native call wherever the default already
			// equals the field, as with a Minimum of 0.
			Handle = MzPopupProgressCtor();
			SetID();
			min = 0;
			max = 100;
			// The default range of 0..100 matches the cached min and max.
			SetRange(0, 100);

			bThin = false;
			progressType = ProgressBarType.Turquoise;
			// The native type is set at construction so the later change checks in ThinBar and
			// ProgressBarType compare against real state.
			SetProgressType(bThin, progressType);
		}

		/// <summary>
		/// Sets the minimum and maximum value of the progress bar.
		/// </summary>
		/// <param name="nMin">The minimum value.</param>
		/// <param name="nMax">The maximum value.</param>
		private bool SetRange(long nMin, long nMax) {
		    return MzPopupProgressSetRange(Handle, nMin, nMax);
		}

		/// <summary>
		/// Sets the type of the progress.
		/// </summary>
		/// <param name="thinBar">if set to <c>true</c> [thin bar].</param>
		/// <param name="type">The type.</param>
		private bool SetProgressType(bool thinBar, ProgressBarType type) {
			return MzPopupProgressSetProgressType(Handle, thinBar, (int)type);
		}

		#region public methods
		/// <summary>
		/// Adds the bottom button.
		/// </summary>
		/// <param name="text">The button text.</param>
		public void AddBottomButton(string text) {
			// Zero pointers mean the button has no normal or pressed image.
			AddBottomButton(text, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Adds the bottom button.
		/// </summary>
		/// <param name="text">The button text.</param>
		/// <param name="pImage">The image.</param>
		/// <param name="pImagePressed">The image on pressed state.</param>
		public void AddBottomButton(string text, IntPtr pImage, IntPtr pImagePressed) {
			MzPopupProgressAddBottomButton(Handle, text, pImage, pImagePressed);
		}

		/// <summary>
		/// Shows the progress bar.
		/// </summary>
		/// <param name="hWnd">The Window handler of the parent window.</param>
		public void Show(IntPtr hWnd) {
			// The default shows a cancel button, uses no command message and keeps the background
			// opaque.
			Show(hWnd, true, false, false);
		}

		/// <summary>
		/// Shows the progress bar.
		/// </summary>
		/// <param name="hWnd">The Window handler of the parent window.</param>
		/// <param name="bUseCancelButton">Whether it is necessary to use cancelling button.</param>
		/// <param name="bUseCommandMessage">Whether is is necessary to use command message.</param>
		/// <param name="bBGTransparent">Whether the background if transparent.</param>
		public void Show(IntPtr hWnd, bool bUseCancelButton, bool bUseCommandMessage, bool bBGTransparent) {
			MzPopupProgressStartProgress(Handle, hWnd, bUseCancelButton, bUseCommandMessage, bBGTransparent);
		}

		/// <summary>
		/// Hides the progress bar.
		/// </summary>
		public void Hide() {
			MzPopupProgressKillProgress(Handle);
		}

		/// <summary>
		/// Updates the progress bar.
		/// </summary>
		public void Update() {
			// A non-lazy update repaints immediately.
			Update(false);
		}

		/// <summary>
		/// Updates the progress bar.
		/// </summary>
		/// <param name="bLazy">If is lazy or not.</param>
		public void Update(bool bLazy) {
			MzPopupProgressUpdateProgress(Handle, bLazy);
		}
		#endregion // public methods
	}
}
