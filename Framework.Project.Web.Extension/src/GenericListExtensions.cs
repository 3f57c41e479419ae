/*
 * Joins the ToString text of a list's elements with one separator character; a null or empty list
 * gives an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Framework.Project.Web.Extension
{
    public static class GenericListExtensions
    {
        public static string ToCustomString<T>(this List<T> list,char customChar)
        {
            StringBuilder strBuilder=new StringBuilder();

			if(list==null || list.Count==0)
				return "";
			foreach(T t in list)
			{
				strBuilder.Append(t.ToString()+customChar);
			}
			string temp=strBuilder.ToString();
			int index=temp.Length-1;
			// Every element is followed by the separator, so the last character is dropped:
			// [1,2,3] with ',' builds "1,2,3," and returns "1,2,3".
			string strRem=temp.Remove(index);
			strBuilder.Clear();
			strBuilder=null;
            return strRem;
        }
    }
}
