/*
 * An immutable pair of a name and an integer, set only through the constructor.
 */
namespace YouBook
{
    public class MyKey
    {
        private string name;
        private int val;

        public MyKey(string name, int value)
        {
            this.name = name;
            this.val = value;
        }

        public string Name { get { return name; } }

        public int Value { get { return val; } }
    }

}
