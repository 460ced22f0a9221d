/*
 * Declares the three horizontal text alignments, left, center and right.
 */
namespace OBDAFEN.PubVarFuncs {
  public enum TextAlign {
    /// <summary>
    /// As the first member, Left is value 0 and the default.
    /// </summary>
    Left,
    Center,
    Right
  }
}
