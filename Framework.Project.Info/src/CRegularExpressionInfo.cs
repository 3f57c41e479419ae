/*
 * Tests strings against a regular expression, and Opposite inverts the outcome so a match counts
 * as a failure and a non-match as success. The pattern is compiled on first use and that compiled
 * Regex is reused by every later IsMatch call.
 */
using System.Text.RegularExpressions;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CRegularExpressionInfo : CExplanationedObject
    {
        #region Fields

        private string FExpression = null;
        private bool FOpposite = false;
        private Regex FRegex = null;

        #endregion
        
        #region Properties

        public string Expression
        {
            get { return FExpression; }
            set { FExpression = value; }
        }

        public bool Opposite
        {
            get { return FOpposite; }
            set { FOpposite = value; }
        }

        /// <summary>
        /// Built from Expression on the first access and cached, so changing Expression afterwards
        /// does not affect an already built Regex.
        /// </summary>
        protected Regex Regex
        {
            get
            {
                if (FRegex == null)
                    FRegex = new Regex(Expression);
                return FRegex;
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// With Opposite set, testing "abc" against the pattern "b" returns false.
        /// </summary>
        public bool IsMatch(string Value)
        {
            bool Result = Regex.IsMatch(Value);
            if (Opposite)
                Result = !Result;
            return Result;
        }

        #endregion
        
        #region Constructor

        public CRegularExpressionInfo()
            : base()
        {
        }

        #endregion
    }

}
