using System;
using System.ServiceModel;
using Framework.IO;
using System.ServiceModel.Configuration;
using Framework.Utils;
using Framework.Project.Info;

namespace Framework.Project.Common
{
  /// <summary>
  /// Предоставляет информацию о настройках приложения проекта.
  /// </summary>
  public abstract class CProjectApplicationConfigurationBase<TAdapterConfiguration> : CConfigurationBase
    where TAdapterConfiguration : CProjectAdapterConfigurationBase
  {
    /// <summary>
    /// Настройки адаптера проекта.
    /// </summary>
    protected TAdapterConfiguration FAdapterConfiguration = default(TAdapterConfiguration);

    /// <summary>
    /// Хранит значение свойства DesignerProjectNo.
    /// </summary>
    protected Int32 FDesignerProjectNo = 0;

    /// <summary>
    /// Хранит значение свойства CompanyUsageEnabled.
    /// </summary>
    protected Boolean FCompanyUsageEnabled = false;

    /// <summary>
    /// Хранит значение свойства PeriodUsageEnabled.
    /// </summary>
    protected Boolean FPeriodUsageEnabled = false;

    /// <summary>
    /// Конструктор без параметров
    /// </summary>
    public CProjectApplicationConfigurationBase()
      : base()
    {

    }

    /// <summary>
    /// Конструктор с параметрами
    /// </summary>
    /// <param name="AdapterConfiguration">Настройки адаптера проекта.</param>
    /// <param name="DesignerProjectNo">Аттрибут, с помощью которого будет определяться источник проекта.</param>
    /// <param name="CompanyUsageEnabled">Признак, указывает, что к проекту добавлена модель списка доступных организаций для пользователя.</param>
    /// <param name="PeriodUsageEnabled">Признак, указывает, что к проекту добавлена модель списка доступных периодов для пользователя.</param>
    public CProjectApplicationConfigurationBase(TAdapterConfiguration AdapterConfiguration, Int32 DesignerProjectNo, 
      Boolean CompanyUsageEnabled, Boolean PeriodUsageEnabled)
      : this()
    {
      // Assigns through the properties so that derived classes overriding nothing still go through
      // the same storage as later changes.
      this.AdapterConfiguration = AdapterConfiguration;
      // Stored as given with no range check; 0 is also the value left by the parameterless
      // constructor.
      this.DesignerProjectNo = DesignerProjectNo;
      // Both flags default to false when the parameterless constructor is used, so company and
      // period selection stay off unless set explicitly.
      this.CompanyUsageEnabled = CompanyUsageEnabled;
      this.PeriodUsageEnabled = PeriodUsageEnabled;
    }

    /// <summary>
    /// Настройки адаптера проекта.
    /// </summary>
    public TAdapterConfiguration AdapterConfiguration
    {
      get { return FAdapterConfiguration; }
      // Stored by reference with no null check; the parameterless constructor leaves it as the
      // default of TAdapterConfiguration, which is null for a class.
      set { FAdapterConfiguration = value; }
    }

    /// <summary>
    /// Аттрибут, с помощью которого будет определяться источник проекта.
    /// </summary>
    public Int32 DesignerProjectNo
    {
      get { return FDesignerProjectNo; }
      set { FDesignerProjectNo = value; }
    }

    /// <summary>
    /// Признак, указывает, что к проекту добавлена модель списка доступных организаций для пользователя.
    /// </summary>
    public Boolean CompanyUsageEnabled
    {
      get { return FCompanyUsageEnabled; }
      set { FCompanyUsageEnabled = value; }
    }

    /// <summary>
    /// Признак, указывает, что к проекту добавлена модель списка доступных периодов для пользователя.
    /// </summary>
    public Boolean PeriodUsageEnabled
    {
      get { return FPeriodUsageEnabled; }
      set { FPeriodUsageEnabled = value; }
    }
  }
}
