// Stand-in for Java.Lang.Integer: a boxed Java int.
namespace Java.Lang
{
    public sealed class Integer : Object
    {
        public Integer(int value) : base(value)
        {
        }

        public int IntValue() => (int)Value;

        public static explicit operator int(Integer value) => value.IntValue();
    }
}
