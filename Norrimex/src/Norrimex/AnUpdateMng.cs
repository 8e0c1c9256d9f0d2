/*
 * Provides a DoWork method whose body runs no statements.
 */
namespace Norrimex
{
    public class AnUpdateMng
    {
        public void DoWork()
        {

        }
    }
}
