using System;
using Framework.Project.Info;
using System.Data;

namespace Framework.Project.Common
{
  /// <summary>
  /// Хранит информацию о строке данных и информацию о форме сущности, которой принадлежит данный набор данных.
  /// </summary>
  public struct CPartFormTableControlInfoRowView
  {
    /// <summary>
    /// Информация о форме сущности, которой принадлежит строка данных.
    /// </summary>
    public CPartFormTableControlInfo ControlInfo;

    /// <summary>
    /// Отображение строки данных.
    /// </summary>
    public DataRowView RowView;

    /// <summary>
    /// Значение ключевого поля строки данных
    /// </summary>
    public Object KeyValue;

    /// <summary>
    /// Конструктор с параметрами.
    /// </summary>
    /// <param name="ControlInfo">Информация о форме сущности, которой принадлежит строка данных.</param>
    /// <param name="RowView">Отображение строки данных.</param>
    /// <param name="KeyValue">Значение ключевого поля строки данных</param>
    public CPartFormTableControlInfoRowView(CPartFormTableControlInfo ControlInfo, DataRowView RowView, Object KeyValue = null)
      : this()
    {
      // An explicit key that is null falls back to reading the key field of the row, so a real
      // null key cannot be stored; a missing column or a null RowView throws here.
      if (KeyValue == null)
        KeyValue = RowView[ControlInfo.PartTableInfo.KeyFieldInfo.Name];
      this.ControlInfo = ControlInfo;
      this.RowView = RowView;
      this.KeyValue = KeyValue;
    }

    /// <summary>
    /// Возвращает хэш-код пары.
    /// </summary>
    public override int GetHashCode()
    {
      // Inherited value-type hash; equality here compares only ControlInfo and the row, so the two
      // may not stay consistent when the struct is used as a dictionary key.
      return base.GetHashCode();
    }

    /// <summary>
    /// Проверяет равенство структуры некоторому объекту.
    /// </summary>
    /// <param name="obj">Объект для сравнения со структурой.</param>
    public override bool Equals(object obj)
    {
      // Boxed instances of other types, and null, are never equal.
      if (obj is CPartFormTableControlInfoRowView)
        return (this == (CPartFormTableControlInfoRowView)obj);
      else
        return false;
    }

    /// <summary>
    /// Проверяет равенство двух объектов.
    /// </summary>
    /// <param name="Value1">Первое значение для сравнения.</param>
    /// <param name="Value2">Второе значение для сравнения.</param>
    public static bool operator ==(CPartFormTableControlInfoRowView Value1, CPartFormTableControlInfoRowView Value2)
    {
      // Reference comparison of the form info and the underlying DataRow only; KeyValue is
      // ignored, and two views of the same row count as equal. Both RowView values must be
      // non-null, or reading Row throws.
      return ((object)Value1.ControlInfo == (object)Value2.ControlInfo) && ((object)Value1.RowView.Row == (object)Value2.RowView.Row);
    }

    /// <summary>
    /// Проверяет неравенство двух объектов.
    /// </summary>
    /// <param name="Value1">Первое значение для сравнения.</param>
    /// <param name="Value2">Второе значение для сравнения.</param>
    public static bool operator !=(CPartFormTableControlInfoRowView Value1, CPartFormTableControlInfoRowView Value2)
    {
      return !(Value1 == Value2);
    }
  }
}
