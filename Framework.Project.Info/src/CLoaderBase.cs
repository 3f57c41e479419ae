/*
 * Base for loaders that holds a configuration, a public total load duration and an initialized
 * flag guarded by Initialize and UnInitialize. Calling Initialize twice, or UnInitialize when not
 * initialized, throws a CProjectException. ReInitialize therefore needs a prior Initialize.
 */
using System;

namespace Framework.Project.Info
{
	public abstract class CLoaderBase
	{

		#region Private Variable

		protected CConfigurationBase FConfiguration = null;

		protected bool FInitialized = false;

		/// <summary>
		/// Starts at zero.
		/// </summary>
		public TimeSpan TotalLoadDuration = TimeSpan.Zero;

		#endregion

		#region Constructor & Destructor

		protected CLoaderBase()
			: base()
		{
		}

		#endregion

		#region Property

		public CConfigurationBase Configuration
		{
			get
			{
				return FConfiguration;
			}
		}

		public bool Initialized
		{
			get
			{
				return FInitialized;
			}
		}

		#endregion

		#region Virtual

		public virtual void Initialize()
		{
			if (Initialized)
				throw new CProjectException("Already initialized !");
			
			FInitialized = true;
		}

		public virtual void UnInitialize()
		{
			if (!Initialized)
				throw new CProjectException("Already uninitialized !");
			
			FInitialized = false;
		}

		public virtual void ReInitialize()
		{
			UnInitialize();
			Initialize();
		}

		#endregion

	}

}
