using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Data;
using Framework.Utils;

namespace Framework.Project.Common
{
  /// <summary>
  /// Командная часть формы проекта.
  /// </summary>
  public abstract class CPartCommandBase<TDataObject, TReturnType> : object
    where TDataObject : CDataObjectBase
  {
    /// <summary>
    /// Хранит значение свойства DataObject.
    /// </summary>
    private TDataObject FDataObject = default(TDataObject);

    /// <summary>
    /// Хранит значение свойства CommandInfo.
    /// </summary>
    private CPartCommandInfo FCommandInfo = null;

    /// <summary>
    /// Хранит значение свойства FormInfo.
    /// </summary>
    private CPartFormInfo FFormInfo = null;

    /// <summary>
    /// Исполняемый объект, для которого вызывается команда.
    /// </summary>
    public TDataObject DataObject
    {
      get { return FDataObject; }
      set { FDataObject = value; }
    }

    /// <summary>
    /// Адаптер проекта, которому принадлежит DataObject.
    /// </summary>
    public CProjectAdapterBase ProjectAdapter
    {
      get
      {
        // Null only when no data object is set; once one is set, the adapter comes straight from
        // the data object and is never cached here.
        if (DataObject != null)
          return DataObject.ProjectAdapter;
        else
          return null;
      }
    }

    /// <summary>
    /// Приложение проекта, которому принадлежит ProjectAdapter.
    /// </summary>
    public CProjectApplicationBase ProjectApplication
    {
      get
      {
        // Follows DataObject, so this returns null whenever DataObject is null, and its result
        // changes if DataObject is reassigned after Prepare.
        if (ProjectAdapter != null)
          return ProjectAdapter.Application;
        else
          return null;
      }
    }

    /// <summary>
    /// Информация об исполняемой команде, для которой создан адаптер
    /// </summary>
    public CPartCommandInfo CommandInfo
    {
      get { return FCommandInfo; }
      // Set only through Prepare or a derived class, so callers outside cannot swap the command
      // description between Prepare and Execute.
      protected set { FCommandInfo = value; }
    }

    /// <summary>
    /// Информация об форме объекта, для которой создан адаптер
    /// </summary>
    public CPartFormInfo FormInfo
    {
      get { return FFormInfo; }
      protected set { FFormInfo = value; }
    }

    /// <summary>
    /// Производит инициализацию объекта, обязательно должен быть вызван перед выполнением команды до вызова метода Execute.
    /// </summary>
    /// <param name="DataObject">Исполняемый объект, для которого вызывается команда.</param>
    /// <param name="CommandInfo">Информация об исполняемой команде, для которой создан адаптер.</param>
    /// <param name="FormInfo">Информация об форме объекта, для которой создан адаптер.</param>
    public virtual void Prepare(TDataObject DataObject, CPartCommandInfo CommandInfo, CPartFormInfo FormInfo)
    {
      // Prepare only stores the references it is given and checks none of them; a null DataObject
      // makes ProjectAdapter and ProjectApplication return null rather than throw.
      this.DataObject = DataObject;
      this.CommandInfo = CommandInfo;
      this.FormInfo = FormInfo;
    }

    /// <summary>
    /// Исполняет команду части формы проекта.
    /// </summary>
    /// <param name="Sender">Обрабатываемый объект. Обычно это экземпляр элемента управления, на котором был сгенерирован триггер.</param>
    /// <param name="Parameters">Параметры, передаваемые команде.</param>
    public abstract TReturnType Execute(object Sender, params object[] Parameters);

    /// <summary>
    /// Исполняет команду части формы проекта.
    /// </summary>
    /// <param name="Parameters">Параметры, передаваемые команде.</param>
    public TReturnType Execute(params object[] Parameters)
    {
      // The command object itself is passed as Sender, so implementations must not assume Sender
      // is always a control.
      return Execute(this, Parameters);
    }
  }
}
