/*
 * CSS position values; XRHtmlLabel writes the member name as style.
 */
namespace Framework.XtraReports {
  public enum HtmlPosition {Static, Relative, Absolute, Fixed}
}
