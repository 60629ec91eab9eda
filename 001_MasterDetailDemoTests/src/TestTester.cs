/*
 * Runs the sort test straight from Main, calling SetUp first as NUnit would.
 */
namespace MasterDetailDemo.Tests
{
    class TestTester
    {
        static void Main()
        {
            MainViewModelTests main = new MainViewModelTests();
            main.SetUp();
            main.SortBy_FirstNameAsc_ThenBy_BirthdateDesc();
        }
    }
}
