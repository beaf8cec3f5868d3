namespace CloudFaxToolkit.Gui
{
    /// <summary>
    /// A ComboBox item: the text shown (DisplayMember "Display") and the value it stands for. It
    /// equals another cboItem of the same value, or the bare value itself.
    /// </summary>
    public class cboItem<T>
    {
        public string Display { get; set; }
        public T Value { get; set; }

        public cboItem(string display, T value)
        {
            Display = display;
            Value = value;
        }

        public override bool Equals(object obj)
        {
            if (obj is cboItem<T> other)
            {
                return Equals(other.Value);
            }
            return obj is T && Value != null && Value.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
