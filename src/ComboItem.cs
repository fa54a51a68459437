namespace Tool.Form
{
    /// <summary>
    /// An item of a combo box: the text shown and the value behind it.
    /// </summary>
    public class ComboItem
    {
        public ComboItem(string displayText, string realValue)
        {
            DisplayText = displayText;
            RealValue = realValue;
        }

        public string DisplayText { get; set; }

        public string RealValue { get; set; }
    }
}
