using System;
using Framework.Project.Info;

namespace Framework.Project.Common
{
    public abstract class CDataObjectBase : CDataObjectBase<CDataObjectInfo>
    {
        public static int Counter = 0;

        public CDataObjectBase()
        {
            Counter++;
            System.Console.WriteLine("Created-" + GetCounterText());
        }
#if(!SILVERLIGHT)
#if(DEBUG)
        ~CDataObjectBase()
        {
            Counter--;
            System.Console.WriteLine("Destroyed-" + GetCounterText());
        }
#endif
#endif

       

        public static string GetCounterText()
        {
            return "DataObjectCount=" + Counter;
        }    

    }
}
