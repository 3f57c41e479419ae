/*
 * Sets up the application-wide native project adapter: the constructor creates it from the adapter
 * configuration, shares its project list as the common projects if none are registered yet, and
 * then initializes it.
 */
using Framework;
using Framework.Project.Common;
using Framework.Project.Info;

namespace Framework			
{                		
    namespace Project		
	{	            		
	    namespace Adapter
	    {
	        namespace Native
	        {
                public abstract class CServerProjectApplication: CProjectApplicationBase<CNativeProjectAdapterConfiguration>
                {
	                protected CNativeProjectAdapter FCommonProjectAdapter = null;

	                public CServerProjectApplication(CProjectApplicationConfigurationBase<CNativeProjectAdapterConfiguration> Configuration)
		                : base(Configuration)
	                {
                        FCommonProjectAdapter = CNativeProjectAdapter.Create(
				                this, 
				                Configuration.AdapterConfiguration);

                        // Only fills the static CommonProjects when it is still null; otherwise
                        // the existing list is kept.
                        if (CProjectAdapterBase.CommonProjects == null)
                            CProjectAdapterBase.CommonProjects = FCommonProjectAdapter.Projects;

				        // Initialize runs after CommonProjects is assigned, so the common list is
				        // already set while the adapter initializes.
				        FCommonProjectAdapter.Initialize();
	                }

	                public CNativeProjectAdapter CommonProjectAdapter
	                {
		                get { return FCommonProjectAdapter; }
	                }

                }

                /// <summary>
                /// Empty subclass binding the generic default-type object to CNativeProjectAdapter.
                /// </summary>
                public class CNativeProjectAdapterDefaultTypeObject : CDefaultTypeObject<CNativeProjectAdapter>
                {
                }
	            
	        }
        }
    }
}
