using System;
using System.Data;

namespace Framework.Project.Common
{
  /// <summary>
  /// Хранит параметры, передаваемые обработчику события OnAfterUpdateDataSet, OnFillTableWithDataSetPart, OnLoadDataSetPart
  /// </summary>
  public class CDataSetEventArgs : EventArgs
  {
    /// <summary>
    /// Данное
    /// </summary>
    private DataSet FData = null;

    /// <summary>
    /// Конструктор без параметров
    /// </summary>
    public CDataSetEventArgs()
    {
    }

    /// <summary>
    /// Конструктор с параметрами
    /// </summary>
    /// <param name="Data">Данное</param>
    public CDataSetEventArgs(DataSet Data)
    {
      // The data set is held by reference, so handlers see and can change the caller's instance;
      // it may be null.
      this.Data = Data;
    }

    /// <summary>
    /// Данное
    /// </summary>
    public DataSet Data
    {
      get { return FData; }
      set { FData = value; }
    }
  }
}
