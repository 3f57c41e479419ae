using System.Diagnostics;
using Framework.Project.Info;

#if(WindowsCE)
#elif(WPF)
#endif

namespace Framework.Project.Common
{
    public abstract class CProjectApplicationBase: CApplicationBase
    {
#if(!WPF_PSL)
        public abstract int DesignerProjectNo { get; set; }

        public abstract bool CompanyUsageEnabled { get; set; }

        public abstract bool PeriodUsageEnabled { get; set; }
#endif
    }

    public abstract class CProjectApplicationBase<TAdapterConfiguration>: CProjectApplicationBase
        where TAdapterConfiguration: CProjectAdapterConfigurationBase
    {
        protected CProjectApplicationConfigurationBase<TAdapterConfiguration> FConfiguration = null;

        public CProjectApplicationBase(CProjectApplicationConfigurationBase<TAdapterConfiguration> Configuration)
        {
            Debug.Assert(Configuration != null);
            FConfiguration = Configuration;
        }

        public CProjectApplicationConfigurationBase<TAdapterConfiguration> Configuration { get { return FConfiguration; } }

#if(!WPF_PSL)
        public override int DesignerProjectNo
        {
            get { return Configuration.DesignerProjectNo; }
            set { Configuration.DesignerProjectNo = value; }
        }

        public override bool CompanyUsageEnabled
        {
            get { return Configuration.CompanyUsageEnabled; }
            set { Configuration.CompanyUsageEnabled = value; }
        }

        public override bool PeriodUsageEnabled
        {
            get { return Configuration.PeriodUsageEnabled; }
            set { Configuration.PeriodUsageEnabled = value; }
        }
#endif
    }
}
