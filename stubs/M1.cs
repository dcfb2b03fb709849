// Stand-in for the maker's licence checker, which can't be had. It always refuses: V() answers
// 0, which no caller accepts as a valid licence.
namespace m1
{
    public class M1
    {
        public M1(string name, int id, int p)
        {
        }

        public int V()
        {
            return 0;
        }
    }
}
