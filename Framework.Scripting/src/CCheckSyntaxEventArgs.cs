/*
 * Holds one expression string in an event-argument object whose value stays changeable, plus a
 * matching handler delegate taking the sender and these arguments.
 */
using System;

namespace Framework.Scripting
{
	public class CCheckSyntaxEventArgs : System.EventArgs
	{
		/// <summary>
		/// Stays null when the constructor receives null.
		/// </summary>
		protected string FExpression = null;

		public CCheckSyntaxEventArgs(string Expression)
		{
			FExpression = Expression;
		}

		public string Expression
		{
			get
			{
				return FExpression;
			}
			set
			{
				FExpression = value;
			}
		}
	}

	public delegate void CCheckSyntaxEventHandler(object Sender, CCheckSyntaxEventArgs e);
}
