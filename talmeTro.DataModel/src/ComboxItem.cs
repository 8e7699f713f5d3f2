/*
 * List-control item that carries display Text plus Value and Screen strings.
 */
namespace talmeTro.DataModel
{
    public class ComboxItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public string Screen { get; set; }
        public ComboxItem(string _Text, string _Value, string _Screen)
        {
            Text = _Text;
            Value = _Value;
            Screen = _Screen;
        }
        /// <summary>
        /// Returns Text, so controls that render items through ToString show the label.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
