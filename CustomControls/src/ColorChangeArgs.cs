using System;

namespace CustomControls
{
  public class ColorChangeArgs : EventArgs
  {
  }
}
