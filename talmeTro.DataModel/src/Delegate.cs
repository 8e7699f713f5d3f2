/*
 * Delegate types for callbacks: one passes a ResultInfo, two take no arguments.
 */
namespace talmeTro.DataModel
{
    public delegate void AddDelegate(ResultInfo result);
    public delegate void FinishDelegate();
    public delegate void HasNewCountDelegate();

}
