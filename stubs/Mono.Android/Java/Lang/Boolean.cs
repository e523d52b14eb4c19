// Stand-in for Java.Lang.Boolean: a boxed Java boolean (e.g. the answers in a permission request's result map).
namespace Java.Lang
{
    public sealed class Boolean : Object
    {
        public Boolean(bool value) : base(value)
        {
        }

        public bool BooleanValue() => (bool)Value;
    }
}
