/*
 * Lets a type T name a replacement subclass for Create to build, and CDefaultInstanceObject adds
 * one lazily created shared instance per closed generic type.
 */
using System;

namespace Framework.Project.Info
{
    public class CDefaultTypeObject<T> where T : class, new()
    {
        protected static Type FDefaultType = typeof(T);
        public static Type DefaultType { 
            get { return FDefaultType; }
            set
            {
                // Only a strict subclass of T is accepted; null, T itself or an unrelated type
                // leave the current type unchanged without error.
                if(value != null && value.IsSubclassOf(typeof(T)))
                    FDefaultType = value; 
            }
        }

        public static T Create()
        {
            return Activator.CreateInstance(DefaultType) as T;
        }
    }

    public class CDefaultInstanceObject<T> : CDefaultTypeObject<T> where T : CDefaultInstanceObject<T>, new()
    {
        /// <summary>
        /// Created on first access to Default and then kept, so changing DefaultType afterwards
        /// does not replace it.
        /// </summary>
        protected static T FDefault = null;
        public static T Default
        {
            get
            {
                if(FDefault == null)
                    FDefault = Create();

                return FDefault;
            }
        }
    }
}
