/*
 * Reports the primary screen's pixel size, and a client area with the full width but the height
 * reduced by a fixed task bar height.
 */
namespace BribeVan.Presentation {
  public static class Screen {
    public static int Width {
      get { return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width; }
    }
    public static int Height {
      get { return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height; }
    }

    public static int ClientWidth {
      get { return Width; }
    }

    public static int ClientHeight {
      // A 1080-pixel-high screen gives 1080 - 32 = 1048.
      get { return Height - TaskBarHeight;}
    }
    public static int TaskBarHeight {
      get {
        return 32;
      }
    }
  }
}
