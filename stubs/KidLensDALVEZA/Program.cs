// Stand-in for the real KidLens DALVEZA program, which can't be had: it does nothing.
namespace KidLensDALVEZA
{
    static class Program
    {
        static void Main()
        {
        }
    }
}
