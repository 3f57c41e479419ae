/*
 * A value type carrying the outcome of an authentication attempt: the result, the user number, and
 * the wrong-password counters. Its DataMember properties let it be passed through data contract
 * serialization.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using Framework.Data;
using Framework.Globalization;
using Framework.Serialization;
using Framework.Utils;
using System.Windows.Forms;
using System.ServiceModel;

namespace Framework.Project.Info.Security
{
    [DataContract]
    public struct CAuthenticateResult
    {
        /// <summary>
        /// The call to this() zero-initialises the struct first, so both wrong-password counts
        /// start at 0 unless they are set afterwards.
        /// </summary>
        public CAuthenticateResult(CAuthenticationResult Result, int UserNo)
            :this()
        {
            this.Result = Result;
            this.UserNo = UserNo;
        }
    
        /// <summary>
        /// For results that have no user, UserNo is left at 0.
        /// </summary>
        public CAuthenticateResult(CAuthenticationResult Result)
            :
            this(Result, default(int))
        {
        }

        [DataMember]
        public CAuthenticationResult Result { get; set; }

        [DataMember]
        public int UserNo { get; set; }

        [DataMember]
        public Int16 WrongPasswordEntryCount { get; set; }

        [DataMember]
        public Int16 AllowedWrongPasswordEntryCount { get; set; }
    }
}
