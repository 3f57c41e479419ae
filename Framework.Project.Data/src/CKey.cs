/*
 * Holds a value of type T together with up to four untyped key objects, all public fields that
 * start as null or default. Each constructor chains to the one with one key fewer, so keys are
 * filled from Key1 onward and any key not passed stays null. The non-generic CKey fixes T to
 * object and only forwards its constructors.
 */
namespace Framework.Project.Data
{
    public class CKey<T>
    {
        public object Key1 = null;
        public object Key2 = null;
        public object Key3 = null;
        public object Key4 = null;
        public T Value = default(T);

        public CKey()
        {
        }

        public CKey(T Value)
        {
            this.Value = Value;
        }

        public CKey(T Value, object Key)
            : this(Value)
        {
            Key1 = Key;
        }

        public CKey(T Value, object Key1, object Key2)
            : this(Value, Key1)
        {
            this.Key2 = Key2;
        }

        public CKey(T Value, object Key1, object Key2, object Key3)
            : this(Value, Key1, Key2)
        {
            this.Key3 = Key3;
        }

        public CKey(T Value, object Key1, object Key2, object Key3, object Key4)
            : this(Value, Key1, Key2, Key3)
        {
            this.Key4 = Key4;
        }

        /// <summary>
        /// The text is the Value's own ToString result; a null Value falls back to object.ToString,
        /// which gives the type name.
        /// </summary>
        public override string ToString()
        {
            if (Value != null)
                return Value.ToString();
            return base.ToString();
        }
    }

    public class CKey : CKey<object>
    {
        public CKey()
        {
        }

        public CKey(object Value)
            : base(Value)
        {
        }

        public CKey(object Value, object Key)
            : base(Value, Key)
        {
        }

        public CKey(object Value, object Key1, object Key2)
            : base(Value, Key1, Key2)
        {
        }

        public CKey(object Value, object Key1, object Key2, object Key3)
            : base(Value, Key1, Key2, Key3)
        {
        }

        public CKey(object Value, object Key1, object Key2, object Key3, object Key4)
            : base(Value, Key1, Key2, Key3, Key4)
        {
        }
    }
}
