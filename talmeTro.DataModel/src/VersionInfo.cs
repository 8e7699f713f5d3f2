/*
 * Version record: current and target versions, a path, and a must flag.
 */
namespace talmeTro.DataModel
{
    public class VersionInfo
    {
        public string Current;
        public string Target;
        public string Path;
        public bool Must;
    }
}
