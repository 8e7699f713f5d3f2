/*
 * Describes a crawl source; Target.AddTarget copies its fields into each new task, trimming Code
 * and filling "{$keyword}" in Address.
 */
namespace talmeTro.DataModel
{
    public class TargetInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public byte Status { get; set; }
        public string Address { get; set; }
        public string FilePath { get; set; }
        public string ClassName { get; set; }
        public byte CatchDetail { get; set; }
        public string Code { get; set; }
        public string Type { get; set; }
    }
}
