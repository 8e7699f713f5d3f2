/*
 * Operation outcome: a success flag with a message that defaults to empty.
 */
namespace talmeTro.DataModel
{
    public class Result
    {
        public bool Success;
        public string Message="";
    }
}
