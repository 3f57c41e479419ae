/*
 * Background repeat modes; order must match CXtraReportsHelper.RepeatTypeNames indexes.
 */
namespace Framework.XtraReports {
  public enum RepeatType {NoRepeat, Repeat, RepeatX, RepeatY, Inherit}
}
